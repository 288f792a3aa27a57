/*
 * Kinds of special weapon: atomic bomb, land mine and gravity field.
 */
namespace Gameplay {
  public enum SpecialWeaponType { AtomicBomb, LandMine, GravityField }
}
