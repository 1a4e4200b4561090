// Plain stand-in for the Unity player, not the engine's: starts the game at its boot scene, runs
// frames of game time and turns typed commands into the headset's and the screen's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Options
{
	public string Prefs = "playerprefs.prefs";
	public SystemLanguage Language = SystemLanguage.English;
	public string Device = "Unknown device";
	public int Seed = 1;
	public bool Debug = false;
}

public class GameSession
{
	public const float FrameTime = 1f / 60f;

	/// <summary>Every line the player printed, for tests.</summary>
	public readonly List<string> Output = new List<string>();
	public Action<string> Echo = Console.WriteLine;

	public static GameSession Start(Options options)
	{
		GameSession session = new GameSession();
		ResetGameStatics();
		Runtime.Reset();
		Cardboard.Reset();
		Runtime.Log = session.Print;
		PlayerPrefs.FilePath = options.Prefs;
		Application.systemLanguage = options.Language;
		SystemInfo.deviceModel = options.Device;
		UnityEngine.Random.InitState(options.Seed);
		UnityEngine.Debug.isDebugBuild = options.Debug;
		Runtime.SetBuildList(Scenes.BuildList);
		Runtime.SceneBuilder = Scenes.BuildScene;
		SceneManager.LoadScene("boot");
		return session;
	}

	/// <summary>
	/// The game keeps singletons and counters in static fields; a new game in the same process
	/// starts them from their declared values, as a fresh player process would.
	/// </summary>
	static void ResetGameStatics()
	{
		foreach (Type type in typeof(GameManager).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null)
			{
				type.TypeInitializer.Invoke(null, null);
			}
		}
	}

	void Print(string line)
	{
		Output.Add(line);
		if (Echo != null) Echo(line);
	}

	public void Wait(float seconds)
	{
		// Unlike Unity's player, whose frame time varies, time here moves in fixed frames of 1/60
		// s, and the seconds are rounded to whole frames: Wait(0.1) runs 6 frames, while
		// Wait(0.005) runs none.
		int frames = Mathf.RoundToInt(seconds / FrameTime);
		for (int i = 0; i < frames; i++)
		{
			Runtime.Frame(FrameTime);
		}
	}

	/// <summary>Turns the head so that the gaze ray goes through that active object.</summary>
	public void Look(string objectName)
	{
		GameObject target = Find(objectName);
		if (target == null)
		{
			Print("no active object: " + objectName);
			return;
		}
		Collider collider = target.GetComponent<Collider>();
		LookAt(collider != null && collider.enabled ? collider.bounds.center : target.transform.position);
	}

	/// <summary>Turns the head toward a point of the world.</summary>
	public void LookAt(Vector3 point)
	{
		Transform head = GameManager.instance.cardboardPrefab.transform.Find("Head");
		Quaternion world = Quaternion.LookRotation(point - head.position);
		Quaternion local = Quaternion.Inverse(head.parent.rotation) * world;
		Cardboard.SDK.Look(local);
		head.localRotation = Cardboard.SDK.HeadPose.Orientation;
	}

	public void Touch()
	{
		InputFeed.Touch();
		Runtime.Frame(FrameTime);
	}

	public void Key(KeyCode key)
	{
		InputFeed.PressKey(key);
		Runtime.Frame(FrameTime);
	}

	public void Tilt(Vector3 acceleration)
	{
		InputFeed.acceleration = acceleration;
	}

	public static GameObject Find(string objectName)
	{
		foreach (GameObject go in Runtime.AllObjects())
		{
			if (go.name == objectName && go.activeInHierarchy) return go;
		}
		return null;
	}

	/// <summary>Every active Text by its object path.</summary>
	public static List<KeyValuePair<string, string>> Texts()
	{
		List<KeyValuePair<string, string>> texts = new List<KeyValuePair<string, string>>();
		foreach (GameObject go in Runtime.AllObjects())
		{
			Text text = go.GetComponent<Text>();
			if (text != null && text.enabled && go.activeInHierarchy)
			{
				texts.Add(new KeyValuePair<string, string>(Runtime.GetPath(go), text.text));
			}
		}
		return texts;
	}

	public static string Text(string path)
	{
		foreach (KeyValuePair<string, string> text in Texts())
		{
			if (text.Key.EndsWith(path)) return text.Value;
		}
		return null;
	}

	public string Show()
	{
		StringBuilder s = new StringBuilder();
		List<string> scenes = new List<string>();
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			Scene scene = SceneManager.GetSceneAt(i);
			scenes.Add(scene.name + (scene == SceneManager.GetActiveScene() ? " (active)" : ""));
		}
		s.AppendLine("scenes: " + string.Join(", ", scenes));
		foreach (KeyValuePair<string, string> text in Texts())
		{
			s.AppendLine(text.Key + ": " + text.Value.Replace("\n", "\\n"));
		}
		foreach (GameObject go in Runtime.AllObjects())
		{
			BoxCollider collider = go.GetComponent<BoxCollider>();
			if (go.GetComponent<UIButton>() != null && go.activeInHierarchy && collider != null && collider.enabled)
			{
				Transform lockImage = go.transform.Find("Lock");
				s.AppendLine("button on: " + Runtime.GetPath(go) + (lockImage != null && lockImage.gameObject.activeSelf ? " (locked)" : ""));
			}
		}
		if (MainMenuManager.instance != null) s.AppendLine("MainMenuManager state: " + MainMenuManager.instance.state);
		if (PorteroManager.instance != null && PorteroManager.instance.isActiveAndEnabled) s.AppendLine("PorteroManager state: " + PorteroManager.instance.state);
		if (DelanteroManager.instance != null && DelanteroManager.instance.isActiveAndEnabled) s.AppendLine("DelanteroManager state: " + DelanteroManager.instance.state);
		if (ScoreManager.instance != null) s.AppendLine("ScoreManager score: " + ScoreManager.instance.puntuacion);
		string shown = s.ToString().TrimEnd();
		foreach (string line in shown.Split('\n')) Print(line.TrimEnd('\r'));
		return shown;
	}

	/// <summary>Runs one typed command; false for quit.</summary>
	public bool Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		CultureInfo c = CultureInfo.InvariantCulture;
		switch (words[0])
		{
			case "look":
				float x;
				if (words.Length == 4 && float.TryParse(words[1], NumberStyles.Float, c, out x))
					LookAt(new Vector3(x, float.Parse(words[2], c), float.Parse(words[3], c)));
				else
					Look(line.Trim().Substring(5).Trim());
				break;
			case "wait": Wait(float.Parse(words[1], c)); break;
			case "touch": Touch(); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
			case "tilt": Tilt(new Vector3(float.Parse(words[1], c), float.Parse(words[2], c), float.Parse(words[3], c))); break;
			case "show": Show(); break;
			case "quit": return false;
			default: Print("unknown command: " + words[0]); break;
		}
		return true;
	}
}
