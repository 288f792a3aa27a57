/*
 * Passes this component's burning damage and time to each bullet fired by the single-target
 * attackers below it. Awake subscribes to their fire event, and Attack copies the values that Init
 * set onto the bullet's Tower5Ultimate0Bullet.
 */
using MyCustom;
using UnityEngine;

namespace Gameplay {

  public class Tower5Ultimate0 : CustomMonoBehaviour {

    private int burningDamg;
    private int burningTime;

    public void Init(int burningDamg, int burningTime) {
      this.burningDamg = burningDamg;
      this.burningTime = burningTime;
    }

    public void Awake() {
      ListenToBulletFiredEvents();
    }

    void ListenToBulletFiredEvents() {
      // Passing true also finds inactive children, so attackers that are switched on later are
      // already subscribed.
      TowerAttackSingleTargetController[] attackers = GetComponentsInChildren<TowerAttackSingleTargetController>(true);
      foreach (TowerAttackSingleTargetController attacker in attackers) {
        attacker.OnFireBullet += Attack;
      }
    }

    public void Attack(BulletModel bullet, EnemyModel target) {
      bullet.GetComponent<Tower5Ultimate0Bullet>().Init(burningDamg, burningTime);
    }
  }

}
