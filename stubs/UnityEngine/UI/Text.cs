// Stand-in for the Unity engine, which cannot be had here: the UI's text.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color;
	}
}
