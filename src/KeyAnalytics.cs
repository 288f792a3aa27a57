/// <summary>
/// String constants for analytics events, covering gameplay wave and speed actions and a click on
/// the world map shop button.
/// </summary>
public static class KeyAnalytics
{
	public const string CATA_GAMEPLAY = "Gameplay";
	public const string ACTI_NEXT_WAVE = "Next wave";
	public const string ACTI_CHANGE_SPEED = "Change speed";
	public const string LABE_SPEED_X1 = "Speed x1";
	public const string LABE_SPEED_X2 = "Speed x2";
	public const string CATA_WMAP_BUTTON = "World map button";
	public const string ACTI_CLICK_BUTTON = "Click button";
	public const string LABE_SHOP_BUTTON = "Shop button";
}
