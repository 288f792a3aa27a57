/*
 * Holds the player's money and writes it into the Text as a dollar sign plus the amount; Start
 * calls AddMoney(0) only to draw it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
	public class MoneyController : MonoBehaviour
	{
		[SerializeField]
		private int money;

		public int Money {
			get { return money; }
		}

		void Start ()
		{
			AddMoney (0);
		}

		public void AddMoney (int value)
		{
			money += value;
			GetComponent<Text> ().text = "$" + money;
		}
	}
}
