// Stands in for Prime31.Json and Prime31.Utils: JSON through System.Text.Json, public fields included.
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public static class Json
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string encode(object obj) { return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options); }

		public static T decode<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(Json.encode(obj)); }
	}
}
