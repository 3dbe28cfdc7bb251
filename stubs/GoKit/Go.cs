// Stand-in for GoKit's Go: Go.to starts a tween, and a hidden runner object (made on first use,
// kept across scene loads, made again after it has been destroyed) advances every live tween in
// its Update by Time.deltaTime, the scaled time GoKit tweens run on by default.
using System.Collections.Generic;
using UnityEngine;

public static class Go
{
	// the ease of every following Go.to (the callers' configs set none of their own)
	public static GoEaseType defaultEaseType = GoEaseType.Linear;
	internal static readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();
	static GoRunner runner;

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		if (runner == null)
		{
			// the old runner went with the scene of an earlier run, and its tweens with it
			tweens.Clear();
			GameObject go = new GameObject("GoKit");
			Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<GoRunner>();
		}
		GoTween tween = new GoTween(target, duration, config, defaultEaseType);
		tweens.Add(tween);
		return tween;
	}

	public static void removeTween(AbstractGoTween tween) { if (tween != null) tween.destroy(); }

	public static void killAllTweensWithTarget(object target)
	{
		foreach (AbstractGoTween t in tweens.ToArray())
			if (t is GoTween && ((GoTween)t).target == target) t.destroy();
	}

	internal static void Tick(float dt)
	{
		foreach (AbstractGoTween t in tweens.ToArray())
		{
			if (t.done) continue;
			try { t.Advance(dt); }
			catch (System.Exception e) { Debug.LogException(e); t.destroy(); }
		}
	}
}

sealed class GoRunner : MonoBehaviour
{
	void Update() { Go.Tick(Time.deltaTime); }
}
