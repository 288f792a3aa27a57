/*
 * Base type for tower attack behaviors; it adds nothing to MonoBehaviour.
 */
using UnityEngine;

namespace Gameplay {
  public class TowerAttackController : MonoBehaviour {
  }
}
