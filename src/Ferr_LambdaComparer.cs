/*
 * Adapts a two-argument comparison function to IComparer<T>, so a lambda can be passed where
 * sorting APIs expect a comparer object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Comparer built from a comparison function.
/// </summary>
public class Ferr_LambdaComparer<T> : IComparer<T> {
	#region Private Fields

	/// <summary>
	/// The function alone decides order: negative puts x first, zero means equal, positive puts y
	/// first; Compare forwards both arguments unchanged.
	/// </summary>
	private readonly Func<T, T, int> func;

	#endregion Private Fields

	#region Public Constructors

	/// <summary>
	/// Initializes a new instance of the LambdaComparer class.
	/// </summary>
	/// <param name="comparerFunc">Comparer func</param>
	public Ferr_LambdaComparer(Func<T, T, int> comparerFunc) { this.func = comparerFunc; }

	#endregion Public Constructors

	#region Public Methods

	/// <summary>
	/// Compares the specified instances.
	/// </summary>
	/// <param name="x">Instance x.</param>
	/// <param name="y">Instance y.</param>
	/// <returns>Comparison result.</returns>
	public int Compare(T x, T y) { return this.func.Invoke(x, y); }

	#endregion Public Methods
}
