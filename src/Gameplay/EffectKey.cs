/*
 * Identifies a pooled effect prefab; EffectSpawner matches both prefabs and pool entries by this
 * key.
 */
namespace Gameplay {
  public enum EffectKey { ExplosionMine, EffectBurning }
}
