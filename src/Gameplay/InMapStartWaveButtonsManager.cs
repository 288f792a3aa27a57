/*
 * Runs every InMapStartWaveButton under this object as one countdown to the next wave. Show starts
 * the countdown and reveals the buttons. Update counts down, writes the whole seconds left to each
 * button, and starts the wave itself when time runs out. A click through any button starts the
 * wave early, pays a bonus scaled by the seconds left and raises OnEarlyCall. Reload shows the
 * buttons with a placeholder instead of a countdown.
 */
using System.Collections.Generic;
using Middle;
using Parameter;
using UnityEngine;

namespace Gameplay
{
    public class InMapStartWaveButtonsManager : MonoBehaviour
    {
        [SerializeField]
        private GameObject tutorialObject;
        [SerializeField]
        private string undeterminedTimeText = "---";
        [SerializeField]
        private TextMesh textBonusMoney;
        [SerializeField]
        private GameObject bonusMoneyObject;

        List<InMapStartWaveButton> buttons = new List<InMapStartWaveButton>();
        
        bool buttonsLocked;

        float delayTime;
        float countTime;
        bool isCounting;
        int freeTime;
        int bonusMoney;

        /// <summary>
        /// Receives the seconds elapsed since the countdown began and the full countdown length.
        /// </summary>
        public delegate void EarlyCallHandler(float secondFromAppear, float totalSecond);

        public event EarlyCallHandler OnEarlyCall;

        public IEnumerable<InMapStartWaveButton> Buttons {
            get {
                return buttons;
            }
        }

        void Start()
        {
            GetButtonsList();
            InitializeButtons();
            TryHideTutorial();

            // On the Easy first map the buttons stay locked until the first tower is built.
            if (GameData.Instance.BattleLevel == BattleLevel.Easy && GameData.Instance.MapID == 0)
            {
                buttonsLocked = true;
                GameData.Instance.OnTowerAdded += Instance_OnTowerAdded;
            }
        }

        void Update()
        {
            if (isCounting)
            {
                countTime -= Time.deltaTime;
                // A timeout starts the wave with no bonus, since OnClickStartWave is not called.
                if (countTime < 0)
                {
                    countTime = 0;
                    isCounting = false;
                    SingletonMonoBehaviour<GameplayManager>.Instance.StartWave();
                    LineManager.Current.StopShadowRoad();
                    Hide();
                }
                // Runs after the timeout check, so the last display shows 1 for a count clamped to
                // 0.
                UpdateFill(countTime);
            }
        }

        public void OnClickStartWave(Vector3 bonusMoneyStartPosition)
        {
            if (buttonsLocked)
            {
                return;
            }

            // Both values are read before Hide, which clears isCounting and countTime. For
            // example, a delay of 20 with 12.5 left gives 7.5 seconds elapsed.
            bool isWaveCountingBeforeStart = isCounting;
            float secondFromAppearOfButton = delayTime - countTime;

            SingletonMonoBehaviour<GameplayManager>.Instance.StartWave();
            SingletonMonoBehaviour<WeaponChooseController>.Instance.CancelSelect();
            LineManager.Current.StopShadowRoad();
            Hide();
            TryHideTutorial();
            SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick();
            GameData.Instance.isGameStarted = true;

            // freeTime was last set by UpdateFill, and Hide leaves it alone, so the bonus uses the
            // seconds shown on the buttons. It is above 1 only when at least one full second
            // remained. Reload sets it to 0, so a click with no countdown pays nothing.
            if (freeTime > 1)
            {
                BonusMoney(bonusMoneyStartPosition);
            }

            GameData.Instance.isTouchButton = true;
            
            Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
            Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_NEXT_WAVE;
            Singleton<PlatformEvent>.Instance.analyticLabelName = string.Empty;
            Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();

            // Raised only for a click during a running countdown, after some time had passed.
            if (isWaveCountingBeforeStart && OnEarlyCall != null && secondFromAppearOfButton > 0)
            {
                OnEarlyCall(secondFromAppearOfButton, delayTime);
            }
        }

        public void OnMouseDown()
        {
            GameData.Instance.isTouchButton = true;
            SingletonMonoBehaviour<WeaponChooseController>.Instance.CancelSelect();
        }

        private void UpdateFill(float amount)
        {
            // Whole seconds plus one: 3.4 and 3.0 both show 4, and 0 shows 1.
            freeTime = (int)amount + 1;
            var fixedString = IntToFixedString.ToFixedString(freeTime);
            UpdateButtonsCountDownTime(fixedString);
        }

        public void Show(bool haveFlyEnemy, float delayTime)
        {
            LineManager.Current.StartShadowRoad(haveFlyEnemy);

            this.delayTime = delayTime;
            // countTime counts down from delayTime; their difference is the elapsed time passed to
            // OnEarlyCall.
            countTime = delayTime;
            isCounting = true;

            ShowButtons();
        }

        public void Hide()
        {
            countTime = 0;
            isCounting = false;

            HideButtons();
        }

        public void Reload()
        {
            isCounting = false;
            freeTime = 0;
            
            ShowButtons();
            UpdateButtonsCountDownTime(undeterminedTimeText);
        }

        private void BonusMoney(Vector3 bonusMoneyStartPosition)
        {
            // The base is EarlyCallMoney per displayed second; a percentage buff is then added and
            // truncated. For example, 10 per second for 5 seconds with a buff of 20 gives 50 + 10
            // = 60.
            bonusMoney = Config.Instance.EarlyCallMoney * freeTime;
            bonusMoney += (int)((bonusMoney * GlobalBuff.Instance.GetValue(GlobalUpgradeItem.EarlyCall)) / 100f);
            textBonusMoney.text = string.Format("+{0}", bonusMoney);
            bonusMoneyObject.SetActive(true);
            // The bonus label appears at the clicked button's marker; nothing here hides it again.
            bonusMoneyObject.transform.position = bonusMoneyStartPosition;
            AddMoney();
        }

        private void AddMoney()
        {
            SingletonMonoBehaviour<CanvasController>.Instance.money.AddMoney(bonusMoney);
        }

        void GetButtonsList()
        {
            // Gathered once in Start; the default call skips children that are inactive at that
            // moment.
            buttons = new List<InMapStartWaveButton>(GetComponentsInChildren<InMapStartWaveButton>());
        }

        void InitializeButtons()
        {
            var iconSprite = SingletonMonoBehaviour<CanvasController>.Instance.GetCurrentLevelDifficultyIcon();
            foreach (var button in buttons)
            {
                button.Initialize(this);
                button.SetIcon(iconSprite);
                button.UpdateCountDownTime(undeterminedTimeText);
            }
        }

        void ShowButtons()
        {
            foreach (var button in buttons)
            {
                button.Show();
            }  
        }

        void HideButtons()
        {
            foreach (var button in buttons)
            {
                button.Hide();
            }
        }

        void UpdateButtonsCountDownTime(string timeString)
        {
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].UpdateCountDownTime(timeString);
            }
        }

        void TryHideTutorial()
        {
            if (tutorialObject != null)
            {
                tutorialObject.SetActive(false);
            }
        }

        void TryShowTutorial()
        {
            if (tutorialObject != null)
            {
                tutorialObject.SetActive(true);
            }
        }

        void Instance_OnTowerAdded(TowerModel obj)
        {
            // Unsubscribes first so the unlock runs only once.
            GameData.Instance.OnTowerAdded -= Instance_OnTowerAdded;
            buttonsLocked = false;
            TryShowTutorial();
        }
    }
}
