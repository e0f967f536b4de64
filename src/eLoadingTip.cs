// Line index into Language/LoadingTip_*.txt: CH_1..CH_22 are lines 0..21 (DHLoaderScene casts Random.Range(1, 22)).
public enum eLoadingTip
{
    CH_1,
    CH_2,
    CH_3,
    CH_4,
    CH_5,
    CH_6,
    CH_7,
    CH_8,
    CH_9,
    CH_10,
    CH_11,
    CH_12,
    CH_13,
    CH_14,
    CH_15,
    CH_16,
    CH_17,
    CH_18,
    CH_19,
    CH_20,
    CH_21,
    CH_22
}
