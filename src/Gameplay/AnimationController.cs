using UnityEngine;

namespace Gameplay {
  public class AnimationController : MonoBehaviour {
    public GameObject target;

    public void Run() {
      // The link starts at this object and points at its target.
      gameObject.SetActive(true);
      Vector3 way = target.transform.position - transform.position;
      transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(way.y, way.x) * Mathf.Rad2Deg);
    }

    public void SetSize(float size) {
      transform.localScale = new Vector3(size, size, 1);
    }

    public void StopImmediate() {
      gameObject.SetActive(false);
    }
  }
}
