/*
 * A pooled land mine. Init places and rearms it, and OnMineAvailable turns on its trigger and
 * visuals. The first grounded enemy to touch it makes it explode, which damages every active enemy
 * within its area and returns the mine to SpawnMine.
 */
using System.Collections.Generic;
using DG.Tweening;
using Middle;
using MyCustom;
using Parameter;
using UnityEngine;

namespace Gameplay
{
	public class MineController : CustomMonoBehaviour
	{
		[SerializeField]
		private SpriteRenderer rangeSprite;
		[SerializeField]
		private GameObject vetDen;
		[SerializeField]
		private GameObject hitGroundEffectPrefab;

		private float aoe = 1;
		private int damage = 1000;
		private Animator anim;
		private bool isExplosive;

		public AudioSource sourceMineSet;

		private void Awake ()
		{
			// Damage and area come from the land mine weapon parameters. The area is divided by
			// 100, so 150 becomes 1.5 world units.
			this.SetValue ();
			anim = GetComponent<Animator> ();
		}

		public void Init (Vector3 minePosition)
		{
			gameObject.SetActive (true);
			// Clears the exploded flag so a reused mine can go off again.
			isExplosive = false;
			gameObject.transform.position = minePosition;
			anim.SetTrigger ("return");
			if (Config.Instance.Sound) {
				sourceMineSet.Play ();
			}
		}

		private void SetValue ()
		{
			int id = (int)SpecialWeaponType.LandMine;
			damage = Singleton<WeaponParameter>.Instance.GetWeaponDamage (id);
			aoe = Singleton<WeaponParameter>.Instance.GetWeaponRange (id) / 100f;
		}

		public void OnMineAvailable ()
		{
			RunEffectHitGround ();
			GetComponent<CircleCollider2D> ().enabled = true;
			vetDen.SetActive (true);
			// Turns by a random whole number of degrees, from 0 up to but not including 306.
			vetDen.transform.Rotate (0, 0, Random.Range (0, 360 - 54));
			rangeSprite.gameObject.SetActive (true);
		}

		private void RunEffectHitGround ()
		{
			if (hitGroundEffectPrefab) {
				GameObject effect = Instantiate (hitGroundEffectPrefab);
				effect.transform.position = this.transform.position;
			}
		}

		public void OnTriggerEnter2D (Collider2D collision)
		{
			if (!isExplosive && collision.transform.tag.Equals (GameData.ENEMY_TAG)) {
				// Air enemies pass over without triggering it.
				if (!collision.GetComponent<EnemyModel> ().OrginalParameter.isAir) {
					Explosion ();
				}
			}
		}

		private void Explosion ()
		{
			// Set first so that further trigger events before the collider is off don't explode it
			// twice.
			isExplosive = true;
			EffectsController controller = SingletonMonoBehaviour<EffectSpawner>.Instance.Spawn (EffectKey.ExplosionMine);
			controller.GetComponent<ExplosionMineController> ().Init (this.transform.position);
			Damage (transform.position);
			GetComponent<CircleCollider2D> ().enabled = false;
			ReturnPool ();
		}

		private void Damage (Vector3 position)
		{
			List<EnemyModel> enemyList = GameData.Instance.listActiveEnemy;
			EnemyModel enemy = null;
			// Squared distances avoid a square root: an area of 1.5 compares against 2.25. Walking
			// from the end keeps the remaining indices valid should the list shrink during a call.
			for (var i = enemyList.Count - 1; i >= 0; i--) {
				enemy = enemyList [i];
				if ((position - enemy.transform.position).sqrMagnitude < aoe * aoe) {
					enemy.ChangeHealth (damage, 0, 0);
				}
			}
		}

		public void ReturnPool ()
		{
			gameObject.SetActive (false);
			SpawnMine.Instance.PushMine (this);
		}
	}
}
