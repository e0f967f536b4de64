// Line index into Language/TimeAtk_*.txt: member order is the file's line order.
public enum eTimeAtk
{
    TITLE
}
