// The saved "language" pref as the wing name table reads it: 0 Korean, 1 English, 2 Russian,
// 3 Chinese.
public enum e_GameResourceLanguage
{
	Korean,
	english,
	Russian,
	China
}
