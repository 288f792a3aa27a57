/*
 * Enemy state: Init loads the parameters for its id, sets full health and registers the enemy as
 * active. ChangeHealth removes and destroys the enemy once health reaches zero. Each frame it
 * ticks its buffs, applies burn damage and fades its damage tint back to white.
 */
using Parameter;
using UnityEngine;

namespace Gameplay {
  public class EnemyModel : MonoBehaviour {
    public const string BURNING = "Burning";

    private float fxTime;
    private float burningTime;

    public EnemyParameter OrginalParameter { get; private set; }
    public int Id { get; private set; }
    public float Health { get; private set; }
    public BuffsHolder BuffsHolder { get; } = new BuffsHolder();

    public void Init(int id) {
      Id = id;
      OrginalParameter = Singleton<EnemyParameterManager>.Instance.GetEnemyParameter(id);
      Health = OrginalParameter.health;
      GameData.Instance.listActiveEnemy.Add(this);
    }

    public void ChangeHealth(float damage, float magicDamage, float trueDamage) {
      Health -= damage + magicDamage + trueDamage;
      // Because Remove returns true only once, hits that land after death but before the deferred
      // Destroy completes do not destroy it again.
      if (Health <= 0 && GameData.Instance.listActiveEnemy.Remove(this)) {
        Destroy(gameObject);
      }
    }

    void Update() {
      // A burn hurts by its value at each whole second it has lasted, up to the frame it ends.
      Buff burning = BuffsHolder.GetBuff(BURNING);
      BuffsHolder.Tick(Time.deltaTime);
      burningTime = burning == null ? 0 : burningTime + Time.deltaTime;
      // The 0.999 threshold lets frame sums that round just below one second still deal a hit. For
      // example, frames of 0.6 s and 0.5 s give 1.1, one hit, and 0.1 carried over.
      if (burningTime >= 0.999f) {
        burningTime -= 1;
        ChangeHealth(burning.value, 0, 0);
      }
      if (fxTime > 0) {
        fxTime -= Time.deltaTime;
        if (fxTime <= 0) {
          GetComponent<SpriteRenderer>().color = Color.white;
        }
      }
    }

    public void PlayDamageFX(DamageFXType type, float seconds) {
      GetComponent<SpriteRenderer>().color = new Color(1f, 0.5f, 0f);
      fxTime = seconds;
    }
  }
}
