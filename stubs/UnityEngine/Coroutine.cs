// Stand-in for the Unity engine: UnityEngine.Coroutine (handle of a started coroutine; yielding it waits for
// it to finish).
namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Scheduler.Routine m_Routine;

		internal Coroutine(Scheduler.Routine routine)
		{
			m_Routine = routine;
		}
	}
}
