/*
 * Shows a tier's combined upgrade level against a serialized maximum. Each option's level
 * contributes a triangular amount, read from the two TierOptionController children.
 */
using UnityEngine;
using Middle;
using TagInfo;

#pragma warning disable

namespace WorldMap
{
	public class TierController : MonoBehaviour {

		public TierOptionController Option1 {
			get {
				return option1;
			}
			private set {
				 option1 = value;
			}
		}
		public TierOptionController Option2 {
			get {
				return option2;
			}
			private set {
				option2 = value;
			}
		}
		/// <summary>
		/// Each option adds 1 + 2 + … + level. For option levels 2 and 3 this gives 3 + 6 = 9, and
		/// for level 0 the loop adds nothing.
		/// </summary>
		public int TotalLevel {
			get {
				var levelOp1 = 0;
				var levelOp2 = 0;
				for (int i=1; i <=Option1.level; i++)
				{
					levelOp1 += i;
				}
				for (int i=1; i <=Option2.level; i++)
				{
					levelOp2 += i;
				}
				return (levelOp1 + levelOp2);
			}
		}

		[SerializeField] private TierOptionController option1;
		[SerializeField] private TierOptionController option2;
		private int totalLevel = 0;
		[SerializeField] UILabel totalLevelLabel;
		[SerializeField] int maxLevel;

		public void SetLabelTotalLevel()
		{
			// Shown as "total/max", for example "9/12" when maxLevel is 12.
			totalLevelLabel.text = string.Format ("{0}/{1}", TotalLevel,maxLevel.ToString());
		}
	}
}
