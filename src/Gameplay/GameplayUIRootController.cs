/*
 * Shows the gameplay tutorial popup once, after a serialized delay, and only on map 0 at Easy
 * difficulty. openPanelTutWithCondidion checks the condition and schedules OpenTutorialPanel
 * through CustomInvoke. The popup is created from a prefab the first time it is needed, and the
 * isOpened flag makes every later check fail.
 */
using UnityEngine;
using Gameplay;
namespace Gameplay
{
	public class GameplayUIRootController : SingletonMonoBehaviour<GameplayUIRootController> {
		
		[SerializeField] GameObject gameplayTutorial;
		GameplayTutorialPopupController _gameplayTutorialPopupController;

		[SerializeField] float delayTimeOpenTutorial;
		
		public bool isOpened;

		
		/// <summary>
		/// Lazily instantiates the tutorial prefab under this root on first access. Unity's null
		/// check also treats a destroyed popup as null, so a destroyed popup is rebuilt.
		/// </summary>
		GameplayTutorialPopupController gameplayTutorialPopupController {
			get {
				if (_gameplayTutorialPopupController == null) {
					GameObject go = GameObject.Instantiate (gameplayTutorial);
					go.transform.parent = transform;
					go.transform.localScale = Vector3.one;
					_gameplayTutorialPopupController = go.GetComponent<GameplayTutorialPopupController> ();
				}
				return _gameplayTutorialPopupController;
			}
			set {
				_gameplayTutorialPopupController = value;
			}
		}


		public void openPanelTutWithCondidion()
		{
			if(CheckConditionOpenTutorial())
			{
				CustomInvoke(OpenTutorialPanel, delayTimeOpenTutorial);
			}
		}

		public bool CheckConditionOpenTutorial()
		{
			// All three must hold: MapID 0, Easy difficulty, and the tutorial not already opened.
			return (GameData.Instance.MapID == 0 && GameData.Instance.BattleLevel == BattleLevel.Easy && !isOpened);
		}

		public void OpenTutorialPanel()
		{
			gameplayTutorialPopupController.Open ();
			isOpened = true;
		}
	}
}
