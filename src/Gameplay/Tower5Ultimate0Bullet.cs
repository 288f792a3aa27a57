/*
 * Applies one burning hit per Init call. Attack clears the flag that Init set, then acts only if
 * BurningEffectManager doesn't already list the bullet's target. In that case it registers the
 * target, spawns the burning effect and adds the burning buff.
 */
using UnityEngine;

namespace Gameplay {

  public class Tower5Ultimate0Bullet : MonoBehaviour {
    private int burningDamg;
    private int burningTime;

    private EnemyModel enemy;
    private bool willAttack;

    [SerializeField, BuffKey(BuffKeyAttribute.KeyType.ToEnemy)]
    private string buffKey = null;

    internal void Init(int burningDamg, int burningTime) {
      this.burningDamg = burningDamg;
      this.burningTime = burningTime;
      this.willAttack = true;
    }

    public void Attack() {
      // Further calls with no new Init return here, so one bullet burns at most once.
      if(!willAttack) {
        return;
      }
      willAttack = false;

      enemy = GetComponent<BulletModel>().enemyAttacking;
      if (!BurningEffectManager.Instance.CheckIfEnemyIsInList(enemy)) {
        BurningEffectManager.Instance.PushEnemyIntoListActivation(enemy);
        BurningEffect();
        // burningTime is in milliseconds, and the buff takes seconds, so 3000 becomes 3.
        enemy.BuffsHolder.AddBuff(buffKey, new Buff(false, burningDamg, burningTime / 1000f), BuffStackLogic.ChooseMin, BuffStackLogic.ChooseMin);
      }
    }

    private void BurningEffect() {
      EffectsController effectBurning = EffectSpawner.Instance.Spawn(EffectKey.EffectBurning);
      if (effectBurning != null) {
        effectBurning.GetComponent<EffectBurningController>().Init(enemy, burningTime);
      }
      enemy.PlayDamageFX(DamageFXType.Burning, burningTime / 1000f);
    }
  }
}
