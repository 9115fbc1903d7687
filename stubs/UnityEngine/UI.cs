// Stand-in for Unity's UI package (not Unity): the components the scripts read and write, no drawing.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => GetComponent<RectTransform>();
	}
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite sprite; public float fillAmount = 1f; }
	public class Selectable : Behaviour
	{
		public bool interactable = true;
		/// <summary>
		/// Here it is the Image on the same object. Unity returns the target graphic as an Image
		/// instead.
		/// </summary>
		public Image image => GetComponent<Image>();
	}
	public class Button : Selectable { }
	public class Scrollbar : Selectable { public float value; }
	public class InputField : Selectable { public string text = ""; }
	public class Shadow : Behaviour { }
}
