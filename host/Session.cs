// Runs the game as Unity would: the scene built by Scene, the engine loop at 60 frames a second,
// and the typed commands that stand for the player's input (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using PathologicalGames;
using UnityEngine;

public class Session
{
	public const float Frame = 1f / 60f;

	public void Start()
	{
		Engine.UnloadScene(true);
		Scene.RegisterPrefabs();
		Engine.SceneLoader = level => Scene.Build();
		Scene.Build();
		Frames(1);
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step(Frame);
	}

	public void Wait(float seconds) { Frames(Mathf.RoundToInt(seconds / Frame)); }

	public void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try { Command(w); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException) { Console.WriteLine("? " + line + ": " + e.Message); }
	}

	void Command(string[] w)
	{
		switch (w[0])
		{
			case "wait": Wait(Number(w[1])); break;
			case "frames": Frames(int.Parse(w[1])); break;
			case "touch": Touch(true, Centre); break;
			case "release": Touch(false, Centre); break;
			case "swipe": Swipe(w[1]); break;
			case "key": Key(w[1]); break;
			case "click": Click(w[1]); break;
			case "send": Send(w); break;
			case "spawn": Spawn(w[1], Number(w[2]), Number(w[3])); break;
			case "alert": EtceteraAndroidManager.alertButtonClicked(string.Join(" ", w, 1, w.Length - 1)); Frames(1); break;
			case "screen": Console.Write(Screen()); break;
			case "where": Console.Write(Where(w[1])); break;
			default: Console.WriteLine("? unknown command " + w[0] + " (wait, frames, touch, release, swipe, key, click, send, spawn, alert, screen, where)"); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static Vector3 Centre { get { return new Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0); } }

	void Touch(bool down, Vector3 at)
	{
		Input.SetMouse(down, at);
		Frames(1);
	}

	void Swipe(string direction)
	{
		Vector3 d;
		switch (direction)
		{
			case "left": d = new Vector3(-1, 0, 0); break;
			case "right": d = new Vector3(1, 0, 0); break;
			case "up": d = new Vector3(0, 1, 0); break;
			case "down": d = new Vector3(0, -1, 0); break;
			default: Console.WriteLine("? swipe left|right|up|down"); return;
		}
		Touch(true, Centre);
		for (int i = 1; i <= 5; i++) Touch(true, Centre + d * (UnityEngine.Screen.height * 0.06f * i));
		Touch(false, Centre + d * (UnityEngine.Screen.height * 0.3f));
	}

	void Key(string name)
	{
		KeyCode k;
		if (!Enum.TryParse(name, true, out k)) { Console.WriteLine("? no key " + name); return; }
		Input.SetKey(k, true);
		Frames(1);
		Input.SetKey(k, false);
		Frames(1);
	}

	// NGUI sends OnClick to the button under the touch: here, the active object of that name.
	public void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) { Console.WriteLine("? no active object " + name); return; }
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Frames(1);
	}

	// A public method, as a button wired in a scene calls it; no typed command reaches a private one.
	void Send(string[] w)
	{
		GameObject go = GameObject.Find(w[1]);
		if (go == null) { Console.WriteLine("? no active object " + w[1]); return; }
		bool any = false;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
			{
				ParameterInfo[] p = m.GetParameters();
				if (m.Name != w[2] || p.Length != (w.Length < 4 ? 0 : 1)) continue;
				any = true;
				object r = null;
				try { r = m.Invoke(mb, p.Length == 0 ? null : new[] { Convert.ChangeType(w[3], p[0].ParameterType, CultureInfo.InvariantCulture) }); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
				break;
			}
		if (!any) Console.WriteLine("? " + w[1] + " has no public method " + w[2]);
		Frames(1);
	}

	// Scene content that the terrain scenes would hold: a registered prefab beside the player.
	public GameObject Spawn(string prefab, float dx, float dy)
	{
		if (!Scene.Prefabs.Contains(prefab)) { Console.WriteLine("? no prefab " + prefab + " (" + string.Join(", ", Scene.Prefabs) + ")"); return null; }
		Vector3 at = (Master.instance.Player != null ? Master.instance.Player.position : Master.instance.transform.position) + new Vector3(dx, dy, 0);
		GameObject asset = (GameObject)Resources.Load("Prefab/" + prefab, typeof(GameObject));
		// enemies and power-ups live in pool "P": they start on OnSpawned and go back to the pool
		GameObject go = Scene.Pooled.Contains(prefab) ? PoolManager.Pools["P"].Spawn(asset.transform, at, Quaternion.identity).gameObject
			: (GameObject)UnityEngine.Object.Instantiate(asset, at, Quaternion.identity);
		Console.WriteLine("spawned " + prefab + " at " + go.transform.position);
		return go;
	}

	// Every active object (one with a component) whose name starts with the given one, and where it is.
	static string Where(string name)
	{
		System.Text.StringBuilder s = new System.Text.StringBuilder();
		HashSet<GameObject> seen = new HashSet<GameObject>();
		foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
			if (c.name.StartsWith(name) && seen.Add(c.gameObject)) s.Append(c.name).Append(" at ").Append(c.transform.position).Append('\n');
		return s.ToString();
	}

	// Every active label's object name and text, every active filled sprite's fill, the open window
	// and the open alert.
	public string Screen()
	{
		System.Text.StringBuilder s = new System.Text.StringBuilder();
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (l.isActiveAndEnabled) s.Append(l.name).Append(": ").Append(l.text.Replace("\n", " | ")).Append('\n');
		foreach (UISprite f in UnityEngine.Object.FindObjectsOfType<UISprite>())
			if (f.isActiveAndEnabled && f.type == UISprite.Type.Filled) s.Append(f.name).Append(": fill ").Append(f.fillAmount.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
		Okna okna = Master.instance == null ? null : Master.instance.OknoSkr;
		s.Append("window: ").Append(okna != null && okna.OknoTemp != null ? okna.OknoTemp.name : "none").Append('\n');
		if (EtceteraAndroidManager.openAlert != null) s.Append(EtceteraAndroidManager.openAlert).Append('\n');
		return s.ToString();
	}
}
