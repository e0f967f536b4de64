// Line index into Language/ExploreLobby_*.txt: member order is the file's line order.
public enum eExploreLobby
{
    MY_RANK,
    MY_NAME,
    MY_CLEAR_TIME,
    INFO,
    GAME_START,
    STEP
}
