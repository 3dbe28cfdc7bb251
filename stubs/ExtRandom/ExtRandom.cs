// Stand-in for the ExtRandom<T> helper: chance rolls and shuffling, drawn from UnityEngine.Random.
// Chance(a, b) weighs a against b: it is true a times in a + b (Chance(30, 70) is 30%).
using UnityEngine;

public static class ExtRandom<T>
{
	public static bool Chance(int a, int b) { return a > 0 && Random.Range(0, a + Mathf.Max(b, 0)) < a; }
	public static bool Chance(uint a, uint b) { return Chance((int)a, (int)b); }
	public static bool SplitChance() { return Random.Range(0, 2) == 0; }

	// Shuffles the array in place (Fisher-Yates) and returns it.
	public static T[] Shuffle(T[] array)
	{
		for (int i = array.Length - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			T x = array[i]; array[i] = array[j]; array[j] = x;
		}
		return array;
	}
}
