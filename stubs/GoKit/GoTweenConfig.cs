// Stand-in for GoKit's GoTweenConfig: the fluent list of what a tween moves (transform
// properties, a shake, a path, a material colour, or a named float/int/Color property or field
// whose setter runs every frame) and how (delay, iterations, completion handler). Each property
// takes its start value when the tween begins, after its delay; a relative one moves by the
// value given instead of to it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum GoShakeType { Position }

public class GoTweenConfig
{
	internal readonly List<GoTweenProperty> properties = new List<GoTweenProperty>();
	internal float delay;
	internal int iterations = 1;
	internal bool pingPong;
	internal Action<AbstractGoTween> completeHandler;

	GoTweenConfig Add(GoTweenProperty p) { properties.Add(p); return this; }

	public GoTweenConfig position(Vector3 endValue, bool isRelative = false)
	{
		return Add(new GoVectorProperty(t => t.position, (t, v) => t.position = v, endValue, isRelative));
	}
	public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false)
	{
		return Add(new GoVectorProperty(t => t.localPosition, (t, v) => t.localPosition = v, endValue, isRelative));
	}
	public GoTweenConfig scale(Vector3 endValue, bool isRelative = false)
	{
		return Add(new GoVectorProperty(t => t.localScale, (t, v) => t.localScale = v, endValue, isRelative));
	}
	public GoTweenConfig localEulerAngles(Vector3 endValue, bool isRelative = false)
	{
		return Add(new GoVectorProperty(t => t.localEulerAngles, (t, v) => t.localEulerAngles = v, endValue, isRelative));
	}
	public GoTweenConfig localRotation(Vector3 endValue, bool isRelative = false) { return Add(new GoRotationProperty(endValue, isRelative)); }
	public GoTweenConfig shake(Vector3 shakeMagnitude, GoShakeType shakeType, int frameMod, bool useLocalProperties)
	{
		return Add(new GoShakeProperty(shakeMagnitude, frameMod, useLocalProperties));
	}
	public GoTweenConfig positionPath(GoSpline path, bool isRelative, GoLookAtType lookAtType, Transform lookTarget)
	{
		return Add(new GoPathProperty(path, isRelative, lookTarget));
	}
	public GoTweenConfig materialColor(Color endValue) { return Add(new GoMaterialColorProperty(endValue)); }
	public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative = false) { return Add(new GoMemberProperty(propertyName, endValue, isRelative)); }
	public GoTweenConfig intProp(string propertyName, int endValue, bool isRelative = false) { return Add(new GoMemberProperty(propertyName, endValue, isRelative)); }
	public GoTweenConfig colorProp(string propertyName, Color endValue, bool isRelative = false) { return Add(new GoMemberProperty(propertyName, endValue, isRelative)); }

	public GoTweenConfig setDelay(float seconds) { delay = seconds; return this; }
	public GoTweenConfig setIterations(int iterations, GoLoopType loopType)
	{
		this.iterations = iterations;
		pingPong = loopType == GoLoopType.PingPong;
		return this;
	}
	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete) { completeHandler = onComplete; return this; }
}

abstract class GoTweenProperty
{
	internal abstract void Begin(object target);
	// f: the eased fraction of the way from the start value to the end value
	internal abstract void Apply(float f);
	protected static Transform TransformOf(object target) { return ((Component)target).transform; }
}

sealed class GoVectorProperty : GoTweenProperty
{
	readonly Func<Transform, Vector3> get;
	readonly Action<Transform, Vector3> set;
	readonly Vector3 end;
	readonly bool relative;
	Transform tr;
	Vector3 start, diff;

	internal GoVectorProperty(Func<Transform, Vector3> get, Action<Transform, Vector3> set, Vector3 end, bool relative)
	{
		this.get = get; this.set = set; this.end = end; this.relative = relative;
	}
	internal override void Begin(object target)
	{
		tr = TransformOf(target);
		start = get(tr);
		diff = relative ? end : end - start;
	}
	internal override void Apply(float f) { set(tr, start + diff * f); }
}

// turns the local rotation the short way round to the angles given
sealed class GoRotationProperty : GoTweenProperty
{
	readonly Vector3 end;
	readonly bool relative;
	Transform tr;
	Quaternion from, to;

	internal GoRotationProperty(Vector3 end, bool relative) { this.end = end; this.relative = relative; }
	internal override void Begin(object target)
	{
		tr = TransformOf(target);
		from = tr.localRotation;
		to = relative ? from * Quaternion.Euler(end) : Quaternion.Euler(end);
	}
	internal override void Apply(float f)
	{
		Quaternion b = to;
		float dot = from.x * b.x + from.y * b.y + from.z * b.z + from.w * b.w;
		if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
		float ka = 1f - f, kb = f;
		if (dot < 0.9995f)
		{
			double angle = Math.Acos(dot), sin = Math.Sin(angle);
			ka = (float)(Math.Sin(ka * angle) / sin);
			kb = (float)(Math.Sin(kb * angle) / sin);
		}
		Quaternion q = new Quaternion(ka * from.x + kb * b.x, ka * from.y + kb * b.y, ka * from.z + kb * b.z, ka * from.w + kb * b.w);
		float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		tr.localRotation = new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
	}
}

// shakes the position about where it was, every frameMod-th frame, less and less as the eased
// fraction nears 1, and leaves it there at the end
sealed class GoShakeProperty : GoTweenProperty
{
	readonly Vector3 magnitude;
	readonly int frameMod;
	readonly bool local;
	Transform tr;
	Vector3 origin;

	internal GoShakeProperty(Vector3 magnitude, int frameMod, bool local)
	{
		this.magnitude = magnitude; this.frameMod = Math.Max(1, frameMod); this.local = local;
	}
	internal override void Begin(object target)
	{
		tr = TransformOf(target);
		origin = local ? tr.localPosition : tr.position;
	}
	internal override void Apply(float f)
	{
		if (f < 1f && Time.frameCount % frameMod != 0) return;
		float k = Math.Max(0f, 1f - f);
		Vector3 p = origin + new Vector3(UnityEngine.Random.Range(-1f, 1f) * magnitude.x, UnityEngine.Random.Range(-1f, 1f) * magnitude.y, UnityEngine.Random.Range(-1f, 1f) * magnitude.z) * k;
		if (local) tr.localPosition = p; else tr.position = p;
	}
}

// moves the position along the spline (a relative path starts where the target stands) and
// turns the target toward the look target
sealed class GoPathProperty : GoTweenProperty
{
	readonly GoSpline path;
	readonly bool relative;
	readonly Transform lookTarget;
	Transform tr;
	Vector3 offset;

	internal GoPathProperty(GoSpline path, bool relative, Transform lookTarget) { this.path = path; this.relative = relative; this.lookTarget = lookTarget; }
	internal override void Begin(object target)
	{
		tr = TransformOf(target);
		offset = relative ? tr.position - path.PointAt(0f) : Vector3.zero;
	}
	internal override void Apply(float f)
	{
		tr.position = path.PointAt(f) + offset;
		if (lookTarget != null) tr.LookAt(lookTarget.position);
	}
}

sealed class GoMaterialColorProperty : GoTweenProperty
{
	readonly Color end;
	Material material;
	Color start;

	internal GoMaterialColorProperty(Color end) { this.end = end; }
	internal override void Begin(object target)
	{
		Renderer r = ((Component)target).renderer;
		if (r == null) { Debug.LogError("GoKit materialColor: " + target + " has no renderer"); return; }
		material = r.material;
		start = material.color;
	}
	internal override void Apply(float f) { if (material != null) material.color = start + (end - start) * f; }
}

// a public float, int or Color property or field of the target, set through its setter each frame
sealed class GoMemberProperty : GoTweenProperty
{
	readonly string name;
	readonly object end;
	readonly bool relative;
	object target, start;
	PropertyInfo property;
	FieldInfo field;

	internal GoMemberProperty(string name, object end, bool relative) { this.name = name; this.end = end; this.relative = relative; }
	internal override void Begin(object target)
	{
		this.target = target;
		property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
		if (property == null) field = target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
		if (property == null && field == null) { Debug.LogError("GoKit: " + target.GetType().Name + " has no public property or field " + name); return; }
		start = property != null ? property.GetValue(target) : field.GetValue(target);
	}
	internal override void Apply(float f)
	{
		if (property == null && field == null) return;
		object v;
		if (end is float) { float s = (float)start; v = s + (relative ? (float)end : (float)end - s) * f; }
		else if (end is int) { int s = (int)start; v = (int)Math.Round(s + (relative ? (int)end : (int)end - s) * f); }
		else { Color s = (Color)start; v = s + (relative ? (Color)end : (Color)end - s) * f; }
		if (property != null) property.SetValue(target, v); else field.SetValue(target, v);
	}
}
