/*
 * Difficulty of a battle; its integer value indexes the canvas difficulty icons.
 */
namespace Gameplay
{
	public enum BattleLevel
	{
		Easy,
		Normal,
		Hard
	}
}
