/*
 * Holds scene UI references and picks the difficulty icon by BattleLevel, with Easy at index 0,
 * Normal at 1 and Hard at 2.
 */
using UnityEngine;

namespace Gameplay
{
	public class CanvasController : SingletonMonoBehaviour<CanvasController>
	{
		public GroupChooseController groupChooseController;
		public MoneyController money;
		public Sprite[] missionLevelIcon;

		public Sprite GetCurrentLevelDifficultyIcon ()
		{
			return missionLevelIcon [(int)GameData.Instance.BattleLevel];
		}
	}
}
