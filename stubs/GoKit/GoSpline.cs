// Stand-in for GoKit's GoSpline, the path a positionPath tween follows, read from a path file:
// StreamingAssets/<name>.asset beside the program, holding the node count (Int32) and
// then x, y, z (Single) of each node, little-endian. The curve is a Catmull-Rom spline through
// the nodes, walked at an even speed.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public enum GoLookAtType { TargetTransform }

public class GoSpline
{
	const int Steps = 16;
	readonly List<Vector3> points = new List<Vector3>();
	readonly List<float> lengths = new List<float>();

	public GoSpline(string pathAssetName)
	{
		string file = Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets", pathAssetName + ".asset");
		List<Vector3> nodes = new List<Vector3>();
		if (!File.Exists(file)) Debug.LogError("GoSpline: no path file " + Path.GetFullPath(file));
		else
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				int n = r.ReadInt32();
				for (int i = 0; i < n; i++) nodes.Add(new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle()));
			}
		for (int i = 0; i + 1 < nodes.Count; i++)
		{
			Vector3 p0 = nodes[i > 0 ? i - 1 : i], p1 = nodes[i], p2 = nodes[i + 1], p3 = nodes[i + 2 < nodes.Count ? i + 2 : i + 1];
			for (int s = 0; s < Steps; s++)
			{
				float t = (float)s / Steps;
				points.Add(0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t)));
			}
		}
		if (nodes.Count > 0) points.Add(nodes[nodes.Count - 1]);
		float total = 0;
		for (int i = 0; i < points.Count; i++)
		{
			if (i > 0) total += Vector3.Distance(points[i - 1], points[i]);
			lengths.Add(total);
		}
	}

	// the point at fraction t of the length of the path
	internal Vector3 PointAt(float t)
	{
		if (points.Count == 0) return Vector3.zero;
		float d = Mathf.Clamp01(t) * lengths[lengths.Count - 1];
		for (int i = 1; i < points.Count; i++)
			if (lengths[i] >= d)
			{
				float seg = lengths[i] - lengths[i - 1];
				return seg > 0 ? points[i - 1] + (points[i] - points[i - 1]) * ((d - lengths[i - 1]) / seg) : points[i];
			}
		return points[points.Count - 1];
	}
}
