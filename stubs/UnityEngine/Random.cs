// Stand-in for the Unity engine: UnityEngine.Random (seeded so runs repeat: env GAME_RANDOM_SEED, else a fixed seed).
using System;

namespace UnityEngine
{
	public sealed class Random
	{
		public const int DefaultSeed = 12345;

		static readonly System.Random s_Rng = new System.Random(InitialSeed());

		static int InitialSeed()
		{
			int seed;
			string env = Environment.GetEnvironmentVariable("GAME_RANDOM_SEED");
			if (!string.IsNullOrEmpty(env) && int.TryParse(env.Trim(), out seed))
				return seed;
			return DefaultSeed;
		}

		// 0..1, both ends included.
		public static float value
		{
			get { return (float)(s_Rng.Next() / (double)(int.MaxValue - 1)); }
		}

		// min..max, both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// min..max-1 (max excluded); min when min == max; if min > max, max+1..min.
		public static int Range(int min, int max)
		{
			if (min < max)
				return s_Rng.Next(min, max);
			if (min > max)
				return s_Rng.Next(max, min) + 1;
			return min;
		}
	}
}
