// Stand-in for the CodeStage Anti-Cheat Toolkit: ObscuredInt (holds the plain int; no obscuring).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt
	{
		int hiddenValue;

		ObscuredInt(int value)
		{
			hiddenValue = value;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.hiddenValue;
		}

		public override string ToString()
		{
			return hiddenValue.ToString();
		}
	}
}
