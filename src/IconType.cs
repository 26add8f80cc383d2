/*
 * What an icon made by ResourceManager.GetIconByKey shows; IconManager.JudgeIconType picks the
 * table (hero, item, equipment, monster, skill, coin, player) and the frame from it.
 */
public enum IconType
{
    EquipIcon,
    HeroIcon,
    MonsterIcon,
    ItemIcon,
    GemIcon,
    HeroDebrisIcon,
    MountEquipIcon,
    HeroSkillIcon,
    CoinIcon,
    PlayerIcon,
}
