// Stand-in for the Unity engine: UnityEngine.WWWForm (the fields of a POST request, in order).
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly Dictionary<string, string> m_Fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value)
		{
			m_Fields[fieldName] = value ?? string.Empty;
		}

		public void AddField(string fieldName, int i)
		{
			m_Fields[fieldName] = i.ToString(CultureInfo.InvariantCulture);
		}
	}
}
