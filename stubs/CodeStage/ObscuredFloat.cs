// Stand-in for the CodeStage Anti-Cheat Toolkit: ObscuredFloat (holds the plain float; no obscuring).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredFloat
	{
		float hiddenValue;

		ObscuredFloat(float value)
		{
			hiddenValue = value;
		}

		public static implicit operator ObscuredFloat(float value)
		{
			return new ObscuredFloat(value);
		}

		public static implicit operator float(ObscuredFloat value)
		{
			return value.hiddenValue;
		}

		public override string ToString()
		{
			return hiddenValue.ToString();
		}
	}
}
