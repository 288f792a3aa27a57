// Stand-in for the Unity engine: UnityEngine.UI Graphic, Image, Text and Button.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : MonoBehaviour { }
}
