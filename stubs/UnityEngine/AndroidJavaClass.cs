// Stand-in for the Unity engine: UnityEngine.AndroidJavaClass (there is no Android: see AndroidJavaObject).
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
