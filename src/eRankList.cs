// Line index into Language/Rank_*.txt: member order is the file's line order.
public enum eRankList
{
    OK,
    Rank,
    NAME,
    CHAPTER,
    SPEND_TIME,
    ABILITY,
    DETAIL,
    LEVEL,
    ATK,
    DEF,
    HP,
    MY_EQUIP,
    VISIT,
    Error_Title,
    Error_CODE,
    ATTEMP_AGAIN
}
