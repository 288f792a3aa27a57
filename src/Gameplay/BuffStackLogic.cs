/*
 * Chooses whether a repeated buff keeps the smaller or the larger of two values.
 */
namespace Gameplay {
  public enum BuffStackLogic { ChooseMin, ChooseMax }
}
