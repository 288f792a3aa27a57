/*
 * Sets fire to every enemy caught in this bullet's area damage. On each onDamageAoe event it reads
 * burning damage and duration from the firing tower's ultimate parameters. It then adds a burning
 * buff to each target and spawns a burning effect on it.
 */
using System.Collections.Generic;
using Gameplay;
using UnityEngine;

namespace Gameplay {
  [RequireComponent(typeof(BulletModel))]
  public class Tower7Ultimate1Bullet : MonoBehaviour {

    [SerializeField, HideInInspector]
    private BulletModel bulletModel = null;

    private float damage;
    private float damageDuration;
    private string burningBuffKey = EnemyModel.BURNING;

    public void Awake() {
      bulletModel.onDamageAoe += BulletModel_onDamageAoe;
    }

    private void BulletModel_onDamageAoe(List<EnemyModel> aoeTargets) {
      // The values are read again on every area hit. Firerer must be a TowerModel whose
      // UltimateParameter is a TowersUltimateParameter_7_1.
      GetParameters();
      foreach (EnemyModel target in aoeTargets) {
        target.BuffsHolder.AddBuff(burningBuffKey, new Buff(false, damage, damageDuration), BuffStackLogic.ChooseMax, BuffStackLogic.ChooseMax);
        // BurningEffect takes milliseconds, so the duration in seconds is scaled back up: 2
        // becomes 2000.
        BurningEffect(target, damageDuration * 1000f);
      }
    }

    private void BurningEffect(EnemyModel enemy, float burningTime) {
      EffectsController effectBurning = EffectSpawner.Instance.Spawn(EffectKey.EffectBurning);
      if (effectBurning != null) {
        effectBurning.GetComponent<EffectBurningController>().Init(enemy, burningTime);
      }
      enemy.PlayDamageFX(DamageFXType.Burning, burningTime / 1000f);
    }

    private void GetParameters() {
      TowerModel tower = bulletModel.Firerer as TowerModel;
      Parameter.TowersUltimateParameter_7_1 towerUltimateParameter = tower.UltimateParameter as Parameter.TowersUltimateParameter_7_1;
      damage = towerUltimateParameter.burningDamg; 
      // The stored duration is in seconds: 2000 ms gives 2.
      damageDuration = towerUltimateParameter.burningTime / 1000f;
    }


    /// <summary>
    /// Unity calls Reset in the editor, which fills the hidden serialized bulletModel that Awake
    /// subscribes to.
    /// </summary>
    public void Reset() {
      bulletModel = GetComponent<BulletModel>();
    }
  }
}
