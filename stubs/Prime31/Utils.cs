// Stand-in for the Prime31 plugins: Prime31.Utils (logObject writes an object's public fields as JSON to the log).
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions { IncludeFields = true };

		public static void logObject(object obj)
		{
			Debug.Log(JsonSerializer.Serialize(obj, sOptions));
		}
	}
}
