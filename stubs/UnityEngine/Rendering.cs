// Stand-in for the Unity 4 engine (UnityEngine) rendering classes: Renderer, Material, Texture, Texture2D, Sprite,
// SpriteRenderer, GUITexture, Camera and lightmaps. Nothing is drawn; they keep the state that scripts set and read.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] mats;
		public bool enabled { get; set; } = true;
		// the stand-in makes a material on first use, where Unity would copy the mesh's shared one
		public Material[] materials
		{
			get { if (mats == null || mats.Length == 0) mats = new[] { new Material() }; return mats; }
			set { mats = value; }
		}
		public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class Material : Object
	{
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		// a blank 1x1 PNG, what EncodeToPNG gives for a texture that holds no loaded PNG
		static readonly byte[] BlankPng = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGNgYGAAAAAEAAH2FzhVAAAAAElFTkSuQmCC");
		internal byte[] bytes;   // the image LoadImage was given
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height; this.format = format;
		}

		// keeps the bytes and takes the size from a PNG or JPEG header; false for anything else
		public bool LoadImage(byte[] data)
		{
			bytes = data;
			int w = 0, h = 0;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				w = Int(data, 16, 4); h = Int(data, 20, 4);
			}
			else if (data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 9 < data.Length && data[i] == 0xFF; i += 2 + Int(data, i + 2, 2))
				{
					byte m = data[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = Int(data, i + 5, 2); w = Int(data, i + 7, 2);
						break;
					}
				}
			}
			if (w == 0 || h == 0) return false;
			width = w; height = h;
			return true;
		}
		static int Int(byte[] b, int at, int n)
		{
			int v = 0;
			for (int i = 0; i < n; i++) v = v << 8 | b[at + i];
			return v;
		}

		public byte[] EncodeToPNG()
		{
			return bytes != null && bytes.Length > 8 && bytes[0] == 0x89 && bytes[1] == 'P' ? bytes : BlankPng;
		}
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
	}

	public class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;

		// the first active, enabled camera tagged "MainCamera"
		public static Camera main
		{
			get
			{
				foreach (Camera c in StandIn.AllActive<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }
		// half the view's height and width at distance 1 (perspective) or in world units (orthographic)
		Vector2 HalfView(float z)
		{
			float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(h * aspect, h);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfView(p.z);
			return new Vector3((p.x / half.x + 1) / 2 * Screen.width, (p.y / half.y + 1) / 2 * Screen.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector2 half = HalfView(position.z);
			Vector3 p = new Vector3((position.x / Screen.width * 2 - 1) * half.x, (position.y / Screen.height * 2 - 1) * half.y, position.z);
			return transform.position + transform.rotation * p;
		}
	}
}
