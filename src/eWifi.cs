// Line index into Language/WifiZone_*.txt: member order is the file's line order.
public enum eWifi
{
    OK,
    TITIE,
    CONTENT
}
