using UnityEngine;

namespace Gameplay {
  public class LandMineController : SpecialWeaponController {
    private bool isMoving;

    public void EnableMoving() {
      gameObject.SetActive(true);
      isMoving = true;
    }

    void Update() {
      if (!isMoving) {
        return;
      }
      transform.position = PointerPosition();
      if (Input.GetMouseButtonUp(0)) {
        isMoving = false;
        // Only a release over the road places a mine.
        if (GetComponent<LandMineRoadController>().isInRoad) {
          SpawnMine.Instance.GetMine().Init(transform.position);
        }
        gameObject.SetActive(false);
      }
    }

    internal static Vector3 PointerPosition() {
      Camera camera = Camera.main;
      Vector3 position = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z));
      position.z = 0;
      return position;
    }
  }
}
