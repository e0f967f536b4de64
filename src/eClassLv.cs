// Grade band of a random equipment box.
public enum eClassLv
{
	S_MIN
}
