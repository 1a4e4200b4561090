// Plain stand-in for the Unity engine (rendering side without drawing: Camera, Renderer, Material, textures, sprites, Resources), not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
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
		public Material material
		{
			get
			{
				if (!instanced) { mat = mat != null ? new Material(mat) { name = mat.name + " (Instance)" } : new Material(); instanced = true; }
				return mat;
			}
			set { mat = value; instanced = true; }
		}
		/// <summary>
		/// Visibility here is only a check that the renderer's position lies within 60 degrees of
		/// Camera.main's forward direction, or sits at the camera's own position. No bounds,
		/// distance or frustum are tested, whereas in Unity a renderer is visible when any camera
		/// renders it.
		/// </summary>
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
	public class TrailRenderer : Renderer { }

	public class Material : Object
	{
		public Material() { name = "Material"; }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
		}
		public Texture mainTexture { get; set; }
		/// <summary>
		/// SetColor and SetTextureOffset store nothing in this stub, so reading the material back
		/// shows no change, whereas in Unity they set the material's shader properties.
		/// </summary>
		public void SetColor(string n, Color c) { }
		public void SetTextureOffset(string n, Vector2 o) { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are dropped and SetPixel and Apply do nothing, so this texture has no
		/// size or pixels, unlike Unity's Texture2D.
		/// </summary>
		public Texture2D(int width, int height) { }
		public void SetPixel(int x, int y, Color c) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		internal TextAsset(string text) { this.text = text; }
		public string text { get; }
		public override string ToString() => text;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class LightmapData { }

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
					found = new TextAsset(File.ReadAllText(f)) { name = baseName };
				else if (Array.IndexOf(imageExt, ext) >= 0 && !wantText)
				{
					if (typeof(Texture).IsAssignableFrom(type)) found = new Texture2D(4, 4) { name = baseName };
					else found = new Sprite(baseName);
				}
				if (found != null && type.IsInstanceOfType(found)) break;
				found = null;
			}
			if (found != null) cache[key] = found;
			return found;
		}
	}
}
