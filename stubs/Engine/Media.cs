// Plain stand-in for the Unity engine (Animator with a small transition table, legacy Animation, audio that only keeps time), not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string stateName;
		public bool IsName(string name) => name == stateName || (name != null && name.EndsWith("." + stateName));
	}

	public class Animator : Behaviour, ITick
	{
		sealed class Transition { public string from, param, to; public float after; }
		List<Transition> transitions = new List<Transition>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state = "Idle", entryState = "Idle";
		float stateTime;
		bool ticked;
		public float speed = 1f;

		// Stub-only controller table, filled by the scene builder
		public string currentState
		{
			get => state;
			set { state = value; stateTime = 0; if (!ticked) entryState = value; }
		}
		public void AddTransition(string fromState, string param, string toState, float afterSeconds = 0)
			=> transitions.Add(new Transition { from = fromState, param = param, to = toState, after = afterSeconds });

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0f;
		/// <summary>
		/// The layerIndex argument is ignored in this stub, which keeps a single state, unlike
		/// Unity, which reports the state of the given layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { stateName = state };

		void ITick.Tick(float dt)
		{
			ticked = true;
			stateTime += dt * speed;
			foreach (Transition t in transitions)
			{
				if (t.from != "*" && t.from != state) continue;
				if (stateTime < t.after - 1e-6f) continue;
				if (t.param == null) { if (t.from == "*" && t.to == state) continue; }
				else if (!GetBool(t.param)) continue;
				else bools[t.param] = false;
				state = t.to;
				stateTime = 0;
				return;
			}
		}

		// back to the entry state with cleared parameters (on disable, and in a copy made by Instantiate)
		internal void Rewind()
		{
			floats = new Dictionary<string, float>(); bools = new Dictionary<string, bool>();
			state = entryState; stateTime = 0; ticked = false;
		}
		internal override void ResetForClone() { base.ResetForClone(); transitions = new List<Transition>(transitions); Rewind(); }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length => clip != null ? clip.length : 0f;
	}

	public class Animation : Behaviour, ITick
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;
		public AnimationClip clip
		{
			get => defaultClip;
			set { defaultClip = value; if (value != null && StateOf(value) == null) states.Add(new AnimationState { clip = value, name = value.name, wrapMode = value.wrapMode }); }
		}
		public WrapMode wrapMode { get; set; }

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
			if (this.clip == null) this.clip = clip;
		}
		public AnimationState this[string name] => states.Find(s => s.name == name);

		public bool Play() => clip != null && Play(StateOf(clip)?.name ?? clip.name);
		public bool Play(string animation)
		{
			AnimationState st = this[animation];
			if (st == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState s in states) s.enabled = false;
			st.enabled = true; st.time = 0;
			return true;
		}
		/// <summary>
		/// The new state starts at once, with no blending, unlike Unity, which fades from the
		/// current animation over a short time.
		/// </summary>
		public void CrossFade(string animation) => Play(animation);
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		/// <summary>
		/// This does nothing in this stub, unlike Unity, which samples the enabled states at their
		/// current times and applies the result to the object.
		/// </summary>
		public void Sample() { }
		AnimationState StateOf(AnimationClip c) => states.Find(s => s.clip == c);

		void ITick.Tick(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever && s.time >= s.length) { s.enabled = false; s.time = 0; }
			}
		}

		internal override void ResetForClone()
		{
			base.ResetForClone();
			var old = states;
			states = new List<AnimationState>();
			foreach (AnimationState s in old) states.Add(new AnimationState { clip = s.clip, name = s.name, speed = s.speed, wrapMode = s.wrapMode });
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		double startedAt, oneShotEnd = double.MinValue;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }

		public bool isPlaying
		{
			get
			{
				if (!isActiveAndEnabled) return false;
				if (Runtime.time < oneShotEnd) return true;
				if (!playing || clip == null) return false;
				return loop || Runtime.time - startedAt < clip.length / Math.Max(Math.Abs(pitch), 1e-3f);
			}
		}
		public void Play() { playing = true; startedAt = Runtime.time; }
		public void Stop() { playing = false; oneShotEnd = double.MinValue; }
		public void PlayOneShot(AudioClip c) { if (c != null) oneShotEnd = Math.Max(oneShotEnd, Runtime.time + c.length); }
		internal override void ResetForClone() { base.ResetForClone(); playing = false; oneShotEnd = double.MinValue; }
	}
}
