// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, doing real HTTP through HttpClient
// (which honours the http_proxy setting). A coroutine's `yield return www` waits for the answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW
	{
		readonly Task<(string text, string error)> request;
		public string url { get; private set; }

		public WWW(string url) : this(url, new HttpRequestMessage(HttpMethod.Get, url)) { }
		public WWW(string url, WWWForm form)
			: this(url, new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) }) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, Raw(url, postData, headers)) { }

		WWW(string url, HttpRequestMessage message)
		{
			this.url = url;
			request = Send(message);
		}

		static HttpRequestMessage Raw(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage m = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
			foreach (KeyValuePair<string, string> h in headers ?? new Dictionary<string, string>())
			{
				if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) m.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(h.Value);
				else if (!h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) m.Headers.TryAddWithoutValidation(h.Key, h.Value);
			}
			return m;
		}

		static async Task<(string, string)> Send(HttpRequestMessage message)
		{
			try
			{
				// Requests here time out after 10 seconds and come back with the exception message
				// as error. Unity's WWW sets no such timeout.
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				using (HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false))
				{
					string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
				}
			}
			catch (Exception e) { return ("", e.Message); }
		}

		/// <summary>Waits (a bounded time) for the answer, so that frames see it in a repeatable order.</summary>
		internal void Settle() { try { request.Wait(TimeSpan.FromSeconds(15)); } catch (AggregateException) { } }

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return isDone ? request.Result.text : ""; } }
		public string error { get { return isDone ? request.Result.error : null; } }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
