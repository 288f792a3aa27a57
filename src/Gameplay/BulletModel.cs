/*
 * Homing projectile: Fire places it at the firer and sets the target and damage, then each frame
 * it moves toward the target at a fixed speed. On arrival it damages the target, sends an Attack
 * message to its own components, passes enemies within aoeRange to onDamageAoe and destroys
 * itself. It also destroys itself once the target is gone.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay {
  public class BulletModel : MonoBehaviour {
    public EnemyModel enemyAttacking;
    public MonoBehaviour Firerer;
    public float damage;
    public float aoeRange;
    public float speed = 10f;

    public event System.Action<List<EnemyModel>> onDamageAoe;

    public void Fire(MonoBehaviour firer, EnemyModel target, float damage) {
      Firerer = firer;
      enemyAttacking = target;
      this.damage = damage;
      transform.position = firer.transform.position;
    }

    void Update() {
      if (enemyAttacking == null) {
        Destroy(gameObject);
        return;
      }
      Vector3 target = enemyAttacking.transform.position;
      Vector3 way = target - transform.position;
      float step = speed * Time.deltaTime;
      // Snaps onto the target once the remaining distance fits in one frame's step, so it never
      // overshoots.
      if (way.magnitude > step) {
        transform.position += way.normalized * step;
        return;
      }
      transform.position = target;
      enemyAttacking.ChangeHealth(damage, 0, 0);
      SendMessage("Attack", SendMessageOptions.DontRequireReceiver);
      if (aoeRange > 0 && onDamageAoe != null) {
        onDamageAoe(GameData.Instance.listActiveEnemy.FindAll(e => Vector3.Distance(e.transform.position, target) <= aoeRange));
      }
      Destroy(gameObject);
    }
  }
}
