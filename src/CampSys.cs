/*
 * The systems whose rules CampInstructionWnd shows: it is opened with one of them and looks up the
 * Rules row of that id (the camp crossing rules are row 305, which CampThroughRewardComponent reads
 * too). CampJIFEN, CampHuanYuan and CampWar are the camp activities whose ranks CampRankItem shows
 * (the camp battle opens CampRankWnd with activity 5). No shipped table names the other ids; they
 * stand beside those two.
 */
public enum CampSys
{
    CampTurntable = 301,
    CampGrain = 302,
    CampBattle = 303,
    CampThrought = 305,
    Arena = 306,
    Tower = 307,
    Travel = 308,
    Guild = 309,
    GuildPVE = 310,
    GuildWar = 311,
    Team = 312,
    Home = 313,
    Mount = 314,
    WorldBoss = 315,
    Relics = 316,
    SnowMan = 317,
    WuShuang = 318,

    CampJIFEN = 3,
    CampHuanYuan = 4,
    CampWar = 5,
}
