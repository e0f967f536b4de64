// Stand-in for the Unity engine: UnityEngine.AsyncOperation (a level load started with LoadLevelAsync; done
// once the level is loaded at the end of the frame).
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;

		internal AsyncOperation()
		{
		}

		public bool isDone { get { return m_IsDone; } }
	}
}
