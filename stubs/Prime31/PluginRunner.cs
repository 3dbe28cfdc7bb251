// Stands in for the native side of the Android plug-ins sending their answers back: a hidden
// object (created on first use, kept across scenes) hands each answer to the game in a frame after
// the call. Destroying it (Engine.UnloadScene(true), a new start of the program) drops the answers
// still waiting and the plug-ins' state: sign-in and the open alert.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	internal sealed class PluginRunner : MonoBehaviour
	{
		static PluginRunner instance;
		static readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

		internal static void Ensure()
		{
			if (instance != null) return;
			GameObject go = new GameObject("Plug-in answers");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<PluginRunner>();
		}

		internal static void Later(Action answer)
		{
			Ensure();
			pending.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
		}

		void Update()
		{
			foreach (KeyValuePair<int, Action> p in pending.ToArray())
			{
				if (p.Key >= Time.frameCount || !pending.Remove(p)) continue;
				try { p.Value(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		void OnDestroy()
		{
			if (instance != (object)this) return;
			instance = null;
			pending.Clear();
			PlayGameServices.signedIn = false;
			EtceteraAndroidManager.openAlert = null;
		}
	}
}
