// Stand-in for GoKit's ease types and their curves (Penner's equations). Each curve maps the time
// fraction t (0..1) to the fraction of the way from start to end value; the two punch curves
// leave the start value and come back to it, so a tween with them ends where it began.
using System;

public enum GoEaseType { Linear, QuadIn, QuadOut, QuadInOut, QuartIn, QuartInOut, QuintOut, BackIn, BackOut, ElasticOut, ElasticPunch, Punch }

static class GoEasing
{
	const float Back = 1.70158f;

	internal static float Ease(GoEaseType type, float t)
	{
		float u = 1f - t;
		switch (type)
		{
			case GoEaseType.QuadIn: return t * t;
			case GoEaseType.QuadOut: return 1f - u * u;
			case GoEaseType.QuadInOut: return t < 0.5f ? 2f * t * t : 1f - 2f * u * u;
			case GoEaseType.QuartIn: return t * t * t * t;
			case GoEaseType.QuartInOut: return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * u * u * u * u;
			case GoEaseType.QuintOut: return 1f - u * u * u * u * u;
			case GoEaseType.BackIn: return t * t * ((Back + 1f) * t - Back);
			case GoEaseType.BackOut: return 1f - u * u * ((Back + 1f) * u - Back);
			// a spring past the end and back, period 0.3 of the duration
			case GoEaseType.ElasticOut:
				if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075f) * 2 * Math.PI / 0.3f)) + 1f;
			// the same spring about the start value: out toward the end value, wobbling back to rest
			case GoEaseType.ElasticPunch:
				if (t <= 0f || t >= 1f) return 0f;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin(t * 2 * Math.PI / 0.3f));
			// one push out to the end value and back
			case GoEaseType.Punch:
				if (t <= 0f || t >= 1f) return 0f;
				return (float)Math.Sin(t * Math.PI);
			default: return t;
		}
	}
}
