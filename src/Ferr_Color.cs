/*
 * Converts between Unity Color values and eight-digit RRGGBBAA hex strings, mapping each two-digit
 * byte to a 0–1 channel and back.
 */
using UnityEngine;

/// <summary>
/// Helper for color transformation
/// </summary>
public static class Ferr_Color {
	/// <summary>
	/// Get Color from hex string
	/// </summary>
	/// <param name="aHex">Hex string 8 chars len. Format XXXXXXXX </param>
	/// <returns><see cref="Color"/> representation 0.0 - 1.0 range </returns>
	public static Color FromHex(string aHex) {
		// Any length other than eight returns plain red instead of parsing, so a six-digit RGB
		// string also yields red.
		if (aHex.Length != 8) return Color.red;
		return new Color(
			(float)System.Convert.ToInt32(string.Empty + aHex[0] + aHex[1], 16) / 255f,
			(float)System.Convert.ToInt32(string.Empty + aHex[2] + aHex[3], 16) / 255f,
			(float)System.Convert.ToInt32(string.Empty + aHex[4] + aHex[5], 16) / 255f,
			(float)System.Convert.ToInt32(string.Empty + aHex[6] + aHex[7], 16) / 255f
			);
	}

	/// <summary>
	/// Get Hex string from <see cref="Color"/>
	/// </summary>
	/// <param name="aColor">Color .r .g .b. .a </param>
	/// <returns>Hex string. Format XXXXXXXX</returns>
	public static string ToHex(Color aColor) {
		// Each channel is scaled by 255 and truncated, so 0.5 gives 127, written as 7F.
		return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", (int)(aColor.r * 255f), (int)(aColor.g * 255f), (int)(aColor.b * 255f), (int)(aColor.a * 255f));
	}
}
