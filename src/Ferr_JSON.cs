/*
 * Parses JSON text into Ferr_JSONValue trees and builds flat values from an object's public
 * fields. Parse resets the shared failed and error flags and hands the text to
 * Ferr_JSONValue.FromString. Ferr_JSONObject reads one name-value pair by splitting on the
 * outermost colon with _Split, which skips delimiters inside quotes and nested braces or brackets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class Ferr_JSONObject {
	public string name;
	public Ferr_JSONValue val;

	public Ferr_JSONObject(string aText) {
		FromString(aText);
	}

	public Ferr_JSONObject(string aName, Ferr_JSONValue aVal) {
		name = aName;
		val = aVal;
	}

	public void FromString(string aText) {
		aText = aText.Trim();
		string[] split = Ferr_JSON._Split(aText, ':', true);
		// Exactly one top-level colon is required; a pair with no colon, or with a second colon
		// outside quotes and brackets, throws.
		if (split.Length != 2) throw new System.Exception("Bad JSON Object: "+aText);
		name = split[0].Trim().Replace("\"", string.Empty);
		val = new Ferr_JSONValue();
		val.FromString(split[1]);
	}

	public override string ToString() {
		return "\"" + name + "\":" + ((val == null) ? ("null") : (val.ToString()));
	}
}

public static class Ferr_JSON {
	public static bool failed = false;
	public static System.Exception error = null;

	public static Ferr_JSONValue Parse(string aText) {
		Ferr_JSONValue result = null;
		failed = false; error = null;

		try {
			result = new Ferr_JSONValue();
			result.FromString(aText);
		}catch(System.Exception _error) {
			error = _error;
			failed = true;
		}

		// The flags are static, so they describe only the latest call; on failure the partly
		// filled value is returned rather than null, so callers must check failed.
		return result;
	}

	/// <summary>
	/// Serialize simple object into JSON
	/// </summary>
	/// <param name="obj">Object that contain only primitive types or strings. May crash, if object contain more complex offspring.</param>
	/// <returns>JSON Value</returns>
	public static Ferr_JSONValue MakeShallow(object obj) {
		System.Type type = obj.GetType();		

		// fields
		FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);

		Ferr_JSONValue result = new Ferr_JSONValue();

		for(int i = 0; i < fields.Length; i++) {			
			object lval = fields[i].GetValue(obj);
			// Integers, doubles and longs all become float, so a long such as 16777217 comes out
			// as 16777216.
			if (lval is float || lval is int || lval is double || lval is long) { // make all numerics float
				result[fields[i].Name] = System.Convert.ToSingle(lval);
			}else if (lval is string || lval == null) { // strings just strings, null as null
				result[fields[i].Name] = (string)lval;
			}else if (lval is bool) {
				result[fields[i].Name] = (bool)lval;
			}else { // anything else as its string form
				result[fields[i].Name] = lval.ToString();
			}
		}

		return result;
	}

	public static string[] _Split(string aText, char aDelimeter, bool aOuterOnly = false) {
		List<string> result = new List<string>();
		string curr = string.Empty;
		bool sulp = false, esc = false;
		int level = 0;
		for (int i = 0; i < aText.Length; i++) {
			if (aText[i] == '"' && !esc) sulp = !sulp;
			esc = sulp && !esc && aText[i] == '\\';

			if (aText[i] == '{' || aText[i] == '[') level++;
			if (aText[i] == '}' || aText[i] == ']') level--;

			// With aOuterOnly, splitting "a":{"b":1} on ':' gives "a" and {"b":1}, because the
			// inner colon sits at level 1 and stays in the current segment.
			if (!aOuterOnly || level <= 0) {
				if (!sulp && aText[i] == aDelimeter) {
					result.Add(curr);
					curr = string.Empty;
					continue;
				}
			}

			curr += aText[i];
		}

		// A trailing empty segment is dropped, so text that ends in the delimiter yields no final
		// empty entry.
		if (curr != string.Empty) result.Add(curr);

		return result.ToArray();
	}
}
