/*
 * Kinds of damage visual passed to EnemyModel.PlayDamageFX; only burning exists.
 */
namespace Gameplay {
  public enum DamageFXType { Burning }
}
