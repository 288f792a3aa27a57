/*
 * Pointer-driven special weapon with no behavior beyond what PointerWeaponController gives.
 */
namespace Gameplay {
  public class AtomicBoomController : PointerWeaponController {
  }
}
