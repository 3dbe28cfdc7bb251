// Stand-in for Unity's audio, animation and particle components: they hold their state (the
// clip playing, the state asked for); nothing is heard or drawn. The events
// of the clips are sent at their times while their state or clip plays (Engine.Step).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool mute, playOnAwake = true;
		internal bool loop;
		float started = -1f;
		// a clip plays for its length (blank placeholder clips have none)
		public bool isPlaying { get { return started >= 0 && clip != null && (loop || Time.time - started < clip.length); } }
		public void Play() { started = Time.time; }
		public void Stop() { started = -1f; }
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1f;
	}

	// An event of an animation clip, as the clip asset keeps it (set by the host): time seconds into
	// the state or clip (the default clip: ""), SendMessage(functionName) to the animated object,
	// with the parameter when one is given (read as a whole number, a number or a text).
	[System.Serializable]
	public sealed class AnimationEvent
	{
		public string state = "", functionName = "", parameter = "";
		public float time;
	}

	// What an Animator or Animation plays now, and how far its events have been sent.
	internal sealed class ClipTime
	{
		string state;
		float start, sent;

		internal void Play(string s) { state = s; start = Time.time; sent = -1f; }

		internal void Fire(Behaviour owner, List<AnimationEvent> events)
		{
			if (!owner.isActiveAndEnabled) state = null;
			if (state == null) return;
			string s = state;
			float from = start, t = Time.time - start;
			foreach (AnimationEvent e in events.ToArray())
			{
				if (e.state != s || e.time <= sent || e.time > t) continue;
				object v = null;
				int i; float f;
				if (e.parameter.Length == 0) { }
				else if (int.TryParse(e.parameter, out i)) v = i;
				else if (float.TryParse(e.parameter, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) v = f;
				else v = e.parameter;
				Engine.Send(owner.gameObject, e.functionName, v, v != null, SendMessageOptions.DontRequireReceiver);
				// an event that changed the state, or disabled the object, ends the rest
				if (state != s || start != from || !owner.isActiveAndEnabled) return;
			}
			sent = t;
		}
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<AnimationEvent> events = new List<AnimationEvent>();
		internal readonly ClipTime clip = new ClipTime();
		string current;
		public string state { get { return current; } private set { current = value; clip.Play(value); } }
		public bool GetBool(string n) { bool b; return bools.TryGetValue(n, out b) && b; }
		public void SetBool(string n, bool v) { bools[n] = v; }
		public void Play(string s) { state = s; }
		public void Play(string s, int layer) { state = s; }
		public void Play(string s, int layer, float normalizedTime) { state = s; }
		public void CrossFade(string s, float duration) { state = s; }
		public void CrossFade(string s, float duration, int layer, float normalizedTime) { state = s; }
		public void ForceStateNormalizedTime(float t) { }
	}

	public sealed class Animation : Behaviour
	{
		readonly List<string> clips = new List<string>();
		public List<AnimationEvent> events = new List<AnimationEvent>();
		internal readonly ClipTime clip = new ClipTime();
		string playing;
		public string current { get { return playing; } private set { playing = value; clip.Play(value); } }
		public bool isPlaying { get { return current != null; } }
		public bool Play() { current = clips.Count > 0 ? clips[0] : string.Empty; return true; }
		public bool Play(string s) { current = s; return true; }
		public void CrossFadeQueued(string s) { if (current == null) current = s; }
		public void Rewind() { }
		public void AddClip(AnimationClip c, string n) { clips.Add(n); }
	}
	public class AnimationClip : Object { }

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public Color startColor = Color.white;
		internal float duration = 1f;
		internal bool loop;
		float started = -1f;
		public bool isPlaying { get { return started >= 0 && (loop || Time.time - started < duration); } }
		public void Play() { started = Time.time; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { started = -1f; }
		public void Emit(int count) { }
		// nothing is simulated: a system is alive while it plays its duration
		public bool IsAlive(bool withChildren) { return isPlaying; }
	}
}
