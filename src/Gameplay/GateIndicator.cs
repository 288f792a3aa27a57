/*
 * Declares only the PositionLine enum of four sides: Top, Bottom, Left and Right.
 */
using UnityEngine;

namespace Gameplay
{
	public class GateIndicator : MonoBehaviour
	{
		public enum PositionLine
		{
			Top,
			Bottom,
			Left,
			Right
		}
	}
}
