/*
 * Tower picker panel: choosing a tower hides the panel and asks SpawnTower.Current for a tower
 * with that id.
 */
using UnityEngine;

namespace Gameplay
{
	public class GroupChooseController : MonoBehaviour
	{
		public void ChooseTower (int id)
		{
			gameObject.SetActive (false);
			SpawnTower.Current.GetTower (id);
		}

		public void Show ()
		{
			gameObject.SetActive (true);
		}
	}
}
