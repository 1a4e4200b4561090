// Plain stand-in for the Unity engine (scenes: Scene, SceneManager over the player's build list), not Unity's code.
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	internal sealed class SceneData
	{
		public readonly string name;
		public readonly int buildIndex;
		public bool loaded;
		public SceneData(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
	}

	public struct Scene
	{
		internal readonly SceneData data;
		internal Scene(SceneData d) { data = d; }
		public string name => data?.name;
		public int buildIndex => data?.buildIndex ?? -1;
		public bool isLoaded => data != null && data.loaded;
		public static bool operator ==(Scene a, Scene b) => a.data == b.data;
		public static bool operator !=(Scene a, Scene b) => a.data != b.data;
		public override bool Equals(object o) => o is Scene s && s.data == data;
		public override int GetHashCode() => data?.GetHashCode() ?? 0;
		public override string ToString() => name ?? "(invalid scene)";
	}

	public static class SceneManager
	{
		public static int sceneCount => Runtime.loaded.Count;
		public static Scene GetActiveScene() => new Scene(Runtime.active);
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded || scene.data == Runtime.ddol) return false;
			Runtime.active = scene.data;
			return true;
		}
		public static Scene GetSceneAt(int index) => new Scene(Runtime.loaded[index]);
		public static Scene GetSceneByName(string name) => new Scene(Runtime.loaded.Find(s => s.name == name));

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			int i = Array.IndexOf(Runtime.buildList, sceneName);
			if (i < 0) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings"); return; }
			// The scene is built and its objects are awakened and enabled within this call. Unity
			// only completes a LoadScene during the next frame.
			Runtime.LoadScene(sceneName, i, mode);
		}

		// Unloads at once; true when this call unloaded the scene (not for one that is not loaded, nor for the last loaded scene)
		public static bool UnloadScene(int sceneBuildIndex) => Unload(Runtime.loaded.Find(s => s.buildIndex == sceneBuildIndex));
		static bool Unload(SceneData s)
		{
			if (s == null || !s.loaded) return false;
			if (Runtime.loaded.Count <= 1) return false;
			Runtime.Unload(s);
			return true;
		}
	}
}
