/*
 * Drives the global upgrade popup: it caches the player's saved tier progress, binds two option
 * controllers per tier to it, and shows the selected option's title, level pips, icon and star
 * cost. Option controllers call SetSelectedSkill, which stores the selection and runs RefreshUi.
 * RefreshUi recomputes remaining stars (total earned minus spent) and sets the upgrade and reset
 * buttons. UpgradeCurrentOption spends stars and raises one option level, and ResetUpgrade charges
 * diamonds and wipes progress; both save and then refresh buffs and tower parameters. GetProgress
 * must load the progress before any option controller is initialized or the UI is refreshed.
 */
using UnityEngine;
using System.Collections.Generic;
using Middle;
using DG.Tweening;
using Parameter;

namespace WorldMap
{
    public class UpgradePopupController : NGUIPopupController
    {
        /// <summary>
        /// Diamonds charged by ResetUpgrade; RefreshUi enables the reset button only when the
        /// player has at least this many diamonds.
        /// </summary>
        [SerializeField]
        private int resetCost;
        //stars/diamond labels
        [SerializeField]
        [Header("Resources")]
        private UILabel starsLabel;

        [SerializeField]
        private UILabel diamondsLabel;
        [SerializeField]
        [Header("Selected skill")]
        private GameObject selectedRegionWrapper;
        [SerializeField]
        private GameObject notSelectedObject;
        [SerializeField]
        private UILabel selectedSkillTitle;
        [SerializeField]
        private UILabel selectedSkillDescription;
        [SerializeField]
        private UISprite selectedSkillIcon;
        [SerializeField]
        private GameObject selectedSkillLevel1;
        [SerializeField]
        private GameObject selectedSkillLevel2;
        [SerializeField]
        private GameObject selectedSkillLevel3;


        //button
        [SerializeField]
        [Header("Button Upgrade")]
        private UIButton upgradeButton;
        [SerializeField]
        private UILabel upgradeCostLabel;
        [Header("Button Reset")]
        [SerializeField]
        private UIButton resetButton;
        [SerializeField]
        private UILabel resetCostLabel;

        /// <summary>
        /// Index i is tier i; each entry's Option1 and Option2 are bound to tiersProgress[i] as
        /// options 1 and 2.
        /// </summary>
        [SerializeField]
        [Space]
        private List<TierController> tierControllers = new List<TierController>();

        // info about upgrade selected
        private TierOptionController selectedTierOptionController;
        /// <summary>
        /// Current selection; a null selectedTier means nothing is selected, and RefreshUi then
        /// hides the detail area.
        /// </summary>
        private int selectedTierId;
        private TierUpgradeStatus selectedTier;
        private int selectedOption;

        //info
        private List<TierUpgradeStatus> tiersProgress;
        private GlobalUpgradeProgress globalUpgradeProgress;
        private GlobalUpgradeProgressData globalUpgradeProgressData;
        /// <summary>
        /// Stars still available, set by RefreshUi; IsPurchasable compares against it, so it is
        /// only as current as the last refresh.
        /// </summary>
        private int starsRemained;

        public override void Open()
        {
            base.Open();
            BasicOpen();
        }

        public override void Close()
        {
            base.Close();
            BasicClose();
        }

        public void Awake()
        {
            // GetProgress must run first because InitializeTierOptionControllers reads
            // tiersProgress.
            GetProgress();

            // get T upgrade options and set them up based on their progress
            InitializeTierOptionControllers();
        }

        public void ShowInstruction()
        {
            UIRootController.Instance.upgradeTutorialPopupController.Open();
        }

        // these states stay in the controller for when the popup is open/closed
        // set the referenced skill in popup
        public void SetSelectedSkill(TierOptionController selectedTierOptionController, int tierId, TierUpgradeStatus selectedTier, int selectedOption)
        {
            // Return the previous option to its normal look before switching, so only one option
            // appears highlighted.
            if (this.selectedTierOptionController != null)
            {
                this.selectedTierOptionController.SetVisualNormal();
            }
            this.selectedTierOptionController = selectedTierOptionController;
            this.selectedTierId = tierId;
            this.selectedTier = selectedTier;
            this.selectedOption = selectedOption;
            RefreshUi();
        }

        /// <summary>
        /// Updates UI information of star resources + tier options
        /// </summary>
        public void RefreshUi()
        {
            int currentGStar = UserData.Instance.StarCount;
            // Example: 30 stars earned with 12 spent leaves 18, shown as "18/30".
            starsRemained = currentGStar - globalUpgradeProgressData.StarsSpent;
            int currentGDiamond = Config.Instance.NumberDiamond;

            // update big list
            foreach (TierController tierController in tierControllers)
            {
                tierController.Option1.RefreshUI();
                tierController.Option2.RefreshUI();
            }

            // selected tier display
            starsLabel.text = string.Format("{0}/{1}", starsRemained, currentGStar);
            diamondsLabel.text = currentGDiamond.ToString();
            // Reset needs enough diamonds and at least one spent star; starsRemained equals the
            // total only when nothing has been spent.
            resetButton.isEnabled = resetCost <= currentGDiamond && !(starsRemained == currentGStar);

            if (selectedTier == null)
            {
                selectedRegionWrapper.SetActive(false);
                notSelectedObject.SetActive(true);
                upgradeButton.isEnabled = false;
                return;
            }
            else
            {
                selectedRegionWrapper.SetActive(true);
                notSelectedObject.SetActive(false);
                // Enabled only provisionally; the tier and cost check at the end of this method
                // sets the final state.
                upgradeButton.isEnabled = true;
            }

            // get T and its option which has been selected
            TierOptionParameter selectedTierOptionParameter = GlobalUpgradeParameter.Instance.GetTierOptionParameter(selectedTierId, selectedOption);
            int currentTlevel = selectedTier.GetLevel(selectedOption);
            selectedSkillDescription.text = selectedTierOptionParameter.Description;
            selectedSkillTitle.text = string.Format("{0} - Level {1}", selectedTierOptionParameter.Title, currentTlevel );
            // Pips light up to the current level, e.g. level 2 shows pips 1 and 2 and hides pip 3.
            selectedSkillLevel1.SetActive(currentTlevel >= 1);
            selectedSkillLevel2.SetActive(currentTlevel >= 2);
            selectedSkillLevel3.SetActive(currentTlevel >= 3);

            // get icon info for T's opsion and then card
            selectedSkillIcon.atlas = selectedTierOptionController.Icon.atlas;
            selectedSkillIcon.spriteName = selectedTierOptionController.Icon.spriteName;
            selectedSkillIcon.transform.localPosition = selectedTierOptionController.Icon.transform.localPosition;
            selectedSkillIcon.width = selectedTierOptionController.Icon.width;
            selectedSkillIcon.height = selectedTierOptionController.Icon.height;

            // Cost is current level plus one, so level 0 costs 1 star and level 2 costs 3.
            if (IsTierUpgradable(selectedTierId, selectedOption) && IsPurchasable(selectedTier, selectedOption))
            {
                upgradeButton.isEnabled = true;
                upgradeCostLabel.text = (selectedTier.GetLevel(selectedOption) + 1).ToString();
            }
            else
            {
                upgradeButton.isEnabled = false;
            }
        }

        public void UpgradeCurrentOption()
        {
            // Same cost rule as IsPurchasable; option 1 raises Option1Level, any other value
            // raises Option2Level.
            int curCost = selectedTier.GetLevel(selectedOption) + 1;
            globalUpgradeProgressData.StarsSpent += curCost;
            if (selectedOption == 1)
            {
                selectedTier.Option1Level++;
            }
            else
            {
                selectedTier.Option2Level++;
            }
            // Progress is saved first, then buffs and tower parameters are refreshed to take in
            // the new level.
            globalUpgradeProgress.SaveData();
            GlobalBuff.Instance.RefreshBuff();
            TowerParameter.Instance.RefreshParameter();
            UISoundManager.Instance.PlayClick();
        }

        public void ResetUpgrade()
        {
            // Diamonds are deducted first; the reset button's enabled state in RefreshUi is what
            // requires enough diamonds.
            Config.Instance.NumberDiamond -= resetCost;
            globalUpgradeProgress.ResetData();
            globalUpgradeProgress.SaveData();
            // Re-read the progress references and rebind every option controller to the reset
            // data, then clear the selection so the next RefreshUi shows the not-selected panel.
            GetProgress();
            InitializeTierOptionControllers();
            selectedTier = null;
            GlobalBuff.Instance.RefreshBuff();
            TowerParameter.Instance.RefreshParameter();
            UISoundManager.Instance.PlayClick();
        }

        // gets and assigns the players upgrade progress
        private void GetProgress()
        {
            // The progress Data object supplies both the tier list and the stars-spent counter.
            globalUpgradeProgress = UserDataScriptableObject.Instance.GlobalUpgradeProgress;
            tiersProgress = globalUpgradeProgress.Data.Tiers;
            globalUpgradeProgressData = UserDataScriptableObject.Instance.GlobalUpgradeProgress.Data;
        }

        // assigns skill info to toggles
        private void InitializeTierOptionControllers()
        {
			int tierCount = tierControllers.Count;
            for (int i = 0; i < tierCount; i++)
            {
                TierController tControl = tierControllers[i];
                // tiersProgress needs at least as many entries as tierControllers, or the indexing
                // throws.
                tControl.Option1.Initialize(this, i, tiersProgress[i], 1);
                tControl.Option2.Initialize(this, i, tiersProgress[i], 2);
            }
        }

        /// <summary>
        /// Determines if players has enough stars to unlock next level
        /// </summary>
        /// <returns><c>true</c>, if purchasable was ised, <c>false</c> otherwise.</returns>
        /// <param name="tierUpgradeStatus">Tier upgrade status.</param>
        /// <param name="option">Option.</param>
        public bool IsPurchasable(TierUpgradeStatus tierUpgradeStatus, int option)
        {
            // Example: an option at level 1 costs 2, so it is purchasable with 2 or more remaining
            // stars.
            int cost = tierUpgradeStatus.GetLevel(option) + 1;
            if (cost <= starsRemained)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if this Tier is upgradable or if it at Max level
        /// </summary>
        /// <returns><c>true</c>, if tier upgradable was ised, <c>false</c> otherwise.</returns>
        /// <param name="tierId">Tier identifier.</param>
        /// <param name="option">Option.</param>
        public bool IsTierUpgradable(int tierId, int option)
        {
            // A tier is upgradable only if it is not maxed and the tier before it is maxed, with
            // tier 0 having no predecessor; the option's own IsUpgradable decides last. Example:
            // tier 2 stays locked until tier 1 is maxed.
            TierUpgradeStatus currentTier = tiersProgress[tierId];
            TierUpgradeStatus previousTier = tierId > 0 ? tiersProgress[tierId - 1] : null;
            if (!currentTier.IsMaxed)
            {
                if (previousTier == null || previousTier.IsMaxed)
                {
                    return currentTier.IsUpgradable(option);
                }
            }
            return false;
        }

        /// <summary>
        /// Editor context-menu helper that only disables the upgrade button.
        /// </summary>
        [ContextMenu("Test")]
        public void Test()
        {
            upgradeButton.isEnabled = false;
        }

    }
}
