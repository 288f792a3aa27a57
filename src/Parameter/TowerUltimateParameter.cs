/*
 * Empty base for tower ultimate data; TowerParameter stores subclasses under it and returns null
 * where a level has none.
 */
namespace Parameter
{
	public class TowerUltimateParameter
	{
	}
}
