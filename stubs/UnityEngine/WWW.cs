// Stand-in for the Unity 4 engine (UnityEngine) WWW and WWWForm: real HTTP through the SDK's HttpClient.
// The request starts at once on a worker thread; isDone turns true when it has finished. A host listed in
// StandIn.HostRedirects is replaced by its "host:port" before the request is made.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<(byte[] bytes, string error)> request;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, form.Content()) { }
		WWW(string url, HttpContent content)
		{
			this.url = url;
			string target = Redirect(url);
			request = Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage r = content == null ? await client.GetAsync(target) : await client.PostAsync(target, content))
					{
						byte[] b = await r.Content.ReadAsByteArrayAsync();
						return (b, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
					}
				}
				catch (Exception e)
				{
					return (new byte[0], e.Message);
				}
			});
		}

		static string Redirect(string url)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out Uri u) || !StandIn.HostRedirects.TryGetValue(u.Host, out string to)) return url;
			return u.Scheme + "://" + to + u.PathAndQuery;
		}

		public string url { get; }
		public bool isDone { get { return request.IsCompleted; } }
		// these wait for the request if it is still running
		public byte[] bytes { get { return request.Result.bytes; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string error { get { return request.Result.error; } }

		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly List<(string name, string value, byte[] data, string fileName, string mimeType)> fields =
			new List<(string, string, byte[], string, string)>();
		bool binary;

		public void AddField(string fieldName, string value) { fields.Add((fieldName, value, null, null, null)); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
		{
			fields.Add((fieldName, null, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
			binary = true;
		}

		// url-encoded fields, or multipart once binary data is in the form (as Unity)
		internal HttpContent Content()
		{
			if (!binary)
			{
				List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
				foreach (var f in fields) pairs.Add(new KeyValuePair<string, string>(f.name, f.value));
				return new FormUrlEncodedContent(pairs);
			}
			MultipartFormDataContent m = new MultipartFormDataContent();
			foreach (var f in fields)
			{
				if (f.data == null) { m.Add(new StringContent(f.value), f.name); continue; }
				ByteArrayContent b = new ByteArrayContent(f.data);
				b.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mimeType);
				m.Add(b, f.name, f.fileName);
			}
			return m;
		}
	}
}
