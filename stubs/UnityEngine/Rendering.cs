// Stands in for Unity's rendering objects (Texture, Texture2D, RenderTexture, Shader, Material, Mesh,
// Renderer, MeshRenderer, GL, Rendering.CompareFunction): plain holders of what the code sets, so it
// can be read back. Nothing is drawn; GL records the vertices and colours it is given.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}

	public class Texture : Object
	{
		public HideFlags hideFlags;
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// The two-argument constructor leaves format at 0, which is not a listed value; Unity
		/// gives such a texture RGBA32.
		/// </summary>
		public TextureFormat format;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
			this.format = format;
		}

		/// <summary>Nothing is drawn, so pixels read from the screen stay blank (black).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1,
		Default = 7
	}

	public class RenderTexture : Texture
	{
		public int depth;
		public RenderTextureFormat format;

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			// This stub always makes a new texture, while Unity may hand back a released one from
			// its pool.
			return new RenderTexture { width = width, height = height, depth = depthBuffer, format = format };
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
			Destroy(temp);
		}
	}

	public class Shader : Object
	{
		public HideFlags hideFlags;
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
		private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
		public HideFlags hideFlags;
		public Shader shader;

		public Material(string contents)
		{
			shader = new Shader { name = contents };
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (var kv in source.mTextures) { mTextures[kv.Key] = kv.Value; }
			foreach (var kv in source.mFloats) { mFloats[kv.Key] = kv.Value; }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetTexture(string propertyName, Texture texture) { mTextures[propertyName] = texture; }
		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return mTextures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetFloat(string propertyName, float value) { mFloats[propertyName] = value; }
		public void SetInt(string propertyName, int value) { mFloats[propertyName] = value; }
		public float GetFloat(string propertyName)
		{
			float f;
			return mFloats.TryGetValue(propertyName, out f) ? f : 0f;
		}

		/// <summary>
		/// Always true here, while Unity returns false when the pass cannot be used.
		/// </summary>
		public bool SetPass(int pass) { return true; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector4[] tangents = new Vector4[0];
		public Vector2[] uv = new Vector2[0];
		public Color32[] colors32 = new Color32[0];
		public int[] triangles = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0]; normals = new Vector3[0]; tangents = new Vector4[0];
			uv = new Vector2[0]; colors32 = new Color32[0]; triangles = new int[0];
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;

		public Material material
		{
			// Reading material gives the renderer its own copy, as in Unity.
			get
			{
				if (sharedMaterial != null && !mOwnMaterial)
				{
					sharedMaterial = new Material(sharedMaterial);
					mOwnMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; mOwnMaterial = true; }
		}
		private bool mOwnMaterial;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public static class GL
	{
		public const int LINES = 1;

		public struct RecordedVertex
		{
			public Vector3 Position;
			public UnityEngine.Color Color;
		}

		private static UnityEngine.Color sColor = UnityEngine.Color.white;
		private static readonly List<RecordedVertex> sVertices = new List<RecordedVertex>();

		/// <summary>The vertices given since the last Begin; the stand-in's record of what was drawn.</summary>
		public static List<RecordedVertex> Vertices { get { return sVertices; } }

		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void Begin(int mode) { sVertices.Clear(); }
		public static void End() { }
		public static void Color(UnityEngine.Color c) { sColor = c; }
		public static void Vertex3(float x, float y, float z)
		{
			sVertices.Add(new RecordedVertex { Position = new Vector3(x, y, z), Color = sColor });
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum CompareFunction
	{
		Disabled = 0,
		Never = 1,
		Less = 2,
		Equal = 3,
		LessEqual = 4,
		Greater = 5,
		NotEqual = 6,
		GreaterEqual = 7,
		Always = 8
	}
}
