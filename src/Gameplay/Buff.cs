/*
 * Mutable timed modifier holding a sign, a magnitude and the seconds left, which BuffsHolder
 * changes in place.
 */
namespace Gameplay {
  public class Buff {
    public bool isPositive;
    public float value;
    public float duration;

    public Buff(bool isPositive, float value, float duration) {
      this.isPositive = isPositive;
      this.value = value;
      this.duration = duration;
    }
  }
}
