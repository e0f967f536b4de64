// Stand-in for the CodeStage Anti-Cheat Toolkit: ObscuredFloat (holds the plain float; no obscuring).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredFloat : IEquatable<ObscuredFloat>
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

		public static ObscuredFloat operator ++(ObscuredFloat input)
		{
			return new ObscuredFloat(input.hiddenValue + 1f);
		}

		public static ObscuredFloat operator --(ObscuredFloat input)
		{
			return new ObscuredFloat(input.hiddenValue - 1f);
		}

		public bool Equals(ObscuredFloat other)
		{
			return hiddenValue.Equals(other.hiddenValue);
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredFloat && Equals((ObscuredFloat)obj);
		}

		public override int GetHashCode()
		{
			return hiddenValue.GetHashCode();
		}

		public override string ToString()
		{
			return hiddenValue.ToString();
		}
	}
}
