/*
 * Values of the SubGuideStep column of GuideSubStep: what a sub-step of a level guide does. The
 * level guide handlers switch on it.
 */
public enum SD6001_GUIDE_STEP
{
    FIRST_BATTLE_TIPS = 1,
    FIRST_BATTLE_WATER1_TIPS,
    FIRST_BATTLE_FIRE_TIPS,
    FIRST_BATTLE_FIRE1_TIPS,
    FIRST_BATTLE_FIRE2_TIPS,
    FIRST_JUMP,
    FIRST_CLICK_MAP,
    FIRST_COMMONLINK,
    FIRST_OPEN_PVE_SCENE,
    FIRST_OPEN_PVE_GUARD_BOSS,
    FIRST_START_BATTLE,
    FIRST_START_GUARD_BATTLE,
    FIRST_BATTLE_SWEEP,
    FIRST_END_BATTLE,
    HUICHENG_BATTLE,
}
