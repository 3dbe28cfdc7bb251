/*
 * Helpers for drawing gizmo shapes with Gizmos.DrawLine: a circle built from straight segments
 * around an axis, and a line that ends in a two-stroke arrowhead. Call them from a gizmo-drawing
 * callback.
 */
using System.Linq;
using UnityEngine;

namespace MeltaRa.Utillities
{
    public static class GizmosExtra
    {
        public static void GizmosDrawCircle(Vector3 position, Vector3 up, float size, int divisions)
        {
            var Direction = Vector3.Cross(up, Mathf.Abs(up.normalized.y) < 0.9f ? Vector3.up : Vector3.right).normalized * (up.magnitude * size);
            for (int i = 0; i < divisions; i++)
            {
                // Each pass turns the spoke by 360 / divisions degrees around up. With 4 divisions
                // that is 90 degrees, which draws a square. With 0 divisions the loop never runs.
                var newDir = Quaternion.AngleAxis((360.0f / divisions), up) * Direction;
                Gizmos.DrawLine(position + Direction, position + newDir);
                Direction = newDir;
            }
        }

        public static void GizmosDrawArrow(Vector3 from, Vector3 to, float arrowSize)
        {
            Gizmos.DrawLine(from, to);

            var direction = to - from;
            direction = direction.normalized * arrowSize;

            // Both arrowhead strokes are the scaled direction turned ±45 degrees about Z, so they
            // lie in the XY plane.
            Gizmos.DrawLine(to, to - (Quaternion.Euler(0, 0, 45) * direction));
            Gizmos.DrawLine(to, to - (Quaternion.Euler(0, 0, -45) * direction));
        }
    }
}
