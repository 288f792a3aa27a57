/*
 * Keeps at most one buff per string key and merges repeats instead of stacking them. Callers add
 * buffs with AddBuff, read them with GetBuff and call Tick once per frame. A buff is dropped when
 * its time runs out or when its sign is cleared by RemoveBuffs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay {
  public class BuffsHolder {
    private readonly Dictionary<string, Buff> buffs = new Dictionary<string, Buff>();

    public void AddBuff(string key, Buff buff, BuffStackLogic valueLogic, BuffStackLogic durationLogic) {
      Buff old;
      if (buffs.TryGetValue(key, out old)) {
        // A repeat merges into the stored object field by field, so the new Buff instance is
        // discarded; for example, ChooseMax on 3 s and 5 s keeps 5 s.
        old.value = Choose(old.value, buff.value, valueLogic);
        old.duration = Choose(old.duration, buff.duration, durationLogic);
      } else {
        buffs[key] = buff;
      }
    }

    static float Choose(float a, float b, BuffStackLogic logic) {
      return logic == BuffStackLogic.ChooseMin ? Mathf.Min(a, b) : Mathf.Max(a, b);
    }

    public Buff GetBuff(string key) {
      Buff buff;
      buffs.TryGetValue(key, out buff);
      return buff;
    }

    public void RemoveBuffs(bool isPositive) {
      // Keys are copied first because removing entries while enumerating the dictionary throws;
      // Tick relies on the same copy.
      foreach (string key in new List<string>(buffs.Keys)) {
        if (buffs[key].isPositive == isPositive) {
          buffs.Remove(key);
        }
      }
    }

    public void Tick(float deltaTime) {
      foreach (string key in new List<string>(buffs.Keys)) {
        buffs[key].duration -= deltaTime;
        if (buffs[key].duration <= 0) {
          buffs.Remove(key);
        }
      }
    }

    public override string ToString() {
      string text = "";
      foreach (KeyValuePair<string, Buff> pair in buffs) {
        text += pair.Key + "(" + (pair.Value.isPositive ? "+" : "-") + pair.Value.value + ", " + pair.Value.duration.ToString("0.##") + "s) ";
      }
      return text.Trim();
    }
  }
}
