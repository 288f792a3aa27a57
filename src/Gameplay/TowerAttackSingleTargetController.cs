/*
 * Each frame, once the tower is built and reloaded, fires a bullet at the nearest enemy in range
 * and raises OnFireBullet so listeners can adjust the bullet.
 */
using UnityEngine;

namespace Gameplay {
  public class TowerAttackSingleTargetController : TowerAttackController {
    [SerializeField]
    private BulletModel bulletPrefab;

    private float reloadLeft;
    private TowerModel tower;

    public event System.Action<BulletModel, EnemyModel> OnFireBullet;

    void Awake() {
      tower = GetComponentInParent<TowerModel>();
    }

    void Update() {
      // Reload keeps counting below zero while the tower is idle, so the first enemy to come into
      // range is fired on at once.
      reloadLeft -= Time.deltaTime;
      if (!tower.IsBuilt || reloadLeft > 0) {
        return;
      }
      // The nearest active enemy within the maximum range, given in hundredths of a unit.
      EnemyModel target = null;
      float nearest = tower.OriginalParameter.attackRangeMax / 100f;
      foreach (EnemyModel enemy in GameData.Instance.listActiveEnemy) {
        float distance = Vector3.Distance(enemy.transform.position, transform.position);
        if (distance <= nearest) {
          nearest = distance;
          target = enemy;
        }
      }
      if (target == null) {
        return;
      }
      // The reload time is in milliseconds; for example, 800 becomes 0.8 s.
      reloadLeft = tower.OriginalParameter.reloadTime / 1000f;
      BulletModel bullet = Instantiate(bulletPrefab);
      bullet.Fire(tower, target, tower.OriginalParameter.attackDamage);
      if (OnFireBullet != null) {
        OnFireBullet(bullet, target);
      }
    }
  }
}
