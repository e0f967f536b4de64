// Item grade, lowest first: C < B < A < S < SS < SSS, then T (class-up ends at T or above) and
// SKY_BLUE (a label colour only). The CSV grade strings are member names (Enum.Parse), and the
// saved grade is the ordinal, so a missing pref (0) reads as C.
public enum eItemClass
{
	C,
	B,
	A,
	S,
	SS,
	SSS,
	T,
	SKY_BLUE
}
