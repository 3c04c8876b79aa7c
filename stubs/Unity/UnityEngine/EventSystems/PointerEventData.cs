// Stand-in for the Unity engine: a press or release on the screen. The game reads nothing from it.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}
}
