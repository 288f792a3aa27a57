/*
 * Places a pooled explosion effect and returns it to the pool after duration seconds through
 * Invoke.
 */
using UnityEngine;

namespace Gameplay {
  public class ExplosionMineController : MonoBehaviour {
    [SerializeField]
    private float duration = 0.5f;

    public void Init(Vector3 position) {
      transform.position = position;
      Invoke("End", duration);
    }

    void End() {
      GetComponent<EffectsController>().ReturnPool();
    }
  }
}
