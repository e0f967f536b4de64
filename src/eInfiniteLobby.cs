// Line index into Language/InfiniteLobby_*.txt: member order is the file's line order.
public enum eInfiniteLobby
{
    TITLE
}
