// Stand-in for the game engine: cameras, renderers, lights and render settings. They keep the state the code
// sets and reads back and draw nothing; the camera projects with a plain perspective or orthographic model.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public sealed class Camera : Behaviour
	{
		static readonly List<Camera> sCameras = new List<Camera>();

		public Camera()
		{
			lock (sCameras) sCameras.Add(this);
		}

		public static Camera main
		{
			get
			{
				Camera first = null;
				lock (sCameras)
				{
					sCameras.RemoveAll(c => c.m_Destroyed);
					foreach (Camera c in sCameras)
					{
						if (c.m_GameObject == null || !c.isActiveAndEnabled) continue;
						if (c.m_GameObject.CompareTag("MainCamera")) return c;
					}
				}
				return first;
			}
		}

		/// <summary>
		/// Gives the main camera in this stub; in Unity, current is the camera now rendering and is
		/// null outside rendering callbacks.
		/// </summary>
		public static Camera current { get { return main; } }

		public static Camera[] allCameras
		{
			get
			{
				lock (sCameras)
				{
					sCameras.RemoveAll(c => c.m_Destroyed);
					return sCameras.FindAll(c => c.m_GameObject != null && c.isActiveAndEnabled).ToArray();
				}
			}
		}

		public static int allCamerasCount { get { return allCameras.Length; } }

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public int eventMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public bool useOcclusionCulling { get; set; } = true;
		public bool allowHDR { get; set; }
		public bool hdr { get; set; }

		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : pixelWidth / (float)Mathf.Max(1, pixelHeight); }
			set { m_Aspect = value; }
		}
		float m_Aspect;

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : (int)(rect.width * Screen.width); } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : (int)(rect.height * Screen.height); } }

		public void ResetAspect() { m_Aspect = 0f; }
		public void Render() { }
		public void RenderWithShader(Shader shader, string replacementTag) { }

		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix;
				return m;
			}
		}

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (orthographic)
				{
					float h = orthographicSize, w = h * aspect;
					return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
				}
				return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			}
			// The assigned matrix is ignored here, so the getter always rebuilds from the settings
			// above; in Unity an assigned projection stays until ResetProjectionMatrix.
			set { }
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float z = local.z;
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				return new Vector3(local.x / (2f * w) + 0.5f, local.y / (2f * h) + 0.5f, z);
			}
			if (Mathf.Abs(z) < 1E-06f) z = 1E-06f;
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(local.x / (z * t * aspect) * 0.5f + 0.5f, local.y / (z * t) * 0.5f + 0.5f, z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float z = position.z;
			Vector3 local;
			if (orthographic)
			{
				float h = orthographicSize, w = h * aspect;
				local = new Vector3((position.x - 0.5f) * 2f * w, (position.y - 0.5f) * 2f * h, z);
			}
			else
			{
				float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				local = new Vector3((position.x - 0.5f) * 2f * z * t * aspect, (position.y - 0.5f) * 2f * z * t, z);
			}
			return transform.TransformPoint(local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / Mathf.Max(1f, r.width), (position.y - r.y) / Mathf.Max(1f, r.height), position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(position.x * r.width + r.x, position.y * r.height + r.y, position.z);
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}

		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>
		/// True whenever the renderer is enabled and its object is active; Unity reports whether
		/// some camera actually sees it.
		/// </summary>
		public bool isVisible { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; }

		/// <summary>
		/// Always a unit box around the transform's position in this stub; Unity gives the world
		/// bounds of what is rendered.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }

		public Material material
		{
			get
			{
				if (m_Materials.Length == 0) m_Materials = new[] { new Material(Shader.Find("Diffuse")) { name = name } };
				return m_Materials[0];
			}
			set
			{
				if (m_Materials.Length == 0) m_Materials = new Material[1];
				m_Materials[0] = value;
			}
		}

		/// <summary>
		/// Returns the same object as material; in Unity, reading material makes a per-renderer
		/// copy of the shared material.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { if (m_Materials.Length == 0) { Material unused = material; } return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Bounds localBounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public bool updateWhenOffscreen { get; set; }
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public void Clear() { }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];
		public bool useWorldSpace { get; set; } = true;
		public int positionCount { get { return m_Positions.Length; } set { Array.Resize(ref m_Positions, Math.Max(0, value)); } }
		public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < m_Positions.Length) m_Positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_Positions[index]; }
		public void SetVertexCount(int count) { positionCount = count; }
		/// <summary>
		/// Widths and colors are ignored in this stub; Unity applies them to the line.
		/// </summary>
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public class ParticleRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		/// <summary>
		/// The same mesh object as sharedMesh here; in Unity, reading mesh makes a per-filter copy.
		/// </summary>
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

	public sealed class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public int cullingMask { get; set; } = -1;
	}

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static Material skybox { get; set; }
	}

	public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }

	public sealed class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
		public Texture2D lightmapDir { get; set; }
		public Texture2D lightmapFar { get { return lightmapColor; } set { lightmapColor = value; } }
		public Texture2D lightmapNear { get { return lightmapDir; } set { lightmapDir = value; } }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightmapsMode lightmapsMode { get; set; }
	}

	public sealed class Projector : Behaviour
	{
		public Material material { get; set; }
		public float orthographicSize { get; set; } = 10f;
	}

	public class LODGroup : Component { }
}
