// Stands in for Unity 4's WWW: real asynchronous HTTP (one shared HttpClient), response headers upper-cased.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });

		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public string error { get; private set; }
		public string text { get; private set; }
		public Dictionary<string, string> responseHeaders { get; private set; }
		/// <summary>
		/// This stub always returns a new 1x1 texture and ignores the downloaded bytes, unlike
		/// Unity's WWW, whose texture is decoded from the downloaded image.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(1, 1); } }

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			text = string.Empty;
			responseHeaders = new Dictionary<string, string>();
			Task.Run(() => Send(postData, headers));
		}

		async Task Send(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using (HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
				{
					if (postData != null)
						request.Content = new ByteArrayContent(postData);
					if (headers != null)
					{
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (!string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
								request.Headers.TryAddWithoutValidation(h.Key, h.Value);
							else if (request.Content != null)
								request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(h.Value);
						}
					}
					using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token))
					{
						Dictionary<string, string> received = new Dictionary<string, string>();
						received["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
						foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
							received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers)
							received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						responseHeaders = received;
						text = await response.Content.ReadAsStringAsync(cancel.Token);
						if ((int)response.StatusCode >= 400)
							error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			done = true;
		}

		public void Dispose()
		{
			cancel.Cancel();
		}
	}
}
