// Game language. The ordinal is the saved "language" pref: 0 Korean, 1 English, 2 Russian,
// 3 Chinese. KOREAN and H are other names of HANGLE.
public enum eLangugage
{
	HANGLE,
	ENGLISH,
	RUSIAN,
	CHINESE,
	KOREAN = HANGLE,
	H = HANGLE
}
