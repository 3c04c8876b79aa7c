// Stand-in for the Unity engine: a UI image. There is no renderer: only its colour is kept.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
