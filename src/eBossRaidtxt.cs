// Line index into Language/BossRaid_*.txt: member order is the file's line order.
public enum eBossRaidtxt
{
    OK,
    TITLE,
    START,
    VOLUNTEER,
    LEVEL,
    NAME,
    PLAY_TIME,
    ENTRY,
    JOIN_PARTY,
    ATTACK,
    HERO_SCORE,
    WP,
    ARMOR,
    RG,
    GEM,
    GET,
    NOT_ENOUGH_PEOPLE,
    GOTO_TOWN
}
