// Stand-in for the Unity engine: UnityEngine.LayerMask (layer names: Unity's built-in ones, any other name a stable number 8..31).
namespace UnityEngine
{
	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			if (layerName == null)
				return -1;
			switch (layerName)
			{
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				case "UI": return 5;
			}
			// FNV-1a over the name: the same name gives the same layer in every run.
			uint hash = 2166136261;
			foreach (char c in layerName)
			{
				hash ^= c;
				hash *= 16777619;
			}
			return 8 + (int)(hash % 24);
		}
	}
}
