using UnityEngine;

public class RangeCircleController : MonoBehaviour {

  private float size;

  // The radius in world units; the circle sprite is scaled so its width is twice that.
  public float Size {
    get { return size; }
    set {
      size = value;
      float scale = 2 * size / GetComponent<SpriteRenderer>().sprite.bounds.size.x;
      transform.localScale = new Vector3(scale, scale, 1);
    }
  }
}
