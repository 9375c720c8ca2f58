// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient (GET, or a form POST), done in the
// background while the frame loop goes on; AssetBundle and Caching for the bundles WWW fetches: a bundle
// loaded with LoadFromCacheOrDownload is kept, by its URL and version, in a folder under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	public class WWW : IDisposable
	{
		/// <summary>
		/// Requests time out after ten seconds here, while Unity's WWW sets no such limit.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<HttpResponseMessage> request;
		string body, failure, cacheFile;
		byte[] bytesRead;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				request = form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			}
			catch (Exception e) { failure = e.Message; }
		}

		public string url { get; private set; }
		public bool isDone { get { return failure != null || request == null || request.IsCompleted; } }

		void Finish()
		{
			if (body != null || failure != null) return;
			try
			{
				request.Wait();
				HttpResponseMessage response = request.Result;
				bytesRead = response.Content.ReadAsByteArrayAsync().Result;
				body = System.Text.Encoding.UTF8.GetString(bytesRead);
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				else if (cacheFile != null) { Directory.CreateDirectory(Path.GetDirectoryName(cacheFile)); File.WriteAllBytes(cacheFile, bytesRead); }
			}
			catch (AggregateException e) { failure = e.InnerException.Message; }
		}

		public string text { get { Finish(); return body ?? ""; } }
		public string error { get { Finish(); return failure; } }
		/// <summary>
		/// Wraps the body text as a TextAsset instead of reading real bundle data as Unity does.
		/// </summary>
		public AssetBundle assetBundle { get { return error == null ? new AssetBundle(new TextAsset(text) { name = url }) : null; } }

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string cached = Path.Combine(Application.persistentDataPath, "Caching", Uri.EscapeDataString(url) + "." + version);
			return File.Exists(cached) ? new WWW(url, File.ReadAllBytes(cached)) : new WWW(url) { cacheFile = cached };
		}
		WWW(string url, byte[] cached) { this.url = url; bytesRead = cached; body = System.Text.Encoding.UTF8.GetString(cached); }
		/// <summary>
		/// Empty here, while Unity's Dispose aborts the transfer and frees it.
		/// </summary>
		public void Dispose() { }
		public override string ToString() { return url; }
	}

	public class AssetBundle : Object
	{
		public AssetBundle(Object mainAsset) { this.mainAsset = mainAsset; }
		public Object mainAsset { get; private set; }
		public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) mainAsset = null; }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}
}
