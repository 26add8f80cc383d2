// Stand-in for the game engine: assets and their loading. Resources.Load reads from a resources folder
// (EngineLoop.ResourcesPath); an asset bundle is a folder (or a single file) on disk. Text files come back as
// TextAsset; a ".prefab" file is a prefab written as text (see PrefabText); missing art comes back as a blank
// placeholder of the asked type; a missing text is null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className, false);
				if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
			}
			return null;
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			Messages.Find(type, "Awake", 0)?.Invoke(so, null);
			Messages.Find(type, "OnEnable", 0)?.Invoke(so, null);
			return so;
		}

		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	public class TextAsset : Object
	{
		internal byte[] m_Bytes = new byte[0];

		public TextAsset() { }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? string.Empty); }

		internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }

		public byte[] bytes { get { return m_Bytes; } }

		public string text
		{
			get
			{
				byte[] b = m_Bytes;
				if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
				return Encoding.UTF8.GetString(b);
			}
		}

		public override string ToString() { return text; }
	}

	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, ETC_RGB4 = 34 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

	public class Texture : Object
	{
		internal int m_Width = 2, m_Height = 2;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
		public float mipMapBias { get; set; }
		public Vector2 texelSize { get { return new Vector2(1f / width, 1f / height); } }
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		internal byte[] m_Data;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
			this.format = format;
			m_Pixels = new Color[Math.Max(0, width * height)];
		}

		public TextureFormat format { get; private set; }
		public int mipmapCount { get { return 1; } }

		public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.white)); return t; } }
		public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.black)); return t; } }

		static Color[] Fill(int n, Color c) { Color[] a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }

		public Color GetPixel(int x, int y)
		{
			if (m_Pixels.Length == 0) return Color.clear;
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		/// <summary>
		/// Samples the nearest pixel at the truncated coordinates; Unity filters between the
		/// neighbouring pixels.
		/// </summary>
		public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_Width), (int)(v * m_Height)); }

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
		}

		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		public void SetPixels(Color[] colors) { if (colors != null && colors.Length == m_Pixels.Length) m_Pixels = (Color[])colors.Clone(); }
		public Color32[] GetPixels32() { Color32[] r = new Color32[m_Pixels.Length]; for (int i = 0; i < r.Length; i++) r[i] = m_Pixels[i]; return r; }
		public void SetPixels32(Color32[] colors) { if (colors != null && colors.Length == m_Pixels.Length) for (int i = 0; i < colors.Length; i++) m_Pixels[i] = colors[i]; }
		/// <summary>
		/// Apply does nothing; Unity uploads the pixels to the graphics card.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color[width * height]; return true; }

		/// <summary>Keeps the image bytes and reads the size from a PNG header; draws nothing.</summary>
		public bool LoadImage(byte[] data)
		{
			m_Data = data;
			if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				// Pixels are not decoded: the texture only takes the size from the PNG header and
				// its pixels are left transparent black; Unity decodes the image.
				Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
				return true;
			}
			// Any other non-empty bytes answer true and leave the size as it was; Unity returns
			// false for data that is not a PNG or JPG.
			return data != null && data.Length > 0;
		}

		/// <summary>
		/// Both give back the bytes last given to LoadImage, or an empty array, not an encoding of
		/// the current pixels as in Unity.
		/// </summary>
		public byte[] EncodeToPNG() { return m_Data ?? new byte[0]; }
		public byte[] EncodeToJPG() { return m_Data ?? new byte[0]; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public bool isCreated { get; private set; }
		public static RenderTexture active { get; set; }
		public bool Create() { isCreated = true; return true; }
		public void Release() { isCreated = false; }
		public bool IsCreated() { return isCreated; }
		/// <summary>
		/// Each call makes a new texture and ReleaseTemporary does nothing; Unity reuses textures
		/// from a pool.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

		/// <summary>Every shader name is found: it is a named placeholder.</summary>
		public static Shader Find(string name)
		{
			if (name == null) return null;
			lock (sShaders)
			{
				Shader s;
				if (!sShaders.TryGetValue(name, out s) || s.m_Destroyed) sShaders[name] = s = new Shader { name = name };
				return s;
			}
		}

		public static int PropertyToID(string name) { return name == null ? 0 : name.GetHashCode(); }
		public bool isSupported { get { return true; } }
		public int maximumLOD { get; set; }
	}

	/// <summary>Keeps the colors, textures and numbers set on it; draws nothing.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			if (source == null) return;
			shader = source.shader;
			foreach (KeyValuePair<string, object> kv in source.m_Props) m_Props[kv.Key] = kv.Value;
			name = source.name;
			renderQueue = source.renderQueue;
		}
		/// <summary>
		/// The contents are ignored; the material has no shader.
		/// </summary>
		public Material(string contents) { }

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public string[] shaderKeywords { get; set; } = new string[0];

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		T Get<T>(string key, T def) { object v; return m_Props.TryGetValue(key, out v) && v is T t ? t : def; }

		public bool HasProperty(string propertyName) { return m_Props.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }
		/// <summary>
		/// Answers true for any id, while the string form knows only set properties and the two
		/// main ones; Unity asks the shader.
		/// </summary>
		public bool HasProperty(int nameID) { return true; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTexture(string propertyName, Texture texture) { m_Props[propertyName] = texture; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST_Offset", Vector2.zero); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Props[propertyName + "_ST_Offset"] = offset; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST_Scale", Vector2.one); }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_Props[propertyName + "_ST_Scale"] = scale; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
		public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { m_Props[propertyName] = (float)value; }
		public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
		public void SetVector(string propertyName, Vector4 vector) { m_Props[propertyName] = vector; }
		/// <summary>
		/// Keywords are not recorded, so shaderKeywords does not change; Unity adds or removes the
		/// keyword.
		/// </summary>
		public void EnableKeyword(string keyword) { }
		public void DisableKeyword(string keyword) { }
		public void CopyPropertiesFromMaterial(Material mat) { if (mat != null) foreach (KeyValuePair<string, object> kv in mat.m_Props) m_Props[kv.Key] = kv.Value; }
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
		public Material material { get; set; }
		public int fontSize { get { return 16; } }
		public bool dynamic { get { return true; } }
		public string[] fontNames { get; set; } = new string[0];
		public static event Action<Font> textureRebuilt;
		public void RequestCharactersInTexture(string characters) { }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
		/// <summary>
		/// Every character is reported present; Unity checks the font.
		/// </summary>
		public bool HasCharacter(char c) { return true; }
		public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
		internal static void RaiseRebuilt(Font f) { textureRebuilt?.Invoke(f); }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
		public int vertexCount { get { return vertices.Length; } }
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
		public void MarkDynamic() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; set; }
		public Rect rect { get; set; }
		public Bounds bounds { get; set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Fixed readings: an empty clip of two channels at 44100 Hz whatever was loaded.
		/// </summary>
		public float length { get { return 0f; } }
		public int samples { get { return 0; } }
		public int channels { get { return 2; } }
		public int frequency { get { return 44100; } }
	}

	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			// The curve itself is not kept: it only lengthens the clip, which starts at 1, so a
			// curve ending at time 0.5 leaves length at 1 and one ending at 3 makes it 3; Unity
			// stores the curve.
			if (curve != null && curve.length > 0) length = Mathf.Max(length, curve[curve.length - 1].time);
		}
		public void ClearCurves() { }
		/// <summary>
		/// Events are dropped.
		/// </summary>
		public void AddEvent(AnimationEvent evt) { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;
		internal float m_Progress;
		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Done ? 1f : m_Progress; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed;
		internal void Complete() { m_Done = true; m_Progress = 1f; completed?.Invoke(this); }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
		public Object[] allAssets { get { return m_Asset != null ? new[] { m_Asset } : new Object[0]; } }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_Bundle;
		public AssetBundle assetBundle { get { return m_Bundle; } }
	}

	/// <summary>Loads assets from files: the shared rules of Resources and asset bundles.</summary>
	internal static class AssetFiles
	{
		static readonly string[] sTextExt = { ".txt", ".bytes", ".xml", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt", ".pro", ".ini", ".lua", ".dat" };
		static readonly string[] sImageExt = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp" };

		/// <summary>The file for an asset path given without extension (or with one), or null.</summary>
		internal static string FindFile(string root, string path)
		{
			if (string.IsNullOrEmpty(path) || !Directory.Exists(root)) return null;
			string full = Path.Combine(root, path.Replace('\\', '/'));
			if (File.Exists(full)) return full;
			string dir = Path.GetDirectoryName(full);
			string fileName = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, fileName + ".*"))
				if (Path.GetFileNameWithoutExtension(f) == fileName && !f.EndsWith(".meta")) return f;
			return null;
		}

		static bool Has(string[] list, string ext) { return Array.IndexOf(list, ext.ToLowerInvariant()) >= 0; }

		/// <summary>Reads a file as the asked type, or null when the file cannot be that type.</summary>
		internal static Object FromFile(string file, Type type)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			string ext = Path.GetExtension(file);
			if (ext.Equals(".prefab", StringComparison.OrdinalIgnoreCase))
			{
				if (type != null && type != typeof(Object) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
				GameObject go = PrefabText.Read(file);
				if (go == null || type == null || type == typeof(Object) || type == typeof(GameObject)) return go;
				return go.GetComponent(type);
			}
			if (type == null || type == typeof(Object)) type = Has(sImageExt, ext) ? typeof(Texture2D) : Has(sTextExt, ext) || ext.Length == 0 ? typeof(TextAsset) : typeof(Object);
			if (type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(name, File.ReadAllBytes(file));
			if (type.IsAssignableFrom(typeof(Texture2D)))
			{
				Texture2D t = new Texture2D(2, 2) { name = name };
				t.LoadImage(File.ReadAllBytes(file));
				return t;
			}
			return null;
		}

		/// <summary>A blank stand-in of the asked type for art that is not on disk; null for text.</summary>
		internal static Object Placeholder(string path, Type type)
		{
			string name = Path.GetFileName(path ?? string.Empty);
			if (type == null || type == typeof(Object) || type == typeof(GameObject))
				return GameObject.CreateAsset(name);
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract) return null;
				GameObject go = GameObject.CreateAsset(name);
				return go.AddComponent(type);
			}
			if (type == typeof(TextAsset) || type.IsAbstract) return null;
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
			if (type == typeof(Material)) return new Material(Shader.Find("Diffuse")) { name = name };
			if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				ScriptableObject so = ScriptableObject.CreateInstance(type);
				so.name = name;
				return so;
			}
			if (typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
			{
				Object o = (Object)Activator.CreateInstance(type);
				o.name = name;
				return o;
			}
			return null;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			string key = path + "|" + systemTypeInstance.FullName;
			lock (sLoaded)
			{
				Object cached;
				if (sLoaded.TryGetValue(key, out cached) && cached) return cached;
			}
			string file = null;
			foreach (string folder in EngineLoop.ResourcesPath.Split(System.IO.Path.PathSeparator))
				if ((file = AssetFiles.FindFile(folder, path)) != null) break;
			Object asset = file != null ? AssetFiles.FromFile(file, systemTypeInstance) : null;
			// Where Unity would return null for a missing asset, the placeholder is cached under
			// the same key as a found file would be.
			if (asset == null) asset = AssetFiles.Placeholder(path, systemTypeInstance);
			if (asset != null) lock (sLoaded) sLoaded[key] = asset;
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			// The load runs to the end before returning, so isDone is already true and completed
			// has fired before a caller can subscribe; in Unity the request finishes on a later
			// frame.
			ResourceRequest r = new ResourceRequest { m_Asset = Load(path, type) };
			r.Complete();
			return r;
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> r = new List<Object>();
			foreach (string folder in EngineLoop.ResourcesPath.Split(Path.PathSeparator))
			{
				string dir = Path.Combine(folder, path ?? string.Empty);
				if (!Directory.Exists(dir)) continue;
				foreach (string f in Directory.GetFiles(dir))
				{
					if (f.EndsWith(".meta")) continue;
					Object o = AssetFiles.FromFile(f, systemTypeInstance);
					if (o != null) r.Add(o);
				}
			}
			return r.ToArray();
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = LoadAll(path, typeof(T));
			List<T> r = new List<T>();
			foreach (Object o in all) if (o is T t) r.Add(t);
			return r.ToArray();
		}

		/// <summary>
		/// Nothing is unloaded.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}
	}

	/// <summary>An asset bundle read from a folder (assets are its files) or from a single file (its main asset).</summary>
	public class AssetBundle : Object
	{
		string m_Folder;
		string m_File;
		Object m_MainAsset;

		static readonly List<AssetBundle> sLoaded = new List<AssetBundle>();

		internal static AssetBundle Open(string path)
		{
			AssetBundle b = new AssetBundle();
			b.name = Path.GetFileNameWithoutExtension(path ?? string.Empty);
			if (path != null && Directory.Exists(path)) b.m_Folder = path;
			else if (path != null && File.Exists(path)) b.m_File = path;
			lock (sLoaded) sLoaded.Add(b);
			return b;
		}

		internal bool Exists { get { return m_Folder != null || m_File != null; } }

		public static AssetBundle LoadFromFile(string path)
		{
			AssetBundle b = Open(path);
			return b.Exists ? b : null;
		}

		/// <summary>
		/// The checksum is not checked.
		/// </summary>
		public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path); }

		public static AssetBundleCreateRequest LoadFromFileAsync(string path)
		{
			AssetBundleCreateRequest r = new AssetBundleCreateRequest { m_Bundle = LoadFromFile(path) };
			r.Complete();
			return r;
		}

		public static AssetBundle CreateFromFile(string path) { return LoadFromFile(path); }

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			AssetBundle b = new AssetBundle();
			// The bytes are not read as a bundle: they become the text of a TextAsset named main,
			// and this bundle is not listed for UnloadAllAssetBundles.
			b.m_MainAsset = new TextAsset("main", binary ?? new byte[0]);
			return b;
		}

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return LoadFromMemory(binary); }

		public Object mainAsset
		{
			get
			{
				if (m_MainAsset) return m_MainAsset;
				if (m_File != null) m_MainAsset = AssetFiles.FromFile(m_File, typeof(Object));
				else if (m_Folder != null)
				{
					string f = AssetFiles.FindFile(m_Folder, name);
					if (f != null) m_MainAsset = AssetFiles.FromFile(f, typeof(Object));
				}
				if (!m_MainAsset) m_MainAsset = AssetFiles.Placeholder(name, typeof(GameObject));
				return m_MainAsset;
			}
		}

		public bool Contains(string name) { return m_Folder != null && AssetFiles.FindFile(m_Folder, name) != null; }

		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

		public Object LoadAsset(string name, Type type)
		{
			string f = m_Folder != null ? AssetFiles.FindFile(m_Folder, name) : null;
			Object o = f != null ? AssetFiles.FromFile(f, type) : null;
			// A name not found in the folder, or any name for a bundle made from a single file or
			// from memory, gives a placeholder (null for text), where Unity returns null.
			return o ?? AssetFiles.Placeholder(name, type);
		}

		public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
		public Object Load(string name) { return LoadAsset(name); }
		public Object Load(string name, Type type) { return LoadAsset(name, type); }

		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			AssetBundleRequest r = new AssetBundleRequest { m_Asset = LoadAsset(name, type) };
			r.Complete();
			return r;
		}

		public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return LoadAssetAsync(name, typeof(T)); }

		public Object[] LoadAllAssets()
		{
			List<Object> r = new List<Object>();
			if (m_Folder != null)
			{
				foreach (string f in Directory.GetFiles(m_Folder))
				{
					Object o = AssetFiles.FromFile(f, typeof(Object));
					if (o != null) r.Add(o);
				}
			}
			else if (mainAsset != null) r.Add(mainAsset);
			return r.ToArray();
		}

		public string[] GetAllAssetNames()
		{
			if (m_Folder == null) return new string[0];
			List<string> r = new List<string>();
			// Names are file names only, lowercased; Unity lists lowercased asset paths.
			foreach (string f in Directory.GetFiles(m_Folder)) r.Add(Path.GetFileName(f).ToLowerInvariant());
			return r.ToArray();
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && m_MainAsset != null && !(m_MainAsset is GameObject)) Destroy(m_MainAsset);
			lock (sLoaded) sLoaded.Remove(this);
			m_Destroyed = true;
		}

		public static void UnloadAllAssetBundles(bool unloadAllObjects)
		{
			AssetBundle[] all;
			lock (sLoaded) all = sLoaded.ToArray();
			foreach (AssetBundle b in all) b.Unload(unloadAllObjects);
		}
	}
}
