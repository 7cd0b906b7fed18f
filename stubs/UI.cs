// Stand-in for Unity's UI components (namespace UnityEngine.UI): the values the scripts set, drawn
// nowhere.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
