// Kind of input event a UI object sends through PNGUIEventManager.
public enum eEventType
{
	BUTTON,
	JOYSTIC,
	EVENT_MESSAGE
}
