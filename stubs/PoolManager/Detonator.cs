// Stand-in for the Detonator component that comes with PoolManager's examples (PathologicalGames):
// it holds the blast's current range and its largest range.
using UnityEngine;

namespace PathologicalGames
{
	public class Detonator : MonoBehaviour
	{
		public Vector3 range;
		public Vector3 maxRange;
	}
}
