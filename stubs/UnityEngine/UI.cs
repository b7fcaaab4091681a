// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image and Scrollbar hold their values;
// nothing is drawn. UI objects are made with new GameObject(name, typeof(RectTransform)).
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Scrollbar : MonoBehaviour { }
}
