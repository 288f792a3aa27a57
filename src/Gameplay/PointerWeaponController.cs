/*
 * Special weapon that follows the mouse after EnableMoving and stops where the button is released;
 * Reload hides it and stops the following.
 */
using UnityEngine;

namespace Gameplay {
  public class PointerWeaponController : SpecialWeaponController {
    private bool isMoving;

    public void EnableMoving() {
      gameObject.SetActive(true);
      isMoving = true;
    }

    void Update() {
      if (isMoving) {
        Camera camera = Camera.main;
        // Passing minus the camera's z as the depth maps the pointer onto the z = 0 plane; for
        // example, a camera at z -10 gets a depth of 10.
        Vector3 position = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -camera.transform.position.z));
        transform.position = new Vector3(position.x, position.y, 0);
        if (Input.GetMouseButtonUp(0)) {
          OnRelease();
        }
      }
    }

    // The weapon stays where it was released.
    protected virtual void OnRelease() {
      isMoving = false;
    }

    public void Reload() {
      isMoving = false;
      gameObject.SetActive(false);
    }
  }
}
