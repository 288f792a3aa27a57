/*
 * Holds the audio sources for placing and exploding a mine.
 */
using UnityEngine;

namespace Gameplay
{
	public class MineSoundController : MonoBehaviour
	{
		public AudioSource sourceMineSet;
		public AudioSource sourceMineExplosion;
	}
}
