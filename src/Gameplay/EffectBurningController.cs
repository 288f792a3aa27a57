/*
 * Keeps a pooled burning effect on its enemy for a time given in milliseconds, so 1500 becomes 1.5
 * s. When the time is up, or the enemy is destroyed, it removes the enemy from
 * BurningEffectManager and returns to the pool.
 */
using UnityEngine;

namespace Gameplay {
  public class EffectBurningController : MonoBehaviour {
    private EnemyModel enemy;
    private float timeLeft;

    public void Init(EnemyModel enemy, float milliseconds) {
      this.enemy = enemy;
      timeLeft = milliseconds / 1000f;
      transform.position = enemy.transform.position;
    }

    void Update() {
      timeLeft -= Time.deltaTime;
      if (enemy != null) {
        transform.position = enemy.transform.position;
      }
      if (timeLeft <= 0 || enemy == null) {
        BurningEffectManager.Instance.RemoveEnemy(enemy);
        GetComponent<EffectsController>().ReturnPool();
      }
    }
  }
}
