/*
 * Spins the gun about its z axis by speed degrees each frame while the game isn't paused. It turns
 * all the time when isTurringAllTime is set, or between calls to EnableTurring and DisableTurring.
 */
using Gameplay;
using UnityEngine;

namespace Gameplay {
  public class TowerTurringController : MonoBehaviour {

    public bool isTurringAllTime = false;
    public Transform gun;
    public float speed = 1f;

    private bool isEnable = false;

    void Update() {
      // With both modes on, Turring runs twice, doubling the turn per frame. Speed isn't scaled by
      // frame time.
      if(!GameData.Instance.IsPause){
        TurringAllTime();
        TurringWhenEnable();
      }
    }

    void TurringWhenEnable() {
      if (isEnable) {
        Turring();
      }
    }

    void TurringAllTime() {
      if (isTurringAllTime) {
        Turring();
      }
    }

    void Turring() {
      if(gameObject.activeSelf && speed > 0f){
        gun.eulerAngles += new Vector3(0f, 0f, speed);
      }
    }

    public void EnableTurring() {
      if (!isEnable) {
        isEnable = true;
      }
    }

    public void DisableTurring() {
      if (isEnable) {
        isEnable = false;
      }
    }
  }
}
