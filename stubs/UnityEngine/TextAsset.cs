// Stand-in for the Unity engine: UnityEngine.TextAsset (a .txt file under the Resources folder).
namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string m_Text = string.Empty;

		internal TextAsset()
		{
		}

		public string text { get { return m_Text; } }

		public override string ToString()
		{
			return m_Text;
		}
	}
}
