// Stand-in for the Unity engine: a web request, a real HTTP GET through HttpClient, which honours
// the http_proxy setting. It is sent when SendWebRequest is called and done when that returns.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		readonly string url;

		/// <summary>
		/// Seconds before the request gives up; 0 waits as long as HttpClient does.
		/// </summary>
		public int timeout;

		public bool isNetworkError { get; private set; }
		public bool isHttpError { get; private set; }
		public string error { get; private set; }
		public DownloadHandler downloadHandler { get; } = new DownloadHandler();

		UnityWebRequest(string url)
		{
			this.url = url;
		}

		public static UnityWebRequest Get(string url)
		{
			return new UnityWebRequest(url);
		}

		public AsyncOperation SendWebRequest()
		{
			using (var client = new HttpClient())
			{
				if (timeout > 0)
				{
					client.Timeout = TimeSpan.FromSeconds(timeout);
				}

				try
				{
					using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
					{
						downloadHandler.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
						isHttpError = !response.IsSuccessStatusCode;
						error = isHttpError ? "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase : null;
					}
				}
				catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
				{
					isNetworkError = true;
					error = e.Message;
				}
			}

			return new AsyncOperation { isDone = true };
		}

		/// <summary>
		/// Releases the answer's body, all the request still holds: the HttpClient and its response
		/// go when SendWebRequest returns.
		/// </summary>
		public void Dispose()
		{
			downloadHandler.text = null;
		}
	}
}
