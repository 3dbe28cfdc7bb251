// Stand-in for MeltaRa's trail effects (MeltaRa.Effects.Trails): TrailRenderer_Base and its kinds
// Trail, SmokeTrail, SmoothTrail and SmokePlume. While Emit is on, a trail leaves a point where it
// is each frame; points fade after a second, and a smoke plume's points are pushed by ConstantForce.
// The points are kept; nothing is drawn (the MeshRenderer holds the sorting layer and order).
using System.Collections.Generic;
using UnityEngine;

namespace MeltaRa.Effects.Trails
{
	[RequireComponent(typeof(MeshRenderer))]
	public abstract class TrailRenderer_Base : MonoBehaviour
	{
		const float Lifetime = 1f;

		protected class Point { public Vector3 position, velocity; public float born; }

		public bool Emit = true;
		protected readonly List<Point> points = new List<Point>();

		protected virtual Vector3 Force { get { return Vector3.zero; } }

		void LateUpdate()
		{
			float dt = Time.deltaTime;
			points.RemoveAll(p => Time.time - p.born > Lifetime);
			foreach (Point p in points)
			{
				p.velocity += Force * dt;
				p.position += p.velocity * dt;
			}
			if (Emit) points.Add(new Point { position = transform.position, born = Time.time });
		}

		// Removes every point; emitState says whether the trail emits afterwards.
		public void ClearSystem(bool emitState)
		{
			points.Clear();
			Emit = emitState;
		}

		// Moves the points already left by the given offset (when the emitter jumps).
		public void Translate(Vector3 t)
		{
			foreach (Point p in points) p.position += t;
		}
	}

	public class Trail : TrailRenderer_Base { }
	public class SmokeTrail : TrailRenderer_Base { }
	public class SmoothTrail : TrailRenderer_Base { }

	public class SmokePlume : TrailRenderer_Base
	{
		public Vector3 ConstantForce;
		protected override Vector3 Force { get { return ConstantForce; } }
	}
}
