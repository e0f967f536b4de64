// Line index into Language/Intro_*.txt: lines 0..6; DHIntroManager reads lines 7..17 as (eIntroSinario)(6 + i).
public enum eIntroSinario
{
    SARA_TALK,
    SINARIO1,
    SINARIO2,
    SINARIO3,
    SINARIO4,
    SINARIO5,
    SINARIO6
}
