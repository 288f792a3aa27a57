/*
 * Inspector attribute that marks a field as a buff key aimed at enemies or at towers.
 */
using UnityEngine;

namespace Gameplay {
  public class BuffKeyAttribute : PropertyAttribute {
    public enum KeyType { ToEnemy, ToTower }

    public readonly KeyType type;

    public BuffKeyAttribute(KeyType type) {
      this.type = type;
    }
  }
}
