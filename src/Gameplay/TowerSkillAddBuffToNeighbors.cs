/*
 * Applies a configured set of buffs to every tower yielded by the neighbor collection when AddBuff
 * is called. For an enhancer tower it also plays one attack animation per neighbor that has an
 * attack controller. Each BuffDefinition builds a fresh Buff, which goes to the neighbor's buff
 * holder together with its key and stacking rules. The animation list is reused pool state:
 * OnAppear halts every animation and OnReturnPool clears their targets, so a recycled tower starts
 * with no running effects or links to former neighbors.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
    public class TowerSkillAddBuffToNeighbors : TowerController
    {
        [SerializeField]
        private NeighborTowers neighborTowers;

        [SerializeField]
        private bool isForEnhancerTower;

        [SerializeField]
        private List<AnimationController> animationAttack;

        [SerializeField]
        List<BuffDefinition> buffs = new List<BuffDefinition>();

        public void AddBuff()
        {
            // Advances only when an animation is assigned, so animations pair in list order with
            // qualifying neighbors; e.g. with two animations and three attack-capable neighbors,
            // the third still gets the buffs but no animation or enhancer link.
            int indexAnimation = 0;
            foreach (TowerModel towerModel in this.neighborTowers)
            {
                this.AddAllBuffsToTower(towerModel);

                if (isForEnhancerTower && indexAnimation < animationAttack.Count && towerModel.GetComponent<TowerAttackController>() != null)
                {
                    this.animationAttack[indexAnimation].target = towerModel.gameObject;
                    this.animationAttack[indexAnimation].Run();
                    this.animationAttack[indexAnimation].SetSize(this.TowerModel.OriginalParameter.attackRangeMax / 100);
                    indexAnimation++;
                    towerModel.connectedEnhancerTower = this.TowerModel;
                }
            }
        }

        private void AddSingleBuffToTower(BuffDefinition buffDefinition, TowerModel towerModel)
        {
            // Called once per definition and neighbor, so each neighbor receives its own Buff
            // instance; how it combines with an existing buff under the same key is left to the
            // two stack logics.
            towerModel.BuffsHolder.AddBuff(buffDefinition.BuffKey, buffDefinition.GetBuff(), buffDefinition.ValueStackLogic, buffDefinition.DurationStackLogic);
        }

        private void AddAllBuffsToTower(TowerModel towerModel)
        {
            foreach (BuffDefinition buffDefinition in this.buffs)
            {
                this.AddSingleBuffToTower(buffDefinition, towerModel);
            }
        }

        public override void OnAppear()
        {
            base.OnAppear();
            foreach (var animationAttackInTower in animationAttack)
            {
                animationAttackInTower.StopImmediate();
            }
        }

        public override void OnReturnPool()
        {
            base.OnReturnPool();
            foreach (var animationAttackInTower in animationAttack)
            {
                animationAttackInTower.target = null;
            }
        }

        [System.Serializable]
        struct BuffDefinition
        {
            [SerializeField]
            string name;

            [SerializeField]
            bool isPositive;

            [SerializeField]
            [BuffKey(BuffKeyAttribute.KeyType.ToTower)]
            string buffKey;

            [SerializeField]
            float value;

            [SerializeField]
            float duration;

            [SerializeField]
            private BuffStackLogic valueStackLogic;

            [SerializeField]
            private BuffStackLogic durationStackLogic;

            public BuffStackLogic DurationStackLogic { get => durationStackLogic; private set => durationStackLogic = value; }
            public BuffStackLogic ValueStackLogic { get => valueStackLogic; private set => valueStackLogic = value; }
            public string BuffKey { get => buffKey; private set => buffKey = value; }


            /// <summary>
            /// Builds a new Buff on every call from the serialized sign, value and duration.
            /// </summary>
            public Buff GetBuff()
            {
                return new Buff(isPositive, value, duration);
            }
        }
    }

}
