/*
 * Magical box kinds a draw request names (HeroRecruitProxy.SendReqMagicalBox).
 */
public enum NMagicalBoxType
{
    B_MAGICAL_BOX_NORMAL = 1,
    B_MAGICAL_BOX_BIG = 2,
}
