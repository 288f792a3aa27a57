using MyCustom;

namespace Gameplay
{
	public class TowerController : CustomMonoBehaviour
	{
		public TowerModel TowerModel {
			get { return GetComponent<TowerModel> (); }
		}

		// A tower handed out for purchase keeps its model off until it is placed.
		public virtual void Initialize ()
		{
			TowerModel.enabled = false;
		}

		public virtual void OnAppear ()
		{
			gameObject.SetActive (true);
		}

		public virtual void OnReturnPool ()
		{
			gameObject.SetActive (false);
		}
	}
}
