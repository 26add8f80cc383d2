/*
 * Routes a MODULE value to the window, scene or server request that shows that part of the game,
 * with JumpToModule as the single entry point. Each case fetches proxies through Facade.Instance,
 * sends any needed requests, sets static flags that the target window reads, then opens the window
 * through Game.GetUIManager(). Cases that switch scenes send a SHOW_SCENELOADING notification
 * carrying a delegate, and the scene is entered inside that delegate, not in the case itself. Many
 * cases first call ResetToMainScene to bring back the main scene and main window. The type
 * expected in userData depends on the module: a numeric string for some, a boxed int for others.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;


public class ModuleJumpManager : MonoBehaviour
{
	/// <summary>
	/// Jump targets. Explicit values start blocks, and each unassigned member is one more than the
	/// member before it, so ID_MODULE_MAIN_CHAT is 41217, ID_MODULE_ROLE_PIC is 0xb201 and
	/// ID_MODULE_SHOP1 to ID_MODULE_SHOP6 are 0xbd01 to 0xbd06.
	/// </summary>
	public enum MODULE
	{
		NONE,
		/// <summary>
		/// 41200 + 16 gives 41216, which places this member outside the 0xb100-and-up hex blocks
		/// used by the rest of the list.
		/// </summary>
		ID_MODULE_MAIN = 41200 + 16,
		ID_MODULE_MAIN_CHAT,
		ID_MODULE_HERO = 0xb100,
		ID_MODULE_ROLE = 0xb200,
		ID_MODULE_ROLE_PIC,
		ID_MODULE_BATTLE = 0xb300,
		/// <summary>
		/// Follows ID_MODULE_BATTLE, so ID_MODULE_PVEMu is 0xb301, ID_MODULE_PVEScene is 0xb302 and
		/// ID_MODULE_PVEGetReward is 0xb303.
		/// </summary>
		ID_MODULE_PVEMu,	
		ID_MODULE_PVEScene,
		ID_MODULE_PVEGetReward,	
		ID_MODULE_PVELEVEL = 0xb30a,
		ID_MODULE_CARBON = 0xba00, // 军团副本
		ID_MODULE_BAG = 0xb400,
		ID_MODULE_EQUIP = 0xb500,
		/// <summary>
		/// The equipment sub-pages run from 0xb501 (intensify) to 0xb504 (inlay).
		/// </summary>
		ID_MODULE_EQUIP_INTENSIFY,
		ID_MODULE_EQUIP_FORGE,
		ID_MODULE_EQUIP_QUNCH,
		ID_MODULE_EQUIP_INLAY,		// 镶嵌
		ID_MODULE_PET = 0xb600,
		ID_MODULE_MOUNT = 0xb700,
		ID_MODULE_FRAG = 0xb800,
		ID_MODULE_MAIL = 0xb900,
		ID_MODULE_FRIEND = 0xbb00,
		ID_MODULE_SKILL = 0xbc00,
		ID_MODULE_SHOP  = 0xbd00,
		ID_MODULE_SHOP1,
		ID_MODULE_SHOP2,
		ID_MODULE_SHOP3,
		ID_MODULE_SHOP4,
		ID_MODULE_SHOP5,
		ID_MODULE_SHOP6,
		ID_MODULE_ARENA = 0xbe00,
		ID_MODULE_TRIALS = 0xbf00,
		ID_MODULE_DBDATA = 0xc000,
		ID_MODULE_GM = 0xc100,
		ID_MODULE_VIP = 0xc200,
		/// <summary>
		/// ID_VIP_PAY is 0xc201 and ID_VIP_GIFT is 0xc202, both inside the VIP block.
		/// </summary>
		ID_VIP_PAY,
		ID_VIP_GIFT,

		ID_MODULE_RECYCLE = 0xc300,
		ID_DAY_PAY_GIFT = 0xd201,	// 每日充值

		ID_MODULE_CAMP = 0xc400,
		ID_MODULE_CAMP1,
		/// <summary>
		/// 50178 is 0xc402, so this explicit value continues the sequence after ID_MODULE_CAMP1
		/// (0xc401).
		/// </summary>
		ID_MODULE_CAMP2 = 50178,
		ID_MODULE_CAMP_TURN = 0xc500,
		ID_MODULE_CAMP_GRAIN = 0xc600,
		ID_MODULE_CAMP_MINE = 0xc700,
		ID_MODULE_CAMP_THROUGH = 0xc800,
		ID_MODULE_CAMP_BATTLE = 0xc900,

		ID_MODULE_RECRUIT = 0xca00,
		ID_MODULE_RECRUIT_01,
		ID_MODULE_LEAGUE = 0xcb00,
		ID_MODULE_LEAGUE_CARBON,
		ID_MODULE_LEAGUE_MONSTER,
		ID_MODULE_LEAGUE_BATTLE,
		ID_MODULE_EMBATTLE = 0xcc00,
		ID_MODULE_RANK = 0xcd00,
		ID_MODULE_RANK1,
		ID_MODULE_RANK2,
		ID_MODULE_RANK3,
		ID_MODULE_RANK4,
		ID_MODULE_RANK5,
		ID_MODULE_RANK6,
		ID_MODULE_RANK7,
		ID_MODULE_RANK8,
		ID_MODULE_RANK9,
		/// <summary>
		/// ID_MODULE_RANK9 is 0xcd09. This member restarts at 0xcd10, so 0xcd0a to 0xcd0f are not
		/// used, and RANK11 to RANK14 become 0xcd11 to 0xcd14.
		/// </summary>
		ID_MODULE_RANK10 = 0xcd10,
		ID_MODULE_RANK11,
		ID_MODULE_RANK12,
		ID_MODULE_RANK13,
		ID_MODULE_RANK14,

		/// <summary>
		/// Explicit 0xcd15 and 0xcd16 directly follow ID_MODULE_RANK14 (0xcd14).
		/// </summary>
		ID_ACTIVITY_ACTIVITY = 0xcd15,     // activity_wnd
		ID_ACTIVITY_MATERIAL = 0xcd16,     // activity_wnd

		ID_MODULE_NEW_MINE = 0xda00,
		ID_MODULE_LEAGUE_FIGHT = 0xdb00,   		 //盟战
		/// <summary>
		/// The league-fight sub-pages are 0xdb01 and 0xdb02.
		/// </summary>
		ID_MODULE_LEAGUE_FIGHT_USER,
		ID_MODULE_LEAGUE_FIGHT_HERO,

		ID_MODULE_TOPARENA = 0xdc00,					//巅峰竞技场
		/// <summary>
		/// The top-arena members count up from 0xdc00, so ID_MODULE_TOPARENA_SHOP ends at 0xdc08.
		/// </summary>
		ID_MODULE_TOPARENA_Rank,						
		ID_MODULE_TOPARENA_LOG,	
		ID_MODULE_TOPARENA_RIVALHERO,				    //对手英雄
		ID_MODULE_TOPARENA_RIVALUESR,				    //对手玩家
		ID_MODULE_TOPARENA_Rank_HERO,				    //排名
		ID_MODULE_TOPARENA_RIVALEMBATTLE,				//对手阵形
		ID_MODULE_TOPARENA_RIVAL_UPGRADE,				//提升荣耀
		ID_MODULE_TOPARENA_SHOP,							//巅峰竞技场商店

		/// <summary>
		/// 0xd0100 has five hex digits (852224), so this block sits far above the others. The
		/// members after SNOWMAN (0xd0102) run from 0xd0103 to 0xd0106.
		/// </summary>
		ID_MODULE_BUY_LOTTERY = 0xd0100, //抢购
		ID_MODULE_SNOWMAN = 0xd0102,            // 雪人宝库
		ID_MODULE_ACTIVERECRUIT,                // 武将活动招募
		ID_MODULE_ACTIVETABLE ,                 // 活动转盘界面
		ID_MODULE_GETSTAR,						// 限时抢星界面	
		ID_MODULE_GUILDPVE,                     // 军团抢夺
		ID_MODULE_ACTIVESHOP = 0xd720,
		/// <summary>
		/// Assigned below ID_MODULE_ACTIVESHOP (0xd720). ID_MODULE_PROMOTIONS_GETCONSUME becomes
		/// 0xd71d, and the declaration order does not need to match numeric order.
		/// </summary>
		ID_MODULE_PROMOTIONS_EBRI = 0xd71c,
		ID_MODULE_PROMOTIONS_GETCONSUME,
		ID_MODULE_GET_ARTIFACT = 0xde00,//神器获得
        /// <summary>
        /// Implicitly 0xde01, and ID_MODULE_BREAKOUT below it is 0xde02.
        /// </summary>
        ID_MODULE_GET_TALENTCHOOSE,     //天赋牌获得
		ID_MODULE_BREAKOUT,             //异族入侵
		ID_MODULE_TEAM = 0xf800,			// 组队PVE
		/// <summary>
		/// 0xd003 lies below the values around it. Only distinctness and the explicit value matter
		/// for the switch in JumpToModule.
		/// </summary>
		ID_MODULE_BUY_COIN = 0xd003, // alert => 铜钱购买
		ID_MODULE_TOP_MATCH = 0xeb00, // 巅峰联赛
		ID_MODULE_WORLD_BOSS = 0xfa00,


        //外形、武将筛选界面，不牵涉到外形的穿戴Module。独立Module
        ID_MODULB_PEAKEDNESS_FORMS = 0xeb51,
        /// <summary>
        /// Implicitly 0xeb52, the same value given explicitly to ID_MODULB_PEAKEDNESS_LAST, so the
        /// two compare equal and cannot both be switch cases or dictionary keys.
        /// </summary>
        ID_MODULB_PEAKEDNESS_HERO,  //巅峰武将详细信息界面
        ID_MODULB_PEAKEDNESS_LAST = 0xeb52,

		ID_MODULE_ASEVENDAYTASK = 0xce11, //七日任务界面
		ID_MODULE_LIKE = 0xeb53,
		ID_MODULE_COMMENT = 0xeb54,
		ID_MODULE_TRAVEL = 0xfc00, // 游玩系统
	}

	
	/// <summary>
	/// Pairs a target module with an untyped payload. Its meaning of userData matches the userData
	/// argument of JumpToModule.
	/// </summary>
	public class JumpInfo
	{
		public MODULE module;
		public object userData;
		public JumpInfo(MODULE module, object userdata)
		{
			this.module = module;
			this.userData = userdata;
		}
	}
	
	/// <summary>
	/// Reset to null at the start of every JumpToModule call.
	/// </summary>
	public JumpInfo jumpInfo;
	
	/// <summary>
	/// Maps a module to the AgentLocomotion NPC choice associated with it. Several modules share
	/// one NPC, for example all seven shop entries map to NPC9 and the five camp entries map to
	/// NPC7.
	/// </summary>
	public Dictionary<MODULE, AgentLocomotion.EnumNPCChoose> moduleGuideDic;
	
	/// <summary>
	/// Builds the module-to-NPC table with 32 entries. Dictionary.Add throws on a repeated key, so
	/// each module may appear only once here.
	/// </summary>
	public ModuleJumpManager()
	{
		moduleGuideDic = new Dictionary<MODULE, AgentLocomotion.EnumNPCChoose>();
		
		// The battle and PVE entry points, including the corps carbon module, all map to NPC1.
		moduleGuideDic.Add(MODULE.ID_MODULE_BATTLE, AgentLocomotion.EnumNPCChoose.NPC1);
		moduleGuideDic.Add(MODULE.ID_MODULE_PVEMu, AgentLocomotion.EnumNPCChoose.NPC1);
		moduleGuideDic.Add(MODULE.ID_MODULE_PVELEVEL, AgentLocomotion.EnumNPCChoose.NPC1);
		moduleGuideDic.Add(MODULE.ID_MODULE_CARBON, AgentLocomotion.EnumNPCChoose.NPC1);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_ARENA, AgentLocomotion.EnumNPCChoose.NPC2);
		moduleGuideDic.Add(MODULE.ID_MODULE_TOPARENA, AgentLocomotion.EnumNPCChoose.NPC3);
		moduleGuideDic.Add(MODULE.ID_MODULE_TRIALS, AgentLocomotion.EnumNPCChoose.NPC4);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_RECRUIT, AgentLocomotion.EnumNPCChoose.NPC5);
		moduleGuideDic.Add(MODULE.ID_MODULE_RECRUIT_01, AgentLocomotion.EnumNPCChoose.NPC5);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_GET_ARTIFACT, AgentLocomotion.EnumNPCChoose.NPC6);
        moduleGuideDic.Add(MODULE.ID_MODULE_GET_TALENTCHOOSE, AgentLocomotion.EnumNPCChoose.NPC6);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_CAMP, AgentLocomotion.EnumNPCChoose.NPC7);
		moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_TURN, AgentLocomotion.EnumNPCChoose.NPC7);
		moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_GRAIN, AgentLocomotion.EnumNPCChoose.NPC7);
		moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_MINE, AgentLocomotion.EnumNPCChoose.NPC7);
		moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_THROUGH, AgentLocomotion.EnumNPCChoose.NPC7);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE, AgentLocomotion.EnumNPCChoose.NPC8);
		moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE_CARBON, AgentLocomotion.EnumNPCChoose.NPC8);
		moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE_MONSTER, AgentLocomotion.EnumNPCChoose.NPC8);
		moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE_BATTLE, AgentLocomotion.EnumNPCChoose.NPC8);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_SHOP, AgentLocomotion.EnumNPCChoose.NPC9);
		moduleGuideDic.Add(MODULE.ID_MODULE_SHOP1, AgentLocomotion.EnumNPCChoose.NPC9);
		moduleGuideDic.Add(MODULE.ID_MODULE_SHOP2, AgentLocomotion.EnumNPCChoose.NPC9);
		moduleGuideDic.Add(MODULE.ID_MODULE_SHOP3, AgentLocomotion.EnumNPCChoose.NPC9);
		moduleGuideDic.Add(MODULE.ID_MODULE_SHOP4, AgentLocomotion.EnumNPCChoose.NPC9);
		moduleGuideDic.Add(MODULE.ID_MODULE_SHOP5, AgentLocomotion.EnumNPCChoose.NPC9);
		moduleGuideDic.Add(MODULE.ID_MODULE_SHOP6, AgentLocomotion.EnumNPCChoose.NPC9);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_GETSTAR, AgentLocomotion.EnumNPCChoose.NPC10);
		// ID_MODULE_TRAVEL maps to NPC16 even though it sits between the NPC10 and NPC11 groups.
		moduleGuideDic.Add(MODULE.ID_MODULE_TRAVEL, AgentLocomotion.EnumNPCChoose.NPC16);
		
		moduleGuideDic.Add(MODULE.ID_ACTIVITY_ACTIVITY, AgentLocomotion.EnumNPCChoose.NPC11);
		moduleGuideDic.Add(MODULE.ID_ACTIVITY_MATERIAL, AgentLocomotion.EnumNPCChoose.NPC11);
		
		moduleGuideDic.Add(MODULE.ID_MODULE_TEAM, AgentLocomotion.EnumNPCChoose.NPC14);
	}

    //回到主界面:如果mainscene scene是加载过的，显示mainscene；如果scene是没加载过的，fadeout再显示mainscene
    public void ResetToMainScene()
    {
        // Tracks whether the main scene had to be loaded, which decides whether window cleanup
        // happens now or in the fade-in delegate.
        bool bIsNeedFadeIn = false;
        if (!Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
        {
            bIsNeedFadeIn = true;
            // Starts the scene change only when the main scene is not already loaded, so repeated
            // calls do not reload it.
            Game.GetScenesManager().ChangeScene(MainScene.NAME);
        }
        if (!Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
        {
            // Opens the main window if needed in both paths, so it exists before any cleanup that
            // keeps MainSceneWnd.
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
        }
        //如果scene是没加载过的，fadeout再显示mainscene
        if (bIsNeedFadeIn)
        {
            // Passes FadeInSceneLoadingEnd as the loading delegate. In this path the closing of
            // other windows happens in that delegate, not here.
            Facade.Instance.SendNotification(NotiConst.SHOW_SCENELOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else
        {
            // When the scene is already loaded, every window except the error, guide, loading and
            // main windows is closed at once. Callers that open a window after ResetToMainScene
            // therefore keep it.
            Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME });
        }
    }
    private static TopLoadingWnd.SceneLoadingFadeInEnd pk;
    /// <summary>
    /// Delegate target for the loading notification sent by ResetToMainScene. It closes the same
    /// set of windows that the already-loaded path closes directly.
    /// </summary>
    public void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME });
    }
    /// <summary>
    /// Dispatches on moduleID. Any module without a case, such as ID_MODULE_MAIN_CHAT or
    /// ID_MODULE_FRAG, does nothing. userData is read only by the cases that need it, and each of
    /// those expects a specific type.
    /// </summary>
    public void JumpToModule(MODULE moduleID, object userData = null)
    {
        MainSceneWnd window = null;
        jumpInfo = null;
        // Retrieved once for the whole switch. The PVE cases use it to build the per-user
        // PlayerPrefs key, and the activity cases use it for the level gate.
        PlayerProxy sProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        switch (moduleID)
        {
            case MODULE.ID_MODULE_TOP_MATCH:
                // Sends the progress request first, then opens the lobby window. The case does not
                // call ResetToMainScene.
                PeakednessArenaProxy.SendReqProgress();
                Game.GetUIManager().OpenWnd(PeakednessLobbyWnd.NAME, false, false);
                break;
            case MODULE.ID_MODULE_WORLD_BOSS:
                ResetToMainScene();
                Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false);
                break;
            case MODULE.ID_MODULE_MAIN:
                ResetToMainScene();
                break;
            case MODULE.ID_MODULE_ARENA:
                ResetToMainScene();
                // Requests the arena formation before opening ArenaWnd.
                EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
                Game.GetUIManager().OpenWnd(ArenaWnd.NAME);
                break;
            // Acts only while the grain-battle camp activity is open, and otherwise does nothing.
            // A player with campID 0 has no camp and gets PlayerCampWnd. Other players get a
            // loading fade whose delegate enters the grain scene.
            case MODULE.ID_MODULE_CAMP_GRAIN:
                {
                    PlayerProxy pProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                    if (campProxy.IsOpenCampAct((int)WORLDMAP_TYPE.GRAIN_BATTLE))
                    {
                        if(campProxy != null)
                        {
                            campProxy.SendGetCampDatas();
                        }
                        PlayerBaseInfo playerInfo = pProxy.playerBaseInfo;
                        if(playerInfo.campID == 0)
                        {
                            // Cleared before PlayerCampWnd opens so that window sees the value
                            // when it opens. The same step appears in the mine, main camp, turn
                            // and battle branches.
                            campProxy.mBianType = false;
                            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                        }
                        else
                        {
                            Facade.Instance.SendNotification(NotiConst.SHOW_SCENELOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampGrainSceneFadeInSceneLoadingEnd));
                        }
                    }
                }
                break;
            // Same flow as the grain case, but gated on the CAMPRES_BATTLE activity. It ends in
            // ToCampResSceneFadeInSceneLoadingEnd.
            case MODULE.ID_MODULE_CAMP_MINE:
                {
                    PlayerProxy pProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                    if (campProxy.IsOpenCampAct((int)WORLDMAP_TYPE.CAMPRES_BATTLE))
                    {
                        if(campProxy != null)
                        {
                            campProxy.SendGetCampDatas();
                        }
                        PlayerBaseInfo playerInfo = pProxy.playerBaseInfo;
                        if(playerInfo.campID == 0)
                        {
                            campProxy.mBianType = false;
                            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                        }
                        else
                        {
                            Facade.Instance.SendNotification(NotiConst.SHOW_SCENELOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampResSceneFadeInSceneLoadingEnd));
                        }
                    }
                }
                break;
            // Has no activity check. It always refreshes camp data and clears other windows, then
            // opens either the camp-choice window (campID 0) or the camp main window.
            case MODULE.ID_MODULE_CAMP:
                {
                    PlayerProxy pProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                    if (campProxy != null)
					{
						campProxy.SendGetCampDatas();
					}
                    Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME });
                    PlayerBaseInfo playerInfo = pProxy.playerBaseInfo;
                    if(playerInfo.campID == 0 )
                    {
                        campProxy.mBianType = false;
                        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME,true,false);
                    }
                    else 
                    {
						Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME);
                    }
                    
                }
                break;
			// Gated on the TURN_ACT activity. A player with a camp gets the camp main window,
			// followed by a turn-items request.
			case MODULE.ID_MODULE_CAMP_TURN:
				{
                    //请求转盘数据
                    PlayerProxy pProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                    if (campProxy.IsOpenCampAct((int)WORLDMAP_TYPE.TURN_ACT))
                    {
                        if(campProxy != null)
                        {
                            campProxy.SendGetCampDatas();
                        }
                        PlayerBaseInfo playerInfo = pProxy.playerBaseInfo;
                        if(playerInfo.campID == 0)
                        {
                            campProxy.mBianType = false;
                            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                        }
                        else 
                        {       
                            Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME);
                            campProxy.SendTurnItems();
                        }
                    }

				}
				break;
			// Gated on the CAMPPVP activity. It sends no camp-data request and opens the battle
			// window directly for players who already have a camp.
			case MODULE.ID_MODULE_CAMP_BATTLE:
				{
                    CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                    PlayerProxy pProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    PlayerBaseInfo playerInfo = pProxy.playerBaseInfo;
					if (campProxy.IsOpenCampAct((int)WORLDMAP_TYPE.CAMPPVP))
					{

                        if(playerInfo.campID == 0)
                        {
                            campProxy.mBianType = false;
                            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                        }
                        else
                        {
						    Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME);
                        }
					}
				}
				break;
			// Gated on the CAMPTHROUGH_ACT activity. Unlike the other camp branches, it opens
			// PlayerCampWnd without touching campProxy.mBianType.
			case MODULE.ID_MODULE_CAMP_THROUGH:
                {
                    CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                    PlayerProxy pProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    PlayerBaseInfo playerInfo = pProxy.playerBaseInfo;
					if (campProxy.IsOpenCampAct((int)WORLDMAP_TYPE.CAMPTHROUGH_ACT))
					{
                        if(playerInfo.campID == 0)
                        {
                            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                        }
                        else
                        {
                            Facade.Instance.SendNotification(NotiConst.SHOW_SCENELOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampThroughFadeInSceneLoadingEnd));
                        }
					}
				}
				break;
            case MODULE.ID_MODULE_SKILL:
                ResetToMainScene();
                SkillTreeProxy skillProxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                if (skillProxy != null)
                {
                    // Clears the received flag before the request, so the tree window opened below
                    // starts out marked as not yet having server data. The bag, mail and shop
                    // cases follow the same pattern.
                    skillProxy.isRecvData = false;
                    skillProxy.SendReqRoleSkills(0);
                }
                Game.GetUIManager().OpenWnd(SkillTreeWnd.NAME);
                break;
            case MODULE.ID_MODULE_RECRUIT:
                ResetToMainScene();
                HeroRecruitProxy.SendReqGetRecruitInfo();
                Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME);
                break;
			case MODULE.ID_MODULE_BAG:
                // Neither the bag nor the mail case calls ResetToMainScene, so they open over
                // whatever scene is current.
                PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                if (bagProxy != null)
                {
                    bagProxy.isRecvData = false;
                    bagProxy.SendReqBagItems();
                }
                Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME);
                break;
			case MODULE.ID_MODULE_MAIL:
                MailProxy mailProxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
                if (mailProxy != null)
                {
                    mailProxy.isRecvData = false;
                    mailProxy.SendReqMailIDs();
                }
                Game.GetUIManager().OpenWnd(PlayerMailWnd.NAME);
                break;
            case MODULE.ID_MODULE_PVEMu:
                {
                    PVEProxy pProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    pProxy.SendReqChapterList(false);

                    // Clears every window except the top one before the chapter window opens.
                    Game.GetUIManager().CloseAllWndExceptTop();
                    // The saved chapter card position is keyed per user, for example
                    // "ChapterCardPos1001" for userID 1001. Deleting it makes the chapter window
                    // start without a stored position.
                    string chapterCardKey = "ChapterCardPos" + sProxy.playerBaseInfo.userID.ToString();
                    if (PlayerPrefs.HasKey(chapterCardKey))
                        PlayerPrefs.DeleteKey(chapterCardKey);
					
                    // The chapter menu always starts at selection 1, while the ID_MODULE_PVELEVEL
                    // case takes the value from userData.
                    pProxy.lastSelectLevel = 1;///显示卡吧
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false);
                }
                break;
            case MODULE.ID_MODULE_PVELEVEL://只开启副本界面\
                {
                    PVEProxy pProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    pProxy.SendReqChapterList(false);

                    Game.GetUIManager().CloseAllWndExceptTop();
                    string chapterCardKey = "ChapterCardPos" + sProxy.playerBaseInfo.userID.ToString();
                    if (PlayerPrefs.HasKey(chapterCardKey))
                        PlayerPrefs.DeleteKey(chapterCardKey);
                    // userData must be a string holding an integer, for example "3" gives
                    // lastSelectLevel 3. Any other type throws InvalidCastException, and a
                    // non-numeric string makes Int32.Parse throw.
                    pProxy.lastSelectLevel = Int32.Parse(((string)userData));///显示卡吧
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false);
                }
                break;
            case MODULE.ID_MODULE_PVEScene:
                HandleGoPVEScene(userData);
                break;
            case MODULE.ID_MODULE_PVEGetReward:
			    {
					// userData is a comma-separated string. The first parsed value is the chapter
					// ID, and an optional second value is passed on to PVEUIWnd. Null, empty input
					// and chapter IDs of 0 or less do nothing.
					if (userData != null)
					{
						List<Int32> paramList = new List<int>();
						CommonFunc.StringSplitListValue<Int32>((String)userData,paramList,',');
						if (paramList.Count > 0)
						{
							int chapterID = paramList[0];
							if (chapterID >0 )
							{
                                PVEProxy pProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                                pProxy.SendReqChapterList(false);
                                // Records the chapter to show in willShowChap before the window
                                // opens or refreshes. For input "12,5" the chapter is 12 and the
                                // window receives 5.
                                pProxy.showSceneWnd = false;
								pProxy.willShowChap = new NGTChapRecord();
								pProxy.willShowChap.chapterID = (uint)chapterID;
                                // If the chapter window is already open it is refreshed in place,
                                // and only when a second value exists. With input "12" alone, an
                                // open window is left as is.
                                if (Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
								{
                                    PVEUIWnd wnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
									if (paramList.Count > 1)
									{
										wnd.Refresh(paramList[1]);
									}
								}
								else
								{
                                    // Same reset as the ID_MODULE_PVEMu case: keep only the top
                                    // window, drop the saved card position and start at level 1.
                                    Game.GetUIManager().CloseAllWndExceptTop();
                                    string chapterCardKey = "ChapterCardPos" + sProxy.playerBaseInfo.userID.ToString();
                                    if (PlayerPrefs.HasKey(chapterCardKey))
                                        PlayerPrefs.DeleteKey(chapterCardKey);
                                    pProxy.lastSelectLevel = 1;///显示卡吧
                                    if (paramList.Count > 1)
									{
										Game.GetUIManager().OpenWnd(PVEUIWnd.NAME,false,false, paramList[1]);
									}
									else
									{
										Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false);
									}
								}
								
							}
						}
					}
				}
				break;
            case MODULE.ID_MODULE_EQUIP:
            {
                ResetToMainScene();
                // With userData the window opens on the equipped tab, with a parameter string
                // "<tab>,<userData>". The tab is the integer value of E_EQUIPED.
                if (userData != null && userData != string.Empty)
                {
                    string UIParams = string.Format("{0},{1}", (int)EquipmentProxy.EquipContainerTab.E_EQUIPED, userData.ToString());
                    Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, UIParams);
                }
                else
                {
                    Game.GetUIManager().OpenWnd(EquipmentWnd.NAME);
                }
                break;
            }
            case MODULE.ID_MODULE_EMBATTLE:
               {
                   ResetToMainScene();
                   // Sets the static formation type and also passes it in the open data, so both
                   // the proxy and the window see the main formation.
                   EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
                   EmbattleSceneWnd.OpenEmbattleData openEmbattleData = new EmbattleSceneWnd.OpenEmbattleData();
                   openEmbattleData.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
                    Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME,true, true, openEmbattleData);
               }
                break;
            case MODULE.ID_MODULE_HERO:
                {
                     ResetToMainScene();
                    // userData selects one hero to show in HeroSceneWnd, with the
                    // "E_USED_HERO,<userData>" parameter. Without it, the hero list is requested
                    // and the all-heroes window opens with 0.
                    if (userData != null && userData != string.Empty)
                    {
                        string UIParams = string.Format("{0},{1}", (int)HeroProxy.HeroListContaienrType.E_USED_HERO, userData.ToString());
                        Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, true, true, UIParams);
                    }
                    else
                    {
                        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        if (heroProxy != null)
                        {
                            heroProxy.SendReqHeroList();
                        }
                        string strHeroParam = string.Format("{0},{1},{2}", (int)HeroProxy.HeroListContaienrType.E_ALL_HERO, 0, 0);
                        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, 0);
                    }
                }
                break;
            case MODULE.ID_MODULE_MOUNT:
                {
                    MountProxy mProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
                    mProxy.SendReqGetMount();
                    Game.GetUIManager().OpenWnd(MountWnd.NAME);
                }
                break;
            case MODULE.ID_MODULE_TRIALS:
                ResetToMainScene();
                // Hero trials are opened through the main window's own method, so ResetToMainScene
                // runs first to make sure that mediator is open.
                window = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                window.OpenHeroTrial(null);
                break;

            case MODULE.ID_MODULE_LEAGUE:
                {
                    PlayerProxy pro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    GuildProxy gProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    // A leagueID of 0 means no league. Those players get the league list window
                    // and a list request, while members go to the league lobby.
                    if(pro.playerBaseInfo.leagueID != 0)
                    {	
                        Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME);
                    }
                    else
                    {
                        Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false);
                        gProxy.SendReqProGuildList();
                    }
                }
                break;
            case MODULE.ID_MODULE_LEAGUE_CARBON:
                {
                    PlayerProxy pro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    GuildProxy gProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    // Same membership check as ID_MODULE_LEAGUE, but members go to PlayerGangWnd
                    // instead of the lobby.
                    if(pro.playerBaseInfo.leagueID != 0)
                    {	
                        Game.GetUIManager().OpenWnd(PlayerGangWnd.NAME);
                    }
                    else
                    {
                        Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false);
                        gProxy.SendReqProGuildList();
                    }
                }
                break;
            case MODULE.ID_MODULE_SHOP1:
                {
                    Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);
                    MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                    if (mallProxy != null)
                    {
                        mallProxy.isRecvData = false;
                        // The shop type sign is a static value set before the shop data request.
                        // It is 1 to 6 for ID_MODULE_SHOP1 to ID_MODULE_SHOP6, and 7 for the
                        // top-arena shop below. It is set only when the mall proxy exists.
                        PlayerShopWnd.mTypeSign = 1;
                        mallProxy.SendShopDatasItems();
                    }
                }
                break;
            case MODULE.ID_MODULE_SHOP2:
                {
                    Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);      
                    MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                    if (mallProxy != null)
                    {
                        mallProxy.isRecvData = false;
                        PlayerShopWnd.mTypeSign = 2;
                        mallProxy.SendShopDatasItems();
                    }
                }
                break;
            case MODULE.ID_MODULE_SHOP3:
                {
                    Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);      
                    MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                    if (mallProxy != null)
                    {
                        mallProxy.isRecvData = false;
                        PlayerShopWnd.mTypeSign = 3;
                        mallProxy.SendShopDatasItems();
                    }
                }
                break;
            case MODULE.ID_MODULE_SHOP4:
                {
                    Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);      
                    MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                    if (mallProxy != null)
                    {
                        mallProxy.isRecvData = false;
                        PlayerShopWnd.mTypeSign = 4;
                        mallProxy.SendShopDatasItems();
                    }
                }
                break;
            case MODULE.ID_MODULE_SHOP5:
                {
                    Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);      
                    MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                    if (mallProxy != null)
                    {
                        mallProxy.isRecvData = false;
                        PlayerShopWnd.mTypeSign = 5;
                        mallProxy.SendShopDatasItems();
                    }
                }
                break;
            case MODULE.ID_MODULE_SHOP6:
                {
                    Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);      
                    MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                    if (mallProxy != null)
                    {
                        mallProxy.isRecvData = false;
                        PlayerShopWnd.mTypeSign = 6;
                        mallProxy.SendShopDatasItems();
                    }
                }
                break;
			case MODULE.ID_MODULE_SHOP:
				{
					Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);      
					MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
					if (mallProxy != null)
					{
						mallProxy.isRecvData = false;
                        // userData must be a boxed int holding the shop type. A null or
                        // differently typed value throws when unboxed.
                        PlayerShopWnd.mTypeSign = (int)(userData);
						mallProxy.SendShopDatasItems();
					}
				}
				break;
				

            case MODULE.ID_ACTIVITY_ACTIVITY:
                // Opens the activity window only when the player level reaches the configured open
                // level. Otherwise it does nothing and shows no message.
                if (sProxy.level >= DBStore.instance.getFunctionOpen((int)FUNCTION_HELP_INDEX.ACTIVITY_HELP).OpenLevel)
                {
                    Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false);
                    ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
                }
                break;
            case MODULE.ID_ACTIVITY_MATERIAL:
                if (sProxy.level >= DBStore.instance.getFunctionOpen((int)FUNCTION_HELP_INDEX.ACTIVITY_MATERIAL_HELP).OpenLevel)
                {
                    Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false);
                    ActivityProxy.SendReqActivityList(ActivityProxy.ActType._MATERIAL);
                }
                break;
            case MODULE.ID_VIP_PAY:
                // The static sign is true for the recharge panel and false for the gift path
                // below. It is set before PlayerVIPWnd opens.
                VIPProxy.mPanelRechargeSign = true;
                Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false);
                break;
            case MODULE.ID_VIP_GIFT:
                {
                    // userData must be a boxed int. It is passed to PlayerVIPWnd as the gift
                    // index.
                    int index = (int)userData;
                    VIPProxy.mPanelRechargeSign = false;
                    Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, index);
                }
                break;
            case MODULE.ID_DAY_PAY_GIFT:
                // Sets the static value 2 before PlayerFirstWnd opens.
                VIPProxy.mOpenAct = 2;
                Game.GetUIManager().OpenWnd(PlayerFirstWnd.NAME, true, false);
                break;
            case MODULE.ID_MODULE_TOPARENA:
                    Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true);
                    // Opens the top-arena window first and requests the player's own top-arena
                    // info afterwards.
                    TopArenaProxy.SendReqTopArenaSelfInfo();
                break;
            case MODULE.ID_MODULE_TOPARENA_SHOP:
                 Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME);
                 MallProxy malProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                 if (malProxy != null)
                 {
                    malProxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 7;
                    malProxy.SendShopDatasItems();
                 } 
                break;
            case MODULE.ID_MODULE_BUY_LOTTERY:
                {
                    LotteryProxy lotteryProxy = Facade.Instance.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
                    lotteryProxy.SendReqGetRecruitInfo();
                    Game.GetUIManager().OpenWnd(LotteryWnd.NAME, true,  false, false);
                }
                break;
            case MODULE.ID_MODULE_SNOWMAN:
                SnowManProxy.SendReqSnowBaseInfo();
                Game.GetUIManager().OpenWnd(SnowManWnd.NAME);
                break;
            case MODULE.ID_MODULE_ACTIVERECRUIT:
                Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME);
                HeroRecruitProxy.SendReqActiveRecruitInfo();
                break;
            case MODULE.ID_MODULE_ACTIVETABLE:
                Game.GetUIManager().OpenWnd(PlayerTurntableWnd.NAME, true, false);
                break;
            case MODULE.ID_MODULE_GETSTAR:
                GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                // Resets the displayed floor to 0 before the main window opens the get-star view.
                getStarProxy.mGetStarNowFloorShow = 0;
                window = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                window.OpenGetStar(null);
                break;
            case MODULE.ID_MODULE_TRAVEL:
                window = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                window.OpenTravel(null);
                break;
            case MODULE.ID_MODULE_BREAKOUT:
				{
                    PlayerProxy pProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					// The open level is the first entry of the barbarian base row. If it is 30, a
					// level-29 player gets the lock message and a level-30 player triggers the
					// status request.
					int openLevel = DBStore.instance.getBarbarianBase((int)BARBARIAN.OPEN_LEVEL).Value[0];
                    if(pProxy.playerBaseInfo.level >= openLevel)
					{
						InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;											
						// This case opens no window itself. It only asks for the invade status.
						invadeProxy.SendInvadeStatus(true); //Request invade status.
					}
					else
					{
						// Fills the lock message with the required level and the feature's display
						// name.
						Facade.Instance.SendNotification(NotificationDefine.CLIENT_ERROR_CODE,
						                                 string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),openLevel, Game.GetLanguageByKey("Barbarian00001")));			//System lock.
					}
				}
                break;
            case MODULE.ID_MODULE_GET_ARTIFACT:
                    // All the work happens in the delegate: once loading has shown, every window
                    // but the top one is closed and the magical box scene is entered.
                    Facade.Instance.SendNotification(NotiConst.SHOW_SCENELOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(()=>
                    {
                        Game.GetUIManager().CloseAllWndExceptTop();
                        MagicalBoxScene scene = Game.GetScenesManager().GetMagicalBoxScene();
                        scene.EnterScene(MagicalBoxScene.NAME);
                    }));
                break;
            case MODULE.ID_MODULE_GET_TALENTCHOOSE:
                Facade.Instance.SendNotification(NotiConst.SHOW_SCENELOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(() =>
                {
                    MainSceneWnd.IsFromJump = true;
                    TalentChooseCardScene scene = Game.GetScenesManager().GetTalentChooseCardScene();
                    scene.EnterScene(TalentChooseCardScene.NAME);
                    // userData is captured by the lambda and unboxed to int only when the delegate
                    // runs, so it must be a boxed int. CardId is set after EnterScene returns.
                    scene.CardId = (int)userData;
                }));
                break;
			case MODULE.ID_MODULE_ROLE_PIC:
				window = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
				// Shows role info only if the main window exists and is open, and otherwise does
				// nothing.
				if (window != null && window.IsOpen())
				{
					window.ShowRoleInfo();
				}
				break;
            case MODULE.ID_MODULE_BUY_COIN:
                {
                    // Sends the shopping notification with the fixed argument 2 instead of opening
                    // a window directly.
                    Facade.Instance.SendNotification(NotificationDefine.SHOW_SHOPPING_MAIN_WND, 2);
                }
                break;
			case MODULE.ID_MODULE_FRIEND:
				FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
				// When friends are locked, role base 206 supplies the value shown in the lock
				// message.
				if (friendProxy.IsOpen())
				{
					FriendProxy.SendReqFriendData();
					Game.GetUIManager().OpenWnd(FriendWnd.NAME);
				}
				else
				{
					RoleBase data = DBStore.instance.getRoleBase(206);
					Facade.Instance.SendNotification(NotificationDefine.CLIENT_ERROR_CODE,
					                                 string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), data.Value, Game.GetLanguageByKey("IngameUI0003")));
				}
				break;
			case MODULE.ID_MODULE_TEAM:
				// The team lobby opens only when the player's level satisfies the team-battle
				// requirement. Before it opens, all windows except the four core ones are closed
				// and the team's basic info is requested.
				if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TEAMBATTLE))
				{
					Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME });
					TeamPVEProxy teamProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
					teamProxy.TeamChallenge.SendBasicInfo();
					Game.GetUIManager().OpenWnd(TeamPVERoomLobbyWnd.NAME, false, false);
				}
				break;
        }

    }

    /// <summary>
    /// Delegate target for the camp-through fade. The scene is entered first, then all but the top
    /// window are closed, then NewCampThroughWnd opens, so the new window is not among those
    /// closed.
    /// </summary>
    public void ToCampThroughFadeInSceneLoadingEnd()
    {
        CampThroughScene scene = Game.GetScenesManager().GetCampThroughScene();
        scene.EnterScene(CampThroughScene.NAME);
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetUIManager().OpenWnd(NewCampThroughWnd.NAME);
    }
    /// <summary>
    /// Delegate target for the camp resource fade. It only enters the scene and leaves the open
    /// windows as they are.
    /// </summary>
    public void ToCampResSceneFadeInSceneLoadingEnd()
    {
        CampResScene scene = Game.GetScenesManager().GetCampResScene();
        scene.EnterScene(CampResScene.NAME);
    }
    /// <summary>
    /// Delegate target for the grain fade, with the same single step as the resource version.
    /// </summary>
    public void ToCampGrainSceneFadeInSceneLoadingEnd()
    {
        CampGrainScene scene = Game.GetScenesManager().GetCampGrainScene();
        scene.EnterScene(CampGrainScene.NAME);
    }
    /// <summary>
    /// 跳转到指定副本场景.
    /// </summary>
    /// <param name="strSceneID"></param>
    /// <param name="fromGuide"></param>
	public static void HandleGoPVEScene(object strSceneID, bool fromGuide = false)
	{
		PVEProxy pProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		// The chapter list request is sent even when strSceneID is null, in which case it is the
		// only thing that happens.
		pProxy.SendReqChapterList(false);
		if (strSceneID != null)
		{
		    int sceneId = 1;
		    String sceneIDStr = (string)strSceneID;
		    // strSceneID must be a string. When parsing fails, int.TryParse writes 0, so "abc"
		    // becomes scene 0, not the initial 1.
		    int.TryParse(sceneIDStr, out sceneId);

            PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		    // Records whether the jump came from the guide before any window opens.
		    proxy.pveSceneFromGuide = fromGuide;

		    //检查章等级是不是满足条件
		    bool bCanGo = true;
		    // The chapter level check applies only to scenes listed in sceneToChapterDic. An
		    // unlisted scene, or a chapter with no DB row, skips the check and stays allowed.
		    if (proxy.sceneToChapterDic.ContainsKey(sceneId))
		    {
                int chapterId = proxy.sceneToChapterDic[sceneId];
		        Chapter data = DBStore.instance.getChapter(chapterId);
		        if (data != null)
		        {
		            // The chapter is refused when the player's level fails the chapter's OpenLv
		            // check.
		            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, data.OpenLv, false))
		            {
		                bCanGo = false;
		            }
		        }
		    }

		    if (bCanGo)
		    {
                PVEProxy.ChapterScene sceneInfo = proxy.GetSceneBySceneID(sceneId);
                // Any state other than CLOSE is enterable. A closed scene shows the task error
                // text instead.
                if (sceneInfo.openSate != PVEProxy.ChapterScene.OpenSate.CLOSE)
                {
                    // An already open scene window is closed first, so reopening it hands over the
                    // new sceneInfo.
                    if (Game.GetUIManager().IsWndOpen(PVESceneWnd.NAME))
                    {
                        Game.GetUIManager().CloseWnd(PVESceneWnd.NAME, false);
                    }
                    Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, sceneInfo);
                }
                else
                {
                    Facade.Instance.SendNotification(NotificationDefine.SHOW_ERRORCODE_UI, Game.GetLanguageByKey("TaskDes00001"));
                }
		    }
		}
	}
}
