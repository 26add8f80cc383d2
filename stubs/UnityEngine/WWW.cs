// Stand-in for the game engine: WWW and WWWForm. file:// addresses and plain local paths are read from disk;
// http addresses on this machine (localhost, loopback) are fetched; any other host fails as when the device is
// offline (error set, no data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly string m_Url;
		readonly string m_LocalPath;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		AssetBundle m_Bundle;
		Texture2D m_Texture;
		Task m_Request;
		static readonly HttpClient sHttp = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, WWWForm form) : this(url, form != null ? form.data : null, form != null ? form.headers : null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url ?? string.Empty;
			m_LocalPath = LocalPath(m_Url);
			if (m_LocalPath == null)
			{
				if (IsLoopback(m_Url)) m_Request = Fetch(m_Url, postData, headers);
				else m_Error = "Cannot resolve destination host";
				return;
			}
			if (File.Exists(m_LocalPath)) m_Bytes = File.ReadAllBytes(m_LocalPath);
			else if (!Directory.Exists(m_LocalPath)) m_Error = "Couldn't open file " + m_LocalPath;
		}

		static bool IsLoopback(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return false;
			IPAddress ip;
			return uri.IsLoopback || (IPAddress.TryParse(uri.Host, out ip) && IPAddress.IsLoopback(ip));
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					string type;
					if (headers != null && headers.TryGetValue("Content-Type", out type)) req.Content.Headers.TryAddWithoutValidation("Content-Type", type);
					else req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				HttpResponseMessage resp = await sHttp.SendAsync(req).ConfigureAwait(false);
				m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			}
			catch (Exception e)
			{
				m_Error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
			}
		}

		// The file behind a file:// address or a plain path; null for a network address.
		static string LocalPath(string url)
		{
			string u = url.Trim();
			if (u.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) u = u.Substring(4);
			if (u.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				u = u.Substring(5);
				while (u.StartsWith("//")) u = u.Substring(1);
				if (u.Length >= 3 && u[0] == '/' && u[2] == ':') u = u.Substring(1);
				return Uri.UnescapeDataString(u);
			}
			if (u.Contains("://")) return null;
			return u;
		}

		/// <summary>
		/// version and crc are ignored and nothing is cached, so each call opens the address anew;
		/// Unity keeps a cached copy for each version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

		public override bool keepWaiting { get { return !isDone; } }

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_Request == null || m_Request.IsCompleted; } }
		/// <summary>
		/// Progress jumps from 0 to 1 when the fetch ends, and upload progress is always 1, whereas
		/// Unity reports the fractions in between.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public float uploadProgress { get { return 1f; } }
		public int bytesDownloaded { get { return m_Bytes.Length; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes; } }
		/// <summary>
		/// This is always a new, empty dictionary, even after a loopback fetch; Unity fills it from
		/// the response.
		/// </summary>
		public Dictionary<string, string> responseHeaders { get { return new Dictionary<string, string>(); } }
		public ThreadPriority threadPriority { get; set; }

		public string text
		{
			get
			{
				byte[] b = m_Bytes;
				if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
				return Encoding.UTF8.GetString(b);
			}
		}

		public Texture2D texture
		{
			get
			{
				// The texture is built once and reused here, while Unity makes a new Texture2D on
				// each read of this property.
				if (m_Texture == null)
				{
					m_Texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(m_LocalPath ?? string.Empty) };
					m_Texture.LoadImage(m_Bytes);
				}
				return m_Texture;
			}
		}

		public Texture2D textureNonReadable { get { return texture; } }

		public void LoadImageIntoTexture(Texture2D tex) { if (tex != null) tex.LoadImage(m_Bytes); }

		/// <summary>The bundle at the address (a folder, or a file as its main asset); a missing local file gives a
		/// blank bundle whose main asset is a placeholder; a network address gives none.</summary>
		public AssetBundle assetBundle
		{
			get
			{
				if (m_LocalPath == null) return null;
				if (m_Bundle == null) m_Bundle = AssetBundle.Open(m_LocalPath);
				return m_Bundle;
			}
		}

		public AudioClip audioClip { get { return m_LocalPath != null ? new AudioClip { name = Path.GetFileNameWithoutExtension(m_LocalPath) } : null; } }
		public AudioClip GetAudioClip(bool threeD) { return audioClip; }

		/// <summary>
		/// This does nothing, so a loopback fetch that is still running carries on; Unity's Dispose
		/// aborts a running download.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }

		public static string EscapeURL(string s, Encoding e)
		{
			if (s == null) return null;
			if (s.Length == 0) return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (byte b in e.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(((int)b).ToString("x2"));
			}
			return sb.ToString();
		}

		public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
		public static string UnEscapeURL(string s, Encoding e) { return UnEscapeURL(s); }
	}

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	/// <summary>Form fields sent by WWW, url-encoded (or multipart once binary data is added).</summary>
	public class WWWForm
	{
		readonly List<KeyValuePair<string, byte[]>> m_Fields = new List<KeyValuePair<string, byte[]>>();
		readonly List<string> m_FileNames = new List<string>();
		bool m_Multipart;

		public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
		public void AddField(string fieldName, string value, Encoding e) { m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, e.GetBytes(value ?? string.Empty))); m_FileNames.Add(null); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_Multipart = true;
			m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents ?? new byte[0]));
			m_FileNames.Add(fileName ?? "file.dat");
		}

		const string kBoundary = "----EngineFormBoundary";

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_Multipart ? "multipart/form-data; boundary=\"" + kBoundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				if (!m_Multipart)
				{
					for (int i = 0; i < m_Fields.Count; i++)
					{
						if (i > 0) ms.WriteByte((byte)'&');
						byte[] k = Encoding.UTF8.GetBytes(WWW.EscapeURL(m_Fields[i].Key) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(m_Fields[i].Value)));
						ms.Write(k, 0, k.Length);
					}
					return ms.ToArray();
				}
				for (int i = 0; i < m_Fields.Count; i++)
				{
					string head = "--" + kBoundary + "\r\nContent-Disposition: form-data; name=\"" + m_Fields[i].Key + "\"" +
						(m_FileNames[i] != null ? "; filename=\"" + m_FileNames[i] + "\"\r\nContent-Type: application/octet-stream" : string.Empty) + "\r\n\r\n";
					byte[] hb = Encoding.UTF8.GetBytes(head);
					ms.Write(hb, 0, hb.Length);
					ms.Write(m_Fields[i].Value, 0, m_Fields[i].Value.Length);
					ms.Write(new byte[] { 13, 10 }, 0, 2);
				}
				byte[] end = Encoding.UTF8.GetBytes("--" + kBoundary + "--\r\n");
				ms.Write(end, 0, end.Length);
				return ms.ToArray();
			}
		}
	}
}
