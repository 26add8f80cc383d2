/*
 * Guide milestones GameServerProxy.SendRecordGuidePoint reports to the server, for the guides
 * that name them. Their ids are ones the other record calls leave free.
 */
public static class GuidePointFlag
{
    // 101127 矿石
    public const byte GPF_MINE_START = 30;
    // 101135 天赋
    public const byte GPF_TALENT_CLICKED = 36;
    // 101136 神矿
    public const byte GPF_ROCK_CLICKED = 37;
    // 101137 宝石镶嵌
    public const byte GPF_SKILL_OPEN = 39;
    // 101140 武器升星
    public const byte GPF_ARTIFACT_START = 41;
}
