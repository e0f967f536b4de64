// Stand-in for the Unity engine: UnityEngine.WWW. A request to the game server's host goes to the GameServer
// stand-in in-process (path and form fields in, text out); any other address, or any while the device is
// offline (GAME_NETWORK=off), fails as an unreachable network would ("Could not resolve host"). The request is
// answered when it is made and the WWW is done on the next frame (a coroutine that yields it resumes then).
using System;
using System.Text;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		readonly string m_Text;
		readonly string m_Error;
		readonly int m_Frame;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			m_Frame = Time.s_FrameCount;
			if (!Application.NetworkOff && GameServer.Server.Handles(url))
			{
				string error;
				string reply = GameServer.Server.Request(url, form != null ? form.m_Fields : null, out error);
				m_Text = reply ?? string.Empty;
				m_Error = reply == null ? (error ?? "Unknown error") : null;
			}
			else
			{
				m_Text = string.Empty;
				m_Error = "Could not resolve host";
			}
		}

		public bool isDone { get { return Time.s_FrameCount > m_Frame; } }

		public string text { get { return m_Text; } }

		public string error { get { return m_Error; } }

		public byte[] bytes { get { return Encoding.UTF8.GetBytes(m_Text); } }

		public int size { get { return bytes.Length; } }

		public void Dispose()
		{
		}
	}
}
