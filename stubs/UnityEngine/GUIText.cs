// Stand-in for the Unity engine: UnityEngine.GUIText (keeps its text; nothing is drawn).
namespace UnityEngine
{
	public sealed class GUIText : GUIElement
	{
		internal string m_Text = string.Empty;

		public string text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
	}
}
