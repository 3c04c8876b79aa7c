// Stand-in for the Unity engine: the body of a web request's answer.
namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public string text { get; internal set; }
	}
}
