using MyCustom;

namespace Gameplay
{
	public class TowerController : CustomMonoBehaviour
	{
		public TowerModel TowerModel {
			get { return GetComponent<TowerModel> (); }
		}

		public virtual void Initialize ()
		{
		}

		public virtual void OnAppear ()
		{
		}

		public virtual void OnReturnPool ()
		{
		}
	}
}
