/*
 * Kinds of global upgrade whose summed bonuses GlobalBuff looks up.
 */
namespace Middle
{
	public enum GlobalUpgradeItem
	{
		EarlyCall,
		TowerDamage,
		TowerRange,
		TowerReload
	}
}
