// Why a Heyzap ad was shown (no value is named by the code).
public enum eHeyzapState
{
}
