// Plain stand-in for the Unity engine (rendering side without drawing: Camera, Renderer, Material, textures, sprites, Resources), not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public static Camera main
		{
			get
			{
				foreach (Component c in Runtime.comps)
					if (c is Camera cam && !cam.destroyed && cam.enabled && cam.go.activeInHierarchy && cam.go.tag == "MainCamera") return cam;
				return null;
			}
		}
	}

	public class Renderer : Component
	{
		Material mat;
		bool instanced;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get => mat; set { mat = value; instanced = false; } }
		public Material material
		{
			get
			{
				if (!instanced) { mat = mat != null ? new Material(mat) { name = mat.name + " (Instance)" } : new Material(); instanced = true; }
				return mat;
			}
			set { mat = value; instanced = true; }
		}
		public Material[] materials { get => new[] { material }; set => material = value != null && value.Length > 0 ? value[0] : null; }
		public bool isVisible
		{
			get
			{
				if (!enabled || destroyed || !go.activeInHierarchy) return false;
				Camera cam = Camera.main;
				if (cam == null) return false;
				Vector3 d = transform.position - cam.transform.position;
				return d.sqrMagnitude < 1e-10f || Vector3.Angle(cam.transform.forward, d) <= 60f;
			}
		}
		internal override void ResetForClone() { base.ResetForClone(); instanced = false; }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time = 5f;
		public void Clear() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material() { name = "Material"; }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetColor(string n, Color c) => colors[n] = c;
		public Color GetColor(string n) => colors.TryGetValue(n, out Color c) ? c : Color.white;
		public void SetTexture(string n, Texture t) => textures[n] = t;
		public Texture GetTexture(string n) => textures.TryGetValue(n, out Texture t) ? t : null;
		public void SetTextureOffset(string n, Vector2 o) => offsets[n] = o;
		public Vector2 GetTextureOffset(string n) => offsets.TryGetValue(n, out Vector2 o) ? o : Vector2.zero;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[Math.Max(0, width * height)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color GetPixel(int x, int y) => x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear;
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; set; }
		public Sprite() { }
		public Sprite(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text ?? ""); this.text = text ?? ""; }
		internal TextAsset(byte[] bytes, string text) { data = bytes; this.text = text; }
		public string text { get; }
		public byte[] bytes => (byte[])data.Clone();
		public override string ToString() => text;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class LightmapData
	{
		public Texture2D lightmapColor, lightmapDir;
	}

	public static class Resources
	{
		// Stub-only: where assets are looked up (default: Resources next to the program)
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] textExt = { ".txt", ".json", ".bytes", "" }, imageExt = { ".png", ".jpg", ".jpeg" };

		internal static void ClearCache() => cache.Clear();

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			type ??= typeof(Object);
			string key = path + "|" + type.FullName;
			if (cache.TryGetValue(key, out Object hit)) return hit;
			string full = Path.Combine(Root, path);
			string dir = Path.GetDirectoryName(full), baseName = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			bool wantImage = typeof(Texture).IsAssignableFrom(type) || type == typeof(Sprite);
			bool wantText = type == typeof(TextAsset);
			Object found = null;
			foreach (string f in Directory.GetFiles(dir))
			{
				if (Path.GetFileNameWithoutExtension(f) != baseName && Path.GetFileName(f) != baseName) continue;
				string ext = Path.GetFileName(f) == baseName ? "" : Path.GetExtension(f).ToLowerInvariant();
				if (Array.IndexOf(textExt, ext) >= 0 && !wantImage)
				{
					byte[] b = File.ReadAllBytes(f);
					found = new TextAsset(b, File.ReadAllText(f)) { name = baseName };
				}
				else if (Array.IndexOf(imageExt, ext) >= 0 && !wantText)
				{
					if (typeof(Texture).IsAssignableFrom(type)) found = new Texture2D(4, 4) { name = baseName };
					else found = new Sprite(baseName) { texture = new Texture2D(4, 4) { name = baseName } };
				}
				if (found != null && type.IsInstanceOfType(found)) break;
				found = null;
			}
			if (found != null) cache[key] = found;
			return found;
		}
	}
}
