// State of a DHControl event (no state is named by the code).
public enum eEventState
{
}
