/*
 * Notification ids under the names these files use: EResType, HeroSceneWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotifConst
{
    public const int OPEN_COIN_WND = 0x7E0128;
    public const int HERO_INIT_NTY = (int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo;
    public const int Hero_Upgrade = 0x7E010C;
    public const int Hero_HeroEvoluation = (int)NET_ID_DEFINE.ID.AckHeroEvolve;
    public const int HERO_TRAIN_ACK = (int)NET_ID_DEFINE.ID.AckHeroStarUp;
    public const int HERO_INFO_UPSOUL_ACK = 0x7E010F;
    public const int Hero_HeroDespawn = (int)NET_ID_DEFINE.ID.GSTNotifyDelHero;
    public const int SKIN_FOSHION_ACK = (int)NET_ID_DEFINE.ID.AckHeroFashionInfo;
    public const int SKIN_LEVEL_UP_ACK = (int)NET_ID_DEFINE.ID.AckBuyHeroFashion;
    public const int SKIN_TO_HERO_ACK = (int)NET_ID_DEFINE.ID.AckWearHeroFashion;
    public const int NTY_NTYPLAYERARTIFACT = (int)NET_ID_DEFINE.ID.AckWearEquip; // ArtifactProxy passes the wear answer on under its id, with the position
    public const int SRV_RESPPLAYERARTIFACTRECOMMEND = 0x7E0115;
    public const int SRV_RESPPLAYERARTIFACTUPGRADE = 0x7E0116;
    public const int CMD_ERROR = 1114117;
    public const int NTY_NTYPLAYERRESNORMALATTR = 0x7E0117;
    public const int SRV_RESPSTONEPETLEVELUP = 0x7E0118;
    public const int SRV_RESPASSISTANTSKILLLEVELUP = (int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp; // the gift skills raised (HeroProxy passes the answer on under its id)
    public const int SRV_RESPHEROREMOVEASSISTSKILL = 0x7E011A;
    public const int SRV_RESPASSISTANTSKILLSETTLEUP = (int)NET_ID_DEFINE.ID.AckGiftLevelUp; // one gift skill raised a level (HeroProxy passes the answer on under its id)
    public const int HERO_INFO_NTY = 0x7E011C;
    public const int HERO_INFO_UPSOUL_NTY = 0x7E011D;
    public const int HEROSKILL_INFO_NTY = 0x7E011E;
    public const int HEROLIST_INFO_NTY = (int)NET_ID_DEFINE.ID.AckHeroList;
    public const int HEROSKILL_UPGRADE_ACK = (int)NET_ID_DEFINE.ID.AckEquipGemInsert; // EquipmentProxy passes the gem inlay answer on under its id
    public const int HERO_LEVELUP = (int)NET_ID_DEFINE.ID.AckHeroLevelUp;
    public const int SRV_RESPCOMPOSEHERO = 0x7E0122;
    public const int SRV_RESPHEROUPLEVELUP = 0x7E0123;
    public const int SRV_RESPHEROSUPERSKILLLEVELUP = (int)NET_ID_DEFINE.ID.AckHeroAwake;
    public const int SRV_RESPARRAYUNLOCK = (int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp;
    public const int SRV_RESPPLAYERCONTSUMEHEROARRAY = (int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel;
    public const int SRV_RESPSWITCHHEROASSIST = (int)NET_ID_DEFINE.ID.AckHeroRebirth;
}
