/*
 * A shared set of UnityEvents for purchase, restore and analytics requests, reached through
 * Singleton so every caller reaches the same listeners. analyticCataloryName, analyticActionName
 * and analyticLabelName are plain public strings beside analyticEvent, which a listener can read
 * when that event fires.
 */
using UnityEngine.Events;

public class PlatformEvent : Singleton<PlatformEvent>
{
	public string analyticCataloryName;
	public string analyticActionName;
	public string analyticLabelName;
	public UnityEvent analyticEvent = new UnityEvent();
	public UnityEvent restoreInAppPurchase = new UnityEvent();
	public UnityEvent buyRemoveAds = new UnityEvent();
	public UnityEvent buyAll = new UnityEvent();
	public UnityEvent buyWeaponGravityField = new UnityEvent();
	public UnityEvent buyTower8 = new UnityEvent();
	public UnityEvent buyTower9 = new UnityEvent();
	public UnityEvent buyTower10 = new UnityEvent();
	public UnityEvent buyTower11 = new UnityEvent();
	public UnityEvent buyTower12 = new UnityEvent();
	public UnityEvent buyTower13 = new UnityEvent();
}
