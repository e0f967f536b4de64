// The saved "language" pref as the CSV name tables read it: 0 Korean, 1 English, 2 Russian,
// 3 Chinese. KOREA is another name of KR.
public enum eLanguageType
{
	KR,
	US,
	RU,
	CN,
	KOREA = KR
}
