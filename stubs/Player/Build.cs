// Plain stand-in for the Unity player: small helpers that build the scenes' object trees in code,
// in place of the editor's scene files.
using UnityEngine;
using UnityEngine.UI;

static class Build
{
	public static GameObject Obj(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		go.transform.localPosition = localPosition;
		return go;
	}

	public static GameObject Obj(string name, Transform parent)
	{
		return Obj(name, parent, Vector3.zero);
	}

	public static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	public static Image Picture(string name, Transform parent)
	{
		return Obj(name, parent).AddComponent<Image>();
	}

	/// <summary>
	/// A gaze button: Image, BoxCollider of size (w, h, 0.05), UIButton, tag "UIButton", and a
	/// child label.
	/// </summary>
	public static GameObject Button(string name, Transform parent, Vector3 localPosition, string labelName, float w = 1.6f, float h = 0.5f)
	{
		GameObject button = Obj(name, parent, localPosition);
		button.tag = "UIButton";
		button.AddComponent<Image>();
		button.AddComponent<BoxCollider>().size = new Vector3(w, h, 0.05f);
		button.AddComponent<UIButton>();
		Label(labelName, button.transform);
		return button;
	}

	public static AudioClip[] Clips(string prefix, int count, float length)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			clips[i] = new AudioClip(prefix + i, length);
		}
		return clips;
	}

	/// <summary>A legacy Animation with clips of the given names, each lasting a second.</summary>
	public static Animation Clips(GameObject go, params string[] names)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string name in names)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = name;
			clip.length = 1f;
			animation.AddClip(clip, name);
		}
		if (names.Length > 0)
		{
			animation.clip = animation[names[0]].clip;
		}
		return animation;
	}

	/// <summary>
	/// A panel Animator: the IN bool slides it in and, after half a second, it rests in inState;
	/// the OUT bool slides it out to "Hidden".
	/// </summary>
	public static Animator Panel(GameObject go, string inBool, string outBool, string inState)
	{
		Animator animator = go.AddComponent<Animator>();
		animator.currentState = "Hidden";
		animator.AddTransition("*", inBool, inState.Replace("_Idle_2", "_In"));
		animator.AddTransition(inState.Replace("_Idle_2", "_In"), null, inState, 0.5f);
		animator.AddTransition("*", outBool, "Hidden");
		return animator;
	}
}
