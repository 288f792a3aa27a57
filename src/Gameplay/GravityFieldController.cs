using UnityEngine;

namespace Gameplay {
  public class GravityFieldController : SpecialWeaponController {
    private bool isMoving;

    public void EnableMoving() {
      gameObject.SetActive(true);
      isMoving = true;
    }

    void Update() {
      if (isMoving) {
        transform.position = LandMineController.PointerPosition();
        isMoving = !Input.GetMouseButtonUp(0);
      }
    }

    public void Reload() {
      isMoving = false;
      gameObject.SetActive(false);
    }
  }
}
