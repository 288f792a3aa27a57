/*
 * Tags an effect with its pool key; deactivating it frees it for reuse.
 */
using UnityEngine;

namespace Gameplay {
  public class EffectsController : MonoBehaviour {
    public EffectKey key;

    public void ReturnPool() {
      gameObject.SetActive(false);
    }
  }
}
