// Stand-in for UnityEngine.WWW (Unity engine): fetches its address for real with HttpClient, without blocking the frames.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		Task fetch;

		public string text { get; private set; }

		public string error { get; private set; }

		internal bool isDone { get { return fetch.IsCompleted; } }

		public WWW (string url)
		{
			fetch = Task.Run (async () => {
				try {
					using (var client = new HttpClient ())
					using (HttpResponseMessage response = await client.GetAsync (url)) {
						text = await response.Content.ReadAsStringAsync ();
						error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				} catch (System.Exception e) {
					error = e.Message;
				}
			});
		}
	}
}
