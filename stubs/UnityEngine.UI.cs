// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): the components keep what the
// scripts set on them; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>Only so that the namespace exists; the scripts use nothing of it.</summary>
	public class EventSystem : MonoBehaviour { }
}
