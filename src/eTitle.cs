// Line index into Language/Title_*.txt: member order is the file's line order.
public enum eTitle
{
    OK,
    Title,
    CONTENT,
    EXPLANE_YOUHAVE_UPDATE_FILE,
    FRAUD_NOTIC
}
