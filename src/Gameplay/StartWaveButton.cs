/*
 * A screen-space start-wave button with a countdown. Show slides it in and counts down from the
 * given delay, showing the whole seconds left; the wave starts on timeout or on click. A click
 * pays an early-call bonus scaled by the seconds left and plays a rising, fading money label. Hide
 * slides it out and disables the Button, while Reload snaps it back with a placeholder. Start must
 * run before Reload, which uses the cached Image and start position.
 */
using DG.Tweening;
using MyCustom;
using UnityEngine;
using UnityEngine.UI;
using Middle;
using Parameter;

namespace Gameplay
{
	public class StartWaveButton : CustomMonoBehaviour
	{

		public Text timeTxt;
		public GameObject icon;
		[SerializeField]
		private Text freeTimeText;

		private float delayTime;
		private float countTime;
		private bool isCounting;

		private Image image;

		private Vector3 startLocalPos;
		private Vector3 freeTimeStartPos;

		private int freeTime;
		private int bonusMoney;

		void Start ()
		{
			image = GetComponent<Image> ();
			startLocalPos = this.transform.localPosition;
			BattleLevel level = GameData.Instance.BattleLevel;
			// The icon comes from missionLevelIcon, indexed by the battle level's numeric value.
			icon.GetComponent<Image> ().sprite = SingletonMonoBehaviour<CanvasController>.Instance.missionLevelIcon [(int)level];
			freeTimeStartPos = freeTimeText.transform.localPosition;
		}

		// Update is called once per frame
		void Update ()
		{
			if (isCounting) {
				countTime -= Time.deltaTime;
				// A timeout starts the wave with no bonus.
				if (countTime < 0) {
					countTime = 0;
					isCounting = false;
					SingletonMonoBehaviour<GameplayManager>.Instance.StartWave ();
					LineManager.Current.StopShadowRoad ();
					Hide ();
				}
				UpdateFill (countTime);
			}
		}

		public void OnClickStartWave ()
		{
			SingletonMonoBehaviour<GameplayManager>.Instance.StartWave ();
			SingletonMonoBehaviour<WeaponChooseController>.Instance.CancelSelect ();
			LineManager.Current.StopShadowRoad ();
			Hide ();
			SingletonMonoBehaviour<TutorialManager>.Instance.HideAll ();
			SingletonMonoBehaviour<UISoundManager>.Instance.PlayClick ();
			GameData.Instance.isGameStarted = true;
            // freeTime keeps the seconds last displayed, because Hide doesn't reset it. A value
            // above 1 means at least a full second remained, and Reload sets it to 0.
            if (freeTime > 1)
            {
                BonusMoney();
            }
            GameData.Instance.isTouchButton = true;
            Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_GAMEPLAY;
			Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_NEXT_WAVE;
			Singleton<PlatformEvent>.Instance.analyticLabelName = string.Empty;
			Singleton<PlatformEvent>.Instance.analyticEvent.Invoke ();
		}

		public void OnMouseDown ()
		{
			GameData.Instance.isTouchButton = true;
			SingletonMonoBehaviour<WeaponChooseController>.Instance.CancelSelect ();
		}

		private void UpdateFill (float amount)
		{
			// 3.4 and 3.0 both display 4; a count of 0 displays 1.
			freeTime = (int)amount + 1;
			timeTxt.text = string.Empty + freeTime;
		}

		public void Show (bool haveFlyEnemy, float delayTime)
		{
			LineManager.Current.StartShadowRoad (haveFlyEnemy);
			MoveIn ();
			this.delayTime = delayTime;
			countTime = delayTime;
			isCounting = true;
			GetComponent<Button> ().enabled = true;
		}

		public void Hide ()
		{
			MoveOut ();
			countTime = 0;
			isCounting = false;
			GetComponent<Button> ().enabled = false;
		}

		public void Reload ()
		{
			isCounting = false;
			ResetPosition ();
			timeTxt.text = "---";
			GetComponent<Button> ().enabled = true;
			icon.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			image.fillAmount = 1;
			freeTime = 0;
		}

		private void MoveOut ()
		{
			// Slides to local x -150 over half a second; y is left unchanged.
			transform.DOLocalMoveX (-150f, 0.5f);
		}

		private void MoveIn ()
		{
			transform.DOLocalMove (startLocalPos, 0.5f);
		}

		private void ResetPosition ()
		{
			// Kills running slide tweens before snapping back, so none of them moves the button
			// away again.
			transform.DOKill ();
			transform.localPosition = startLocalPos;
		}

		private void BonusMoney ()
		{
			// For example, 10 per second for 5 seconds with a buff of 20 gives 50 + 10 = 60.
			bonusMoney = Config.Instance.EarlyCallMoney * freeTime;
			bonusMoney += (int)((bonusMoney * GlobalBuff.Instance.GetValue (GlobalUpgradeItem.EarlyCall)) / 100f);
			freeTimeText.text = "+$" + bonusMoney;
			freeTimeText.gameObject.SetActive (true);
			Sequence sequence = DOTween.Sequence ();
			// Money is added at the start. The scale-up, the 2-second rise and the 1-second fade
			// after a 1-second delay all run in parallel, so the sequence completes after about 2
			// seconds.
			sequence.AppendCallback (AddMoney);
			sequence.Join (freeTimeText.transform.DOScale (freeTimeText.transform.localScale * 1.5f, 0.3f));
			sequence.Join (freeTimeText.transform.DOLocalMoveY (200f, 2f));
			sequence.Join (freeTimeText.DOFade (0, 1).SetDelay (1));
			sequence.OnComplete (OnBonusMoneyComplete);
		}

		private void OnBonusMoneyComplete ()
		{
			freeTimeText.DOKill ();
			freeTimeText.gameObject.SetActive (false);
			freeTimeText.transform.localScale = Vector3.one;
			// Position, scale and alpha are restored for the next bonus.
			freeTimeText.transform.localPosition = freeTimeStartPos;
			freeTimeText.color = new Color (freeTimeText.color.r, freeTimeText.color.g, freeTimeText.color.b, 1);
		}

		private void AddMoney ()
		{
			SingletonMonoBehaviour<CanvasController>.Instance.money.AddMoney (bonusMoney);
		}
	}
}
