/*
 * Toggles game speed between 1 and 1.5 and applies it to Unity time unless the game is paused. It
 * then updates its label and logs an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class SpeedButtonController : GameplayButtonController
	{

		public override void OnClick ()
		{
			base.OnClick ();

			if (SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed > 1f) {
				SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed = 1f;
			} else {
				SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed = 1.5f;
			}

			// While paused, the new speed is only stored.
			if (!GameData.Instance.IsPause) {
				Time.timeScale = SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed;
				// Dividing the fixed step keeps physics at 50 steps per real second; at speed 1.5
				// the step becomes about 0.0133 scaled seconds.
				Time.fixedDeltaTime = 0.02f / (SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed);
			}

			SetSpeedView ();
			SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick ();

			Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
			Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CHANGE_SPEED;
			Singleton<PlatformEvent>.Instance.analyticLabelName =
				SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed > 1f ? KeyAnalytics.LABE_SPEED_X2 : KeyAnalytics.LABE_SPEED_X1;
			Singleton<PlatformEvent>.Instance.analyticEvent.Invoke ();
		}

		private void SetSpeedView ()
		{
			// Speed 1.5 is labelled X2 (1.5 + 0.5), and speed 1 is labelled X1.
			float plus = SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed == 1.5f ? 0.5f : 0;
			GetComponent<Text> ().text = "X" + (SingletonMonoBehaviour<GameplayManager>.Instance.GameSpeed + plus);
		}

		public void UpdateSpeedView ()
		{
			SetSpeedView ();
		}
	}
}
