// Line index into Language/ExploreChapter_*.txt: member order is the file's line order.
public enum eExploreRank
{
    OK,
    LEVEL_SELECT_TITLE,
    LEVEL_SELCCT_CONTENT
}
