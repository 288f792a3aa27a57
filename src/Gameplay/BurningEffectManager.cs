/*
 * Shared list of enemies that carry a burning effect; EffectBurningController removes its enemy
 * when the effect ends. Adding an enemy twice stores two entries.
 */
using System.Collections.Generic;

namespace Gameplay {
  public class BurningEffectManager : Singleton<BurningEffectManager> {
    private readonly List<EnemyModel> enemies = new List<EnemyModel>();

    public bool CheckIfEnemyIsInList(EnemyModel enemy) {
      return enemies.Contains(enemy);
    }

    public void PushEnemyIntoListActivation(EnemyModel enemy) {
      enemies.Add(enemy);
    }

    public void RemoveEnemy(EnemyModel enemy) {
      enemies.Remove(enemy);
    }
  }
}
