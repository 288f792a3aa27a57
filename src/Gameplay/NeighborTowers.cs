/*
 * Tracks the other towers whose colliders overlap this trigger and lets callers enumerate them.
 * The parent tower is excluded and duplicates are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay {
  public class NeighborTowers : MonoBehaviour, IEnumerable<TowerModel> {
    private readonly List<TowerModel> towers = new List<TowerModel>();

    void OnTriggerEnter2D(Collider2D collider) {
      TowerModel tower = collider.GetComponent<TowerModel>();
      if (tower != null && tower != GetComponentInParent<TowerModel>() && !towers.Contains(tower)) {
        towers.Add(tower);
      }
    }

    void OnTriggerExit2D(Collider2D collider) {
      // For a collider without a tower, Remove gets null and leaves the list unchanged.
      towers.Remove(collider.GetComponent<TowerModel>());
    }

    public IEnumerator<TowerModel> GetEnumerator() {
      return towers.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }
}
