// Stand-in for GoKit's tweens: AbstractGoTween keeps the clock (delay, iterations, ping-pong,
// pausing, completion, destruction) and GoTween moves the properties of its target that its
// config names. A tween whose target has been destroyed is dropped without a word.
using System;
using System.Collections.Generic;

public enum GoLoopType { PingPong }

public abstract class AbstractGoTween
{
	internal float duration, delay, elapsed;
	internal int iterations = 1;
	internal bool pingPong, begun, paused, done;
	internal Action<AbstractGoTween> completeHandler;

	public void pause() { paused = true; }
	public void play() { paused = false; }

	public void destroy()
	{
		done = true;
		Go.tweens.Remove(this);
	}

	internal abstract bool TargetGone();
	internal abstract void Begin();
	// t runs 0..1 through one iteration (backwards on the way back of a ping-pong)
	internal abstract void Apply(float t);

	internal void Advance(float dt)
	{
		if (TargetGone()) { destroy(); return; }
		if (paused) return;
		if (delay > 0)
		{
			delay -= dt;
			if (delay > 0) return;
			dt = -delay;
			delay = 0;
		}
		if (!begun) { begun = true; Begin(); }
		elapsed += dt;
		if (iterations >= 0 && elapsed >= duration * iterations)
		{
			Apply(pingPong && iterations % 2 == 0 ? 0f : 1f);
			destroy();
			if (completeHandler != null) completeHandler(this);
			return;
		}
		int i = duration > 0 ? (int)(elapsed / duration) : 0;
		float t = duration > 0 ? elapsed / duration - i : 1f;
		Apply(pingPong && i % 2 == 1 ? 1f - t : t);
	}
}

public class GoTween : AbstractGoTween
{
	internal readonly object target;
	readonly GoEaseType ease;
	readonly List<GoTweenProperty> properties;

	internal GoTween(object target, float duration, GoTweenConfig config, GoEaseType ease)
	{
		this.target = target;
		this.duration = duration;
		this.ease = ease;
		properties = config.properties;
		delay = config.delay;
		iterations = config.iterations;
		pingPong = config.pingPong;
		completeHandler = config.completeHandler;
	}

	internal override bool TargetGone() { return target == null || target is UnityEngine.Object && (UnityEngine.Object)target == null; }
	internal override void Begin() { foreach (GoTweenProperty p in properties) p.Begin(target); }
	internal override void Apply(float t)
	{
		float f = GoEasing.Ease(ease, t);
		foreach (GoTweenProperty p in properties) p.Apply(f);
	}
}
