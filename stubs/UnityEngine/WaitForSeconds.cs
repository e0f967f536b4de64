// Stand-in for the Unity engine: UnityEngine.WaitForSeconds (resumes a coroutine after that much scaled time).
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}
}
