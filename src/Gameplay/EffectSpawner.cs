/*
 * Pools effects by key. Spawn reuses an inactive instance with that key, or else instantiates the
 * matching prefab under this object, and then activates it. EffectsController.ReturnPool
 * deactivates the instance, which frees it for reuse.
 */
using System.Collections.Generic;

namespace Gameplay {
  public class EffectSpawner : SingletonMonoBehaviour<EffectSpawner> {
    [UnityEngine.SerializeField]
    private List<EffectsController> prefabs = new List<EffectsController>();

    private readonly List<EffectsController> pool = new List<EffectsController>();

    public EffectsController Spawn(EffectKey key) {
      // A pooled effect is free while its object is inactive.
      EffectsController effect = pool.Find(e => e.key == key && !e.gameObject.activeSelf);
      if (effect == null) {
        effect = Instantiate(prefabs.Find(p => p.key == key), transform);
        pool.Add(effect);
      }
      effect.gameObject.SetActive(true);
      return effect;
    }
  }
}
