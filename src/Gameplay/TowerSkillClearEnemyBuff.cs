/*
 * Removes buffs from a given enemy through its buff holder, passing true to RemoveBuffs.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Gameplay
{
    public class TowerSkillClearEnemyBuff : MonoBehaviour
    {
        public void ClearEnemyBuff(EnemyModel enemy)
        {
            enemy.BuffsHolder.RemoveBuffs(true);
        }
    }

}
