/*
 * Keeps a range indicator on a tower. Update follows tower's position, and HideRange moves the
 * indicator away when it is given the tower now shown. The setters resize the max and min circles.
 */
using UnityEngine;

public class TowerRangeController : MonoBehaviour {

  public GameObject tower;

  public bool haveRangeAttackMin;

  public GameObject rangeAttackMax;

  public GameObject rangeAttackMin;

  public void Update() {
    if (null != tower) {
      transform.position = tower.transform.position;
    } else {
      // Null equals the null tower, so this moves the indicator to (-100, 100) on every frame that
      // has no tower.
      HideRange(null);
    }
  }

  public void OnDrawGizmosSelected() {
    if (haveRangeAttackMin) {
      if (null == rangeAttackMin && null != rangeAttackMax) {
        // In the editor, the max circle is cloned to make a min circle, tinted translucent red and
        // drawn one sorting order above it.
        rangeAttackMin = Instantiate<GameObject>(rangeAttackMax);
        rangeAttackMin.transform.parent = transform;
        rangeAttackMin.name = "RangeAttackMin";
        rangeAttackMin.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 0.2f);
        rangeAttackMin.GetComponent<SpriteRenderer>().sortingLayerName = rangeAttackMax.GetComponent<SpriteRenderer>().sortingLayerName;
        rangeAttackMin.GetComponent<SpriteRenderer>().sortingOrder = rangeAttackMax.GetComponent<SpriteRenderer>().sortingOrder + 1;
      }
    } else if (null != rangeAttackMin) {
      // Turning haveRangeAttackMin off deletes the min circle that was built.
      DestroyImmediate(rangeAttackMin);
    }
  }

  public void SetRangeAttackMax(float size) {
    rangeAttackMax.GetComponent<RangeCircleController>().Size = size;
  }

  public void SetRangeAttackMin(float size) {
    rangeAttackMin.GetComponent<RangeCircleController>().Size = size;
  }

  public void HideRange(GameObject towerInUse) {
    if (towerInUse == tower) {
      tower = null;
      transform.position = new Vector3(-100f, 100f, 0f);
    }
  }
}
