/*
 * Plays the click, buy or close AudioSource assigned in the inspector, but only while
 * Config.Instance.Sound is on; otherwise each call does nothing.
 */
using UnityEngine;

public class UISoundManager : SingletonMonoBehaviour<UISoundManager>
{
	[SerializeField] private AudioSource click;
	[SerializeField] private AudioSource buy;
	[SerializeField] private AudioSource close;

	public void PlayClick()
	{
		Play(click);
	}

	public void PlayBuy()
	{
		Play(buy);
	}

	public void PlayClose()
	{
		Play(close);
	}

	private void Play(AudioSource source)
	{
		if (Middle.Config.Instance.Sound)
			source.Play();
	}
}
