/*
 * Sub-step ids (GuideSubStep.ID, the table's EnumKeys) of the forced guides that GuideWnd tests
 * topForceGuideStep.curSubGuideID against, in the order each guide runs them.
 */
public enum EForceGuide
{
    // 101107 任务 (GUIDESUBSTEP_TASK_0x)
    EForce_EnterTaskMaze = 51,
    EForce_OpenedTaskMaze = 52,
    EForce_TaskPageMaze = 53,

    // 101114 每日任务 (GUIDESUBSTEP_DAYTASK_0x)
    EForce_EnterTask = 111,
    EForce_OpenedTask = 112,
    EForce_TaskPage = 113,

    // 101116 竞技场 (GUIDESUBSTEP_ARENA_01..05)
    EForce_EnterArena = 121,
    EForce_OpenChallenge = 122,
    EForce_ChallengeHand = 123,
    EForce_BeginChallengeBtn = 124,
    EForce_ToChallengeBtn = 125,

    // 101117 竞技场1 (GUIDESUBSTEP_ARENA_06..)
    EForce_OpenedArena = 126,
    EForce_ArenaPage = 127,

    // 101125 阵营 (GUIDESUBSTEP_CAMP0x)
    EForce_EnterCamp = 161,
    EForce_OpenedCamp = 162,
    EForce_Title = 163,
    EForce_CampPage = 164,

    // 101124 好友 (GUIDESUBSTEP_FRIEND_0x)
    EForce_EnterFriend = 241,
    EForce_OpenedFriend = 242,
    EForce_ClickFriendAddBtn = 243,
    EForce_SayHelloToFriend = 244,
    EForce_FriendBar = 245,

    // 101118 每日任务1 (GUIDESUBSTEP_DAYTASK_1x)
    EForce_EnterTask1 = 341,
    EForce_OpenedTask1 = 342,
    EForce_TaskPage1 = 343,

    // 101120 每日任务2 (GUIDESUBSTEP_DAYTASK_2x)
    EForce_EnterTask2 = 351,
    EForce_OpenedTask2 = 352,
    EForce_TaskPage2 = 353,

    // 101131 组队战斗 (GUIDESUBSTEP_TEAM_BATTLE0x)
    EForce_EnterTeamBattle = 371,
    EForce_OpenedTeamBattle = 372,
    EForce_guide_14_BioWin = 373,
    EForce_guide_Page_14_BioWin = 374,

    // 101141 官衔 (GUIDESUBSTEP_OFFICIAL0x)
    EForce_EnterOfficial = 381,
    EForce_OpenedOfficial = 382,
    EForce_OfficialBtn = 383,
    EForce_Official = 384,
}
