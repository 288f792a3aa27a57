/*
 * A world-space start-wave button that passes clicks to its InMapStartWaveButtonsManager, along
 * with where the bonus money should appear. It raises events when shown or hidden, and when its
 * renderer enters or leaves a camera view. Initialize must be called before StartWave.
 */
using UnityEngine;

namespace Gameplay
{
	public class InMapStartWaveButton : MonoBehaviour
	{
		[SerializeField]
		private SpriteRenderer icon;
		[SerializeField]
		private TextMesh textCountDownTime;
		[SerializeField]
		private Transform bonusMoneyStartPosition;
		[SerializeField]
		private new Renderer renderer;
		[SerializeField]
		private GateIndicator.PositionLine positionLine;

		InMapStartWaveButtonsManager inMapStartWaveButtonsManager;

		public event System.Action OnHide;
		public event System.Action<bool> OnShow;
		public event System.Action OnVisible;
		public event System.Action OnInvisible;

		public GateIndicator.PositionLine PositionLine {
			get {
				return positionLine;
			}
		}

		public void Initialize (InMapStartWaveButtonsManager inMapStartWaveButtonsManager)
		{
			this.inMapStartWaveButtonsManager = inMapStartWaveButtonsManager;
		}

		public void Show ()
		{
			gameObject.SetActive (true);
			if (OnShow != null) {
				// Reports whether the renderer was visible at the moment of showing.
				OnShow (renderer.isVisible);
			}
		}

		public void Hide ()
		{
			gameObject.SetActive (false);
			if (OnHide != null) {
				OnHide ();
			}
		}

		public void UpdateCountDownTime (string timeString)
		{
			textCountDownTime.text = timeString;
		}

		public void StartWave ()
		{
			// Clicks while paused are ignored.
			if (!GameData.Instance.IsPause) {
				inMapStartWaveButtonsManager.OnClickStartWave (bonusMoneyStartPosition.position);
			}
		}

		public void SetIcon (Sprite iconSprite)
		{
			icon.sprite = iconSprite;
		}

		/// <summary>
		/// Unity calls this and OnBecameVisible when the renderer leaves or enters any camera's
		/// view.
		/// </summary>
		public void OnBecameInvisible ()
		{
			if (OnInvisible != null) {
				OnInvisible ();
			}
		}

		public void OnBecameVisible ()
		{
			if (OnVisible != null) {
				OnVisible ();
			}
		}
	}
}
