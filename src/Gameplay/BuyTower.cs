/*
 * Handles a tower being dragged for purchase. While the primary mouse button is held, the tower
 * follows the pointer together with the shared range indicator, and it turns red when it overlaps
 * anything other than enemies or bullets. On release it is either placed or sent back to
 * SpawnTower. Placing enables its TowerModel, moves it to the tower sorting layer, plays the place
 * sound and shakes the camera. A refused drop plays the denied sound instead. Initialize must run
 * before OnAppear, because OnAppear reads the id and sprite that Initialize caches.
 */
using System.Collections.Generic;
using UnityEngine;
using Parameter;
using Middle;

namespace Gameplay
{
	[RequireComponent (typeof(TowerSoundController))]
	public class BuyTower : TowerController
	{

		public GameObject hitGroundEffect;

		[SerializeField]
		private SpriteRenderer chassisSprite;
		[SerializeField]
		private SpriteRenderer gunSprite;

		private int id;

		private float deltaY;
		private bool isMouseUp;
		private Vector3 deltaPosition;
		private float attackRangeMin;
		private SpriteRenderer towerSprite;

		private bool isAvailable = true;
		private float attackRangeMax = 1;
		/// <summary>
		/// Tags that never block placement; filled in Awake.
		/// </summary>
		private List<string> availableTag = new List<string> ();

		private void Awake ()
		{
			availableTag.Add (GameData.ENEMY_TAG);
			availableTag.Add (GameData.BULLET_TAG);
		}

		public override void OnAppear ()
		{
			base.OnAppear ();
			SetRangeValue ();
			towerSprite.enabled = true;
		}

		public override void Initialize ()
		{
			base.Initialize ();
			id = TowerModel.Id;
			towerSprite = GetComponent<SpriteRenderer> ();
			// Scales the sprite so its width is 0.8 of the configured size in world units. For
			// example, size 100 gives 0.8, and a sprite 1.6 wide then gets scale 0.5.
			float size = 0.8f * Singleton<TowerParameter>.Instance.GetSize (id, 0) / 100f;
			float width = transform.GetComponent<SpriteRenderer> ().sprite.bounds.size.x;
			float scale = size / width;
			transform.localScale = new Vector3 (scale, scale, scale);
			SetTempSortingLayer ();
		}

		private void SetTempSortingLayer ()
		{
			// The Loading layer is used while dragging; SetTrueSortingLayer swaps to the tower
			// layer once the tower is placed.
			towerSprite.sortingLayerName = "Loading";
			// gunSprite is assumed to be set whenever chassisSprite is.
			if (chassisSprite) {
				chassisSprite.sortingLayerName = "Loading";
				gunSprite.sortingLayerName = "Loading";
			}
		}

		void OnDisable ()
		{
			// Clears the release latch so a re-enabled instance doesn't place itself on its first
			// frame.
			isMouseUp = false;
		}

		void Update ()
		{
			// Move runs first, so a release seen this frame is handled by UpdateBuildTower in the
			// same frame.
			UpdateMoveTower ();
			UpdateBuildTower ();
		}

		void FixedUpdate ()
		{
		}

		void OnTriggerStay2D (Collider2D col)
		{
			// Enter and stay block placement for any tag outside availableTag; the exit of such a
			// collider allows it again.
			if (!availableTag.Contains (col.tag)) {
				isAvailable = false;
			}
		}

		void OnTriggerExit2D (Collider2D col)
		{
			if (!availableTag.Contains (col.tag)) {
				isAvailable = true;
			}
		}

		void OnTriggerEnter2D (Collider2D col)
		{
			if (!availableTag.Contains (col.tag)) {
				isAvailable = false;
				if (col.tag == GameData.TOWER_TAG) {
					// Touching a placed tower also shows that tower's size.
					col.gameObject.GetComponent<TowerModel> ().ShowSize (true);
				}
			}
		}

		private void UpdateMoveTower ()
		{
			if (Input.GetMouseButton (0)) {
				GameData.Instance.IsBuying = true;
				Vector3 cameraPosition = Camera.main.transform.position;
				// Using the negated camera z as depth projects the pointer onto the z = 0 plane
				// for a camera placed behind it.
				Vector3 screenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -cameraPosition.z);
				Vector3 worldPos = UnityEngine.Camera.main.ScreenToWorldPoint (screenPoint);
				worldPos.z = 0;
				// Lifts the tower above the pointer by an amount that scales with camera distance:
				// a camera at z -10 gives 0.8 units, and one at z -20 gives 1.6.
				worldPos += new Vector3 (0, 0.8f, 0) * cameraPosition.z / -10f;
				transform.position = worldPos;
				SingletonMonoBehaviour<GameplayManager>.Instance.towerRange.transform.position = worldPos;
				if (isAvailable) {
					OnCanBuild ();
				} else {
					OnCanNotBuild ();
				}
			} else if (Input.GetMouseButtonUp (0)) {
				isMouseUp = true;
			}
		}

		private void UpdateBuildTower ()
		{
			// On success the component disables itself, which stops further updates.
			if (isMouseUp) {
				GameData.Instance.IsBuying = false;
				if (isAvailable) {
					RunEffectHitGround ();
					TowerModel model = GetComponent<TowerModel> ();
					model.enabled = true;
					model.StartBuild (id, 0);
					SetTrueSortingLayer ();
					this.enabled = false;
					GetComponent<TowerSoundController> ().Place ();
					SingletonMonoBehaviour<CameraController>.Instance.Shake ();
				} else {
					GetComponent<TowerSoundController> ().Denied ();
					// Returns the tower to the spawner.
					SpawnTower.Current.Push (GetComponent<TowerModel> (), id, 0);
				}
				SingletonMonoBehaviour<GameplayManager>.Instance.towerRange.GetComponent<TowerRangeController> ().HideRange (this.gameObject);
				SingletonMonoBehaviour<CanvasController>.Instance.groupChooseController.Show ();
			}
		}

		private void SetTrueSortingLayer ()
		{
			towerSprite.sortingLayerName = GameData.TOWER_LAYER_NAME;
			if (chassisSprite) {
				chassisSprite.sortingLayerName = GameData.TOWER_LAYER_NAME;
				gunSprite.sortingLayerName = GameData.TOWER_LAYER_NAME;
			}
		}

		private void SetRangeValue ()
		{
			// Configured ranges are divided by 100 to get world units, so 250 becomes 2.5.
			attackRangeMax = Singleton<TowerParameter>.Instance.GetRangeMax (id, 0) / 100f;
			attackRangeMin = Singleton<TowerParameter>.Instance.GetRangeMin (id, 0) / 100f;
			TowerRangeController rangeController = SingletonMonoBehaviour<GameplayManager>.Instance.towerRange.GetComponent<TowerRangeController> ();
			// Points the shared range indicator at this tower before resizing it.
			rangeController.tower = this.gameObject;
			rangeController.SetRangeAttackMax (attackRangeMax);
			rangeController.SetRangeAttackMin (attackRangeMin);
		}

		private void OnCanBuild ()
		{
			towerSprite.color = Color.white;
		}

		private void OnCanNotBuild ()
		{
			towerSprite.color = Color.red;
		}

		private void RunEffectHitGround ()
		{
			if (hitGroundEffect) {
				GameObject effect = Instantiate (hitGroundEffect);
				effect.transform.position = this.transform.position;
			}
		}
	}
}
