/*
 * Drives the team dungeon lobby window and keeps its 2D labels in step with the 3D scene object
 * SceneMainTeamStronghold. Start caches the UI and proxies and sets NetBack, while LateUpdate
 * polls for the scene object by name and sets SceneBack; once both are set, AllReady runs
 * InitDataMain, which starts one coroutine for members and one for bosses. Slot index i ties
 * together BossUIs[i], HeroUIs[i] and the scene's boss and hero model arrays for monster i, and
 * NPCUIs[i] with the member panel BottomRight/i for member i. mMonsterData and mTeamPlayerOneself
 * are reloaded from TeamPVEProxy on every refresh, and every method reads them by those slot
 * indexes. After setup, outside callers push updates through the public refresh methods and the
 * Go/Die/Win flags, and LateUpdate repositions labels and redraws lock countdowns every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using Assets.Scripts.View.UI.TeamRoomPVE;

/// <summary>
/// team主界面
/// </summary>
public class HRSceneTeamStrongholdWndComponent : MonoBehaviour
{

    // 3D城镇敌方
    public Transform[] BossUIs;

    // 3D城镇npc玩家
    public Transform[] NPCUIs;

    // 移动武将模型
    public Transform[] HeroUIs;

    //聊天
    public HRSceneChatWndComponent ChatWndComponent;

    //移动速度
    public float RunSpeed;
    // 调试开关
    public bool DebugSign = true;

    // 提示窗口
    private GameObject mTipsPanel;
    //开始按钮
    private Transform mBtnStart;
    //重置按钮
    private Transform mBtnReset;
    //自己的颜色
    private Color self = new Color(18f / 255f, 246f / 255f, 151f / 255f);
    //其他玩家的颜色
    private Color other = new Color(48f / 255f, 237f / 255f, 254f / 255f);


    //casche
    private TeamPVEProxy mTeamPVEProxy;
    /// <summary>
    /// Supplies the local userID, which is compared against attacker and member uids to choose the
    /// self or other colour.
    /// </summary>
    private PlayerProxy mPlayerProxy;

    //怪物刷新table相关
    public int From;
    /// <summary>
    /// To is the boss slot read by the Go, Die and Win flags in Update. From, just above, is the
    /// member slot a hero runs from, and InitDataOne also reads it whenever it rebuilds a locked
    /// boss.
    /// </summary>
    public int To;
    /// <summary>
    /// Picks how Go is handled: true runs a TweenPosition from the member model to the boss, false
    /// places the hero beside the boss at once.
    /// </summary>
    public bool Run;
    //是否移动
    public bool Go;
    //是否死亡
    public bool Die;
    //显示胜利状态
    public bool Win;

    //自己的玩家数据
    List<TeamPlayerOneself> mTeamPlayerOneself = new List<TeamPlayerOneself>();
    //boss数据
    List<TeamPVECheckPoint.MonsterData> mMonsterData = new List<TeamPVECheckPoint.MonsterData>();
    //获取移动伤害的英雄
    Dictionary<int, int> HeroUIsDic = new Dictionary<int, int>();
    //是否网络数据成功返回
    private bool NetBack = false;
    //是否2d数据成功返回
    private bool SceneBack = false;
    //座位是mSceneMainTeamStronghold里的对象
    private SceneMainTeamStronghold mSceneMainTeamStronghold = null;
    //ui大小缩放值
    public float pSize;
    //选择的怪物ID
    public static int PNowKillMonsterID = 0;
    //选择的玩家
    public int NowChooseNPC = 0;

    #region Main
    /// <summary>
    /// Start builds the slot arrays and click wiring, then calls AckRoomInfo. Data is drawn only
    /// after LateUpdate has also found the scene object.
    /// </summary>
    void Start()
    {
        // The selected monster id is static, so it would outlive a closed window; clearing it here
        // starts every opening with no selection.
        PNowKillMonsterID = 0;
        // 开始按钮
        mBtnStart = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UIPanel/Bottom/BtnStart");
        //重置按钮
        mBtnReset = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UIPanel/BottomLeft/BtnReset");
        //boos
        BossUIs = new Transform[20];
        HeroUIs = new Transform[20];
        Transform Boss = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "MovePanel/Boss");
        // A child named "3" lands in slot 3 whatever its sibling order. Children with other names
        // are skipped, and slots with no matching child stay null.
        for (int i = 0; i < Boss.childCount; i++)
        {
            for (int j = 0; j < 20; j++)
            {
                if (Boss.GetChild(i).name == string.Format("{0}", j))
                {
                    BossUIs.SetValue(Boss.GetChild(i), j);
                }
            }
        }
        //HERO
        Transform Hero = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "MovePanel/Hero");
        for (int i = 0; i < Hero.childCount; i++)
        {
            for (int j = 0; j < 20; j++)
            {
                if (Hero.GetChild(i).name == string.Format("{0}", j))
                {
                    HeroUIs.SetValue(Hero.GetChild(i), j);
                }
            }
        }

        //casche
        mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        //调试选项
        DebugSign = false;

        // Passing true also collects inactive children, so buttons that are hidden now still
        // respond once shown. Every collider shares one handler, which dispatches on the clicked
        // GameObject's name.
        foreach (var item in gameObject.GetComponentsInChildren<BoxCollider>(true))
        {
            UIEventListener.Get(item.gameObject).onClick = this.DealClickUIButton;
        }
        //提示窗口
        mTipsPanel = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "TipsPanel").gameObject;
        //开始2D场景更新UI
        AckRoomInfo();
    }
    /// <summary>
    /// The public flags are one-shot triggers: each is consumed and cleared in the same frame, so
    /// setting one again repeats the action.
    /// </summary>
    void Update()
    {
        if (Go)
        {
            BuildHeroModel(Run, From, To);
            Go = false;
        }
        // Die resets boss slot To to Normal and clears its attacker.
        if (Die)
        {
            DoResetOneData(To);
            Die = false;
        }
        // Win snaps the attacker at boss slot To into its Win state, ending any running tween.
        if (Win)
        {
            ChangeHeroModel(To, UIOneTeamStrongholdHero.HeroState.Win);
            Win = false;
        }
    }
    //初始化2D场景数据完成和网络数据完成的分支
    void AllReady()
    {
        // Both sources must be ready, because InitDataMain needs proxy data and the scene's model
        // arrays. Whichever of the two arrives second triggers the build.
        if (NetBack == true && SceneBack == true)
        {
            InitDataMain();
        }
    }
    #endregion
    #region 信息返回

    /// <summary>
    /// Marks room data as present. Called again after both flags are set, it rebuilds the whole
    /// screen.
    /// </summary>
    public void AckRoomInfo()
    {
        NetBack = true;
        AllReady();
    }
    /// <summary>
    /// 怪物状态刷新
    /// </summary>
    public void TeamMonsterRefresh(int index)
    {
        // Reloads the monster list before InitDataOne reads it by index.
        mMonsterData = mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList;
        // The value returned by GetMonsterIDInIndex is used directly as the slot index. bol=true
        // lets a locked boss tween the hero in from member From, or play Win on a dead one.
        // isfirst=false skips reloading the attacker model on the death path.
        InitDataOne(mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.GetMonsterIDInIndex(index), true, false);
        TeamPlayerDataRefresh();
    }
    /// <summary>
    /// 玩家状态刷新检测
    /// </summary>
    public void TeamPlayerRefresh()
    {
        // InitDataNPC reloads the member list itself, so this only restarts the member coroutine.
        StartCoroutine(InitDataNPC());
    }
    /// <summary>
    /// 玩家状态刷新
    /// </summary>
    public void TeamPlayerDataRefresh()
    {
        // The proxy is fetched again when this runs before Start has cached it. If the fetch still
        // returns nothing, the refresh is dropped.
        if (mTeamPVEProxy == null)
        {
            mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        }
        if (mTeamPVEProxy == null)
        {
            return;
        }
        mTeamPlayerOneself = mTeamPVEProxy.TeamChallenge.Room.MemberList;
        StartCoroutine(InitDataNPC());
        // Slot "2" of the right-hand panel is shown only when the room has more than one member.
        // InitDataNPC repeats the same toggle.
        PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UIPanel/BottomRight/2").gameObject.SetActive((mTeamPlayerOneself.Count > 1));

    }
    /// <summary>
    /// 执行重置操作
    /// </summary>
    public void TeamRoomReset()
    {
        InitDataMain();
    }
    /// <summary>
    /// 获得一次场景次数和挑战防守
    /// </summary>
    public void TeamRoomAward()
    {
        // The rewards window opens only while the proxy reports GetIsOneAward.
        if (mTeamPVEProxy.TeamChallenge.GetIsOneAward == true)
        {
            Game.GetUIManager().OpenWnd(TeamPVERewardsWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
    }

    #endregion

    #region 2D数据开始刷新

    /// <summary>
    /// Full rebuild: sets the title, restarts the member and boss coroutines, then checks for a
    /// reward.
    /// </summary>
    public void InitDataMain()
    {
        //添加功能开启状态显示
        if (mTeamPVEProxy.TeamChallenge.Room.GetAdvanceID > 0)
        {
            // With an advance item, the title becomes "[b]【item name】level name", where [b] is
            // NGUI bold markup. Without one, only the level name is shown.
            String Res = string.Format("[b]【{0}】{1}", Game.GetLanguageByKey(DBStore.instance.getItem((int)mTeamPVEProxy.TeamChallenge.Room.GetAdvanceID).ItemName),
        Game.GetLanguageByKey(DBStore.instance.TeamChallengeLevelDic()[mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.BossID].Name));
            PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UIPanel/Top/Label").text = Res;
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UIPanel/Top/Label").text = Game.GetLanguageByKey(DBStore.instance.TeamChallengeLevelDic()[mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.BossID].Name);
        }


        // The two coroutines advance one frame per loaded entry, so members and bosses appear in
        // parallel rather than one after another.
        StartCoroutine(InitDataNPC());
        StartCoroutine(InitDataBoss());
        TeamRoomAward();
    }
    // NPC在角色标签中的3D背景
    public IEnumerator InitDataNPC()
    {
        // The member list is reloaded, then button visibility is set from room state and whether
        // the local player leads. The leader sees Start while waiting and Reset while fighting.
        // Everyone else sees the Ready label only while waiting.
        mTeamPlayerOneself = mTeamPVEProxy.TeamChallenge.Room.MemberList;
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UIPanel/BottomRight/2").gameObject.SetActive((mTeamPlayerOneself.Count > 1));
        UILabel TopReady = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "UIPanel/Top/Ready");
        UILabel BottomReady = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "UIPanel/Bottom/Ready");
        if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Wait && mTeamPVEProxy.TeamChallenge.Room.IsMyLeader() == true)
        {
            BottomReady.gameObject.SetActive(false);
            mBtnReset.gameObject.SetActive(false);
            mBtnStart.gameObject.SetActive(true);
        }
        else if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth && mTeamPVEProxy.TeamChallenge.Room.IsMyLeader() == true)
        {
            BottomReady.gameObject.SetActive(false);
            mBtnReset.gameObject.SetActive(true);
            mBtnStart.gameObject.SetActive(false);
        }
        else
        {
            BottomReady.gameObject.SetActive(mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Wait);
            mBtnReset.gameObject.SetActive(false);
            mBtnStart.gameObject.SetActive(false);
        }
        if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth)
        {
            TopReady.text = Game.GetLanguageByKey("TeamChallenge00073");//战斗中
        }
        else if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Wait)
        {
            TopReady.text = Game.GetLanguageByKey("TeamChallenge00072");//准备中
        }
        else
        {
            // Any state other than Wait or Figth leaves the Top Ready text unchanged and only
            // logs.
            Debug.LogWarning("Statue Error = " + mTeamPVEProxy.TeamChallenge.Room.RoomStatue);
        }
        // Every NPC slot is first cleared to an invite panel, then the second loop fills one slot
        // per member, so slots above the member count stay as invites. This loop relies on
        // mSceneMainTeamStronghold having been found.
        for (int i = 0; i < NPCUIs.Length; i++)
        {
            mSceneMainTeamStronghold.m_NPCmodelTransforms[i].gameObject.SetActive(false);
            NPCUIs[i].gameObject.SetActive(false);
            InitRPGData(i, false);
            UISprite button = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, string.Format("UIPanel/BottomRight/{0}/Invite/Name/Add", i));
            // During a fight the add icon becomes a dimmed, static lock at 0.7 scale. Outside a
            // fight the add sprite and its colour tween come back. The lock branch sets a scale
            // and the add branch does not, so the add branch keeps whatever scale MakePixelPerfect
            // gives it.
            if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth)
            {
                button.spriteName = "SG_UI_BGEMUP_lock";
                button.MakePixelPerfect();
                button.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                if (button.GetComponent<TweenColor>() != null)
                {
                    button.GetComponent<TweenColor>().enabled = false;
                }
                button.color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                button.spriteName = "SG_UI_BBag_add";
                button.MakePixelPerfect();
                if (button.GetComponent<TweenColor>() != null)
                {
                    button.GetComponent<TweenColor>().enabled = true;
                }
                button.color = new Color(1f, 1f, 1f, 217f / 255f);
            }
        }
        // Member i always uses NPC slot i and scene model i. The portrait id is looked up first in
        // the hero table and then in the avatar table, and a miss leaves the slot with no model.
        for (int i = 0; i < mTeamPlayerOneself.Count; i++)
        {
            mSceneMainTeamStronghold.m_NPCmodelTransforms[i].gameObject.SetActive(true);
            if (DBStore.instance.HeroDic().ContainsKey((int)mTeamPlayerOneself[i].MemberInfo.pic))
            {
                LoadResByKey(DBStore.instance.HeroDic()[(int)mTeamPlayerOneself[i].MemberInfo.pic].Model, mSceneMainTeamStronghold.m_NPCmodelTransforms[i]);
            }
            else if (DBStore.instance.RoleAvatarDic().ContainsKey((int)mTeamPlayerOneself[i].MemberInfo.pic))
            {
                LoadResByKey(DBStore.instance.RoleAvatarDic()[(int)mTeamPlayerOneself[i].MemberInfo.pic].Model, mSceneMainTeamStronghold.m_NPCmodelTransforms[i]);
            }
            else
            {
                Debug.LogWarning("Error!!" + mTeamPlayerOneself[i].MemberInfo.pic);
            }
            NPCUIs[i].gameObject.SetActive(true);
            InitRPGData(i, true);
            // Waits one frame per member, which spreads the model loads and panel fills over
            // several frames.
            yield return 1;
        }
    }
    // BOSS以及玩家
    public IEnumerator InitDataBoss()
    {
        // All 20 boss and hero slots are hidden first, then the first Count are shown. The monster
        // list must therefore fit the 20 slots filled in Start.
        mMonsterData = mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList;
        for (int i = 0; i < BossUIs.Length; i++)
        {//隐藏没更新2d的
            mSceneMainTeamStronghold.m_BossmodelTransforms[i].gameObject.SetActive(false);
            mSceneMainTeamStronghold.m_HeromodelTransforms[i].gameObject.SetActive(false);
            BossUIs[i].gameObject.SetActive(false);
            HeroUIs[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mMonsterData.Count; i++)
        {
            mSceneMainTeamStronghold.m_BossmodelTransforms[i].gameObject.SetActive(true);
            mSceneMainTeamStronghold.m_HeromodelTransforms[i].gameObject.SetActive(true);
            BossUIs[i].gameObject.SetActive(true);
            HeroUIs[i].gameObject.SetActive(true);
            // A monster missing from the table keeps its slot visible but gets no model, no label
            // text and no frame wait.
            if (DBStore.instance.TeamChallengeMonsterDic().ContainsKey(mMonsterData[i].MonsetID))
            {
                LoadResByKey(DBStore.instance.TeamChallengeMonsterDic()[mMonsterData[i].MonsetID].Model, mSceneMainTeamStronghold.m_BossmodelTransforms[i]);
                // bol=false places any locked attacker straight beside the boss with no run.
                // isfirst=true loads the attacker model for bosses that are already dead.
                InitDataOne(i, false, true);
                yield return 1;
            }
        }
    }
    /// <summary>
    /// 对boss和英雄2D的刷新都在这里
    /// </summary>
    public void InitDataOne(int index, bool bol, bool isfirst)
    {
        //刷进度
        int i = 0;
        // Counts living monsters for the remaining-boss label. For example, two of five dead shows
        // 3.
        for (int n = 0; n < mMonsterData.Count; n++)
        {
            if (mMonsterData[n].DieBl == false)
            {
                i++;
            }
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "UIPanel/BottomLeft/LessNum").text = String.Format(Game.GetLanguageByKey("TeamChallenge00034"), i);

        //2D更新
        UILabel mPower = PublicFunction.GetComponentByLocalPath<UILabel>(BossUIs[index].gameObject, "Battle");
        UISprite mHP = PublicFunction.GetComponentByLocalPath<UISprite>(BossUIs[index].gameObject, "hp");
        TeamPVECheckPoint.MonsterData Data = mMonsterData[index];
        TeamChallengeMonster mTeamChallengeMonster = DBStore.instance.TeamChallengeMonsterDic()[Data.MonsetID];


        // The slot's model transform must exist before it can be moved and its attacker drawn. The
        // labels above were already read, so a missing model stops the rest of the update.
        if (mSceneMainTeamStronghold.m_BossmodelTransforms[index] == null)
        {
            return;
        }
        if (mSceneMainTeamStronghold.m_BossmodelTransforms.Length < index)
        {
            return;
        }

        // The boss is placed at the table's X and Z and keeps its scene height.
        mSceneMainTeamStronghold.m_BossmodelTransforms[index].localPosition = new Vector3(mTeamChallengeMonster.LocationX, mSceneMainTeamStronghold.m_BossmodelTransforms[index].localPosition.y, mTeamChallengeMonster.LocationZ);

        // The hero label under a boss shows the attacker's name with a suffix, coloured self or
        // other by comparing AttackUID with the local userID.
        HeroUIs[index].GetComponent<UILabel>().text = string.Format("[b]{0}{1}", Data.AttackName, Game.GetLanguageByKey("TeamChallenge00064"));
        if (Data.AttackUID == mPlayerProxy.playerBaseInfo.userID)
        {
            HeroUIs[index].GetComponent<UILabel>().color = self;
        }
        else
        {
            HeroUIs[index].GetComponent<UILabel>().color = other;
        }
        BossUIs[index].GetComponent<UILabel>().text = String.Format(Game.GetLanguageByKey("TeamChallenge00067"), mTeamChallengeMonster.AvailableHeroNum, Game.GetLanguageByKey(mTeamChallengeMonster.NameLanguageId));
        mPower.text = string.Format("[b]{0}", mTeamChallengeMonster.Power);
        //血量
        if (Data.HP <= 0 || Data.MAXHP <= 0 || Data.DieBl == true)
        {
            mHP.gameObject.SetActive(false);
            BossUIs[index].GetComponent<UILabel>().color = new Color(mHP.color.r, mHP.color.g, mHP.color.b, 0.1f);
        }
        else
        {
            mHP.gameObject.SetActive(true);
            BossUIs[index].GetComponent<UILabel>().color = new Color(mHP.color.r, mHP.color.g, mHP.color.b, 1f);
            // The bar is scaled against a 220-pixel width. For example, HP 300 of MAXHP 1200 gives
            // 0.25, so the bar is 55 by 25.
            mHP.SetDimensions((int)(220 * (Data.HP / (float)Data.MAXHP)), 25);
        }

        //伤害人
        if (Data.LockBl == true)
        {
            if (!DBStore.instance.HeroDic().ContainsKey(Data.AttackPic))
            {
                Debug.Log("武将表里不存在 id=" + Data.AttackPic);
                return;
            }
            LoadResByKey(DBStore.instance.HeroDic()[Data.AttackPic].Model, mSceneMainTeamStronghold.m_HeromodelTransforms[index]);
            BuildHeroModel(bol, From, index);
        }
        else if (Data.DieBl == true)
        {
            if (!DBStore.instance.HeroDic().ContainsKey(Data.AttackPic))
            {
                Debug.Log("武将表里不存在 id=" + Data.AttackPic);
                return;
            }
            // On a first build the dead boss's attacker model is loaded, set to Normal and told to
            // die. On a live refresh the already-loaded attacker plays Win instead.
            if (isfirst == true)
            {
                LoadResByKey(DBStore.instance.HeroDic()[Data.AttackPic].Model, mSceneMainTeamStronghold.m_HeromodelTransforms[index]);
            }
            if (bol == false)
            {
                ChangeHeroModel(index, UIOneTeamStrongholdHero.HeroState.Normal, true);
            }
            else
            {
                ChangeHeroModel(index, UIOneTeamStrongholdHero.HeroState.Win);
            }

        }
        else
        {
            // With no lock and no death, the attacker model is cleared and the slot returns to
            // idle.
            PublicFunction.DestoryTargeAllChildren(mSceneMainTeamStronghold.m_HeromodelTransforms[index].gameObject);
            DoResetOneData(index);
        }
    }
    #endregion
    #region 3D模型
    //刷英雄使用时间
    private void LoadResByKey(string model, Transform tran)
    {
        // The holder's children are cleared before the load starts. The load is asynchronous, and
        // SetHeroModel receives the holder as userData.
        PublicFunction.DestoryTargeAllChildren(tran.gameObject);

        Game.GetResourceManager().LoadResByKey(model, this.SetHeroModel, tran.gameObject);
    }
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        // Returns when the load failed, the holder is gone, or this component has been destroyed,
        // since Unity's equality makes a destroyed this compare equal to null.
        if (!(obj != null && userData != null && this != null))
            return;
        GameObject m_goMesh = Instantiate(obj) as GameObject;
        if (m_goMesh == null)
            return;
        if ((GameObject)userData == null)
            return;
        // The new instance is parented first, then the holder's children are cleared with the
        // instance passed as the second argument, and its local transform is reset. The y of 0.02
        // keeps the model just above the shadow placed at 0.01.
        m_goMesh.transform.parent = ((GameObject)userData).transform;
        PublicFunction.DestoryTargeAllChildren((GameObject)userData, m_goMesh);
        m_goMesh.transform.localEulerAngles = new Vector3(0, 0, 0);
        m_goMesh.transform.localScale = new Vector3(1, 1, 1);
        m_goMesh.transform.localPosition = new Vector3(0, 0.02f, 0);
        m_goMesh.name = "Model";
        // The prefab must have a "Mesh" child with an Animation holding an "Idle" clip. The holder
        // must carry UIOneTeamStrongholdHero, which receives this Animation for later state
        // changes.
        Animation mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(m_goMesh.gameObject, "Mesh");
        mAnimation.CrossFade("Idle");
        mAnimation.clip = mAnimation.GetClip("Idle");

        (userData as GameObject).GetComponent<UIOneTeamStrongholdHero>().anim = mAnimation;
        (userData as GameObject).GetComponent<UIOneTeamStrongholdHero>().GetAnimation();
        // The shadow is loaded only after the model, into the same holder.
        Game.GetResourceManager().LoadResByKey("ActorShadow", this.SetHeroModelshadow, (GameObject)userData);
    }
    private void SetHeroModelshadow(string id, UnityEngine.Object obj, object userData = null)
    {
        if (!(obj != null && userData != null && this != null))
            return;
        GameObject m_goMesh = Instantiate(obj) as GameObject;
        if (m_goMesh == null)
            return;
        if ((GameObject)userData == null)
            return;
        m_goMesh.transform.parent = ((GameObject)userData).transform;
        m_goMesh.transform.localEulerAngles = new Vector3(0, 0, 0);
        m_goMesh.transform.localScale = new Vector3(1, 1, 1);
        m_goMesh.transform.localPosition = new Vector3(0, 0.01f, 0);
        m_goMesh.name = "shadow";
    }
    #endregion
    #region 缩放
    /// <summary>
    /// Scale is the square of size: 0.8 gives 0.64 on every axis. pSize is stored so that
    /// BuildHeroModel can apply it again to labels it shows later.
    /// </summary>
    public void SetUISize(float size)
    {
        pSize = size;
        for (int i = 0; i < BossUIs.Length; i++)
        {
            BossUIs[i].transform.localScale = Vector3.one * size*size;
        }
        for (int i = 0; i < NPCUIs.Length; i++)
        {
            NPCUIs[i].transform.localScale = Vector3.one * size*size;
        }
        for (int i = 0; i < HeroUIs.Length; i++)
        {
            HeroUIs[i].transform.localScale = Vector3.one * size*size;
        }
    }
    #endregion
    #region 位置刷新

    void LateUpdate()
    {
        // Once the scene object is known, it repositions the 2D labels over its models every
        // frame, after movement has run in Update.
        if (mSceneMainTeamStronghold != null)
        {
            mSceneMainTeamStronghold.ShowBosslateUpdate(BossUIs);
            mSceneMainTeamStronghold.ShowNPClateUpdate(NPCUIs);
            mSceneMainTeamStronghold.ShowHerolateUpdate(HeroUIs);
            //倒计时刷新
            for (int i = 0; i < mMonsterData.Count; i++)
            {
                // A countdown is shown only while a boss is locked and server time has reached
                // LockTime. Every other case clears the Time label.
                if (mMonsterData[i].LockTime > 0)
                {
                    if (mMonsterData[i].LockBl == true)
                    {
                        if (Game.GetTimeManager().serverTime - mMonsterData[i].LockTime >= 0)
                        {

                            // Remaining seconds are a table parameter minus the time elapsed since
                            // locking. For example, a parameter of 300 with 120 seconds elapsed
                            // shows 180 seconds, formatted without an hour part.
                            int remainSeconds = DBStore.instance.ParametersDic()[5].Value[0] - (int)(Game.GetTimeManager().serverTime - mMonsterData[i].LockTime);
                            PublicFunction.GetComponentByLocalPath<UILabel>(HeroUIs[i].gameObject, "Time").text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHourNozero(remainSeconds));
                            continue;
                        }
                    }
                    PublicFunction.GetComponentByLocalPath<UILabel>(HeroUIs[i].gameObject, "Time").text = null;
                }
                else
                {
                    PublicFunction.GetComponentByLocalPath<UILabel>(HeroUIs[i].gameObject, "Time").text = null;
                }
            }
        }
        else
        {
            // Until the scene object exists it is searched for by name every frame. When found, it
            // is linked back to this window, told DoRemoveObj, has its camera and HeroList
            // enabled, and then SceneBack lets AllReady build the screen.
            GameObject sceneObject = GameObject.Find("SceneMainTeamStronghold");
            if (sceneObject != null)
            {
                mSceneMainTeamStronghold = sceneObject.GetComponent<SceneMainTeamStronghold>();
                mSceneMainTeamStronghold.mHRSceneTeamStrongholdWndComponent = this;
                mSceneMainTeamStronghold.DoRemoveObj();
                PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "MajorMoveCamera1").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "HeroList").gameObject.SetActive(true);
                SceneBack = true;
                AllReady();
            }
        }
    }
    #endregion

    #region 移动动画
    /// <summary>
    /// Moves the attacker holder HeroList/index toward boss model index, starting from member model
    /// from, and shows its label.
    /// </summary>
    private void BuildHeroModel(bool bol, int from, int index)
    {
        if (mSceneMainTeamStronghold == null)
        {
            Debug.LogWarning("mSceneMainTeamStronghold == null ");
            return;
        }
        GameObject fromGameObject = mSceneMainTeamStronghold.m_NPCmodelTransforms[from].gameObject;
        GameObject toGameObject = mSceneMainTeamStronghold.m_BossmodelTransforms[index].gameObject;
        GameObject Play = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "MovePanel/Hero/" + index).gameObject;

        GameObject heroObject = PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "HeroList/" + index).gameObject;
        Play.gameObject.SetActive(true);
        heroObject.SetActive(true);
        UIOneTeamStrongholdHero UIOneTeamStrongholdHero = heroObject.GetComponent<UIOneTeamStrongholdHero>();
        if (bol == true)
        {
            // The holder starts at the member's world position. It tweens to 2 units in front of
            // the boss on z, over distance times RunSpeed seconds: a distance of 10 with RunSpeed
            // 0.3 takes 3 seconds.
            if (heroObject.GetComponent<TweenPosition>() != null)
            {
                DestroyImmediate(heroObject.GetComponent<TweenPosition>());
            }
            TweenPosition mTween = heroObject.AddComponent<TweenPosition>();
            heroObject.transform.position = fromGameObject.transform.position;
            mTween.from = fromGameObject.transform.localPosition;
            mTween.to = toGameObject.transform.localPosition - new Vector3(0, 0, 2);
            mTween.duration = (float)PublicFunction.GetDistance(fromGameObject.transform.position, toGameObject.transform.position) * RunSpeed;
            mTween.delay = 0;
            mTween.ignoreTimeScale = false;
            // OverMove is called by name on the hero's UIOneTeamStrongholdHero when the tween
            // finishes.
            EventDelegate overMoveDelegate = new EventDelegate();
            overMoveDelegate.target = UIOneTeamStrongholdHero;
            overMoveDelegate.methodName = "OverMove";
            SetState(toGameObject.GetComponent<UIOneTeamStrongholdHero>(), UIOneTeamStrongholdHero.HeroState.Normal);
            SetState(UIOneTeamStrongholdHero, UIOneTeamStrongholdHero.HeroState.Run);
            mTween.onFinished.Add(overMoveDelegate);
        }
        else
        {
            // Without a run, the hero appears 2 units in front of the boss on z and both sides
            // switch to Attack at once.
            heroObject.transform.localPosition = toGameObject.transform.localPosition - new Vector3(0, 0, 2);

            SetState(toGameObject.GetComponent<UIOneTeamStrongholdHero>(), UIOneTeamStrongholdHero.HeroState.Attack);
            SetState(UIOneTeamStrongholdHero, UIOneTeamStrongholdHero.HeroState.Attack);
        }
        // The hero turns to face the boss in both cases. The stored UI scale is then applied again
        // to the labels just activated.
        heroObject.transform.LookAt(toGameObject.transform);
        SetUISize(pSize);
        HeroUIsDic[index] = index;
    }


    /// <summary>
    /// The scene object is looked up lazily here, because Update's Win flag can arrive before
    /// LateUpdate has found it.
    /// </summary>
    private void ChangeHeroModel(int index, UIOneTeamStrongholdHero.HeroState State, bool bol = false)
    {
        if (mSceneMainTeamStronghold == null)
        {
            GameObject sceneObject = GameObject.Find("SceneMainTeamStronghold");
            if (sceneObject != null)
            {
                mSceneMainTeamStronghold = sceneObject.GetComponent<SceneMainTeamStronghold>();
            }
            if (mSceneMainTeamStronghold == null)
            {
                return;
            }
        }
        GameObject ToGameObject = PublicFunction.GetComponentByLocalPath<Transform>(mSceneMainTeamStronghold.gameObject, "HeroList/" + index).gameObject;
        UIOneTeamStrongholdHero UIOneTeamStrongholdHero = ToGameObject.GetComponent<UIOneTeamStrongholdHero>();
        // Any running tween is removed so it cannot pull the hero away from the position snapped
        // to below.
        if (ToGameObject.GetComponent<TweenPosition>() != null)
        {
            Destroy(ToGameObject.GetComponent<TweenPosition>());
        }
        ToGameObject.transform.localPosition = mSceneMainTeamStronghold.m_BossmodelTransforms[index].localPosition - new Vector3(0, 0, 2);
        UIOneTeamStrongholdHero.Dostate(State);
        if (bol == true)
        {
            // bol additionally plays the death action after the state change.
            UIOneTeamStrongholdHero.DoDie();
        }
    }
    /// <summary>
    /// 重置状态
    /// </summary>
    /// <param name="index"></param>
    public void DoResetOneData(int index)
    {
        // Returns one boss slot to idle: boss Normal, attacker holder Nobody, attacker label
        // hidden.
        HeroUIsDic.Remove(index);
        mSceneMainTeamStronghold.m_BossmodelTransforms[index].GetComponent<UIOneTeamStrongholdHero>().Dostate(UIOneTeamStrongholdHero.HeroState.Normal);
        mSceneMainTeamStronghold.m_HeromodelTransforms[index].GetComponent<UIOneTeamStrongholdHero>().Dostate(UIOneTeamStrongholdHero.HeroState.Nobody);
        HeroUIs[index].gameObject.SetActive(false);
    }
    /// <summary>
    /// 2d图片状态切换
    /// </summary>
    /// <param name="Spr"></param>
    /// <param name="state"></param>
    public void SetState(UIOneTeamStrongholdHero Spr, UIOneTeamStrongholdHero.HeroState state)
    {
        // The state is stored on the component before the parameterless Dostate applies it.
        Spr.state = state;

        Spr.Dostate();
    }
    #endregion
    #region 玩家其他
    /// <summary>
    /// 添加右侧成员列表数据
    /// </summary>
    /// <param name="index"></param>
    public void InitRPGData(int index, bool bol)
    {
        // Fills right-hand panel slot index. With bol false it shows the invite panel and returns
        // without touching member data.
        Transform memberSlot = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, string.Format("UIPanel/BottomRight/{0}", index));
        if (bol == false)
        {

            PublicFunction.GetComponentByLocalPath<Transform>(memberSlot.gameObject, "Data").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(memberSlot.gameObject, "Invite").gameObject.SetActive(true);
            return;
        }
        TeamPlayerOneself tTeamPlayerOneself = mTeamPlayerOneself[index];
        // The Battle marker over a member shows only when that member is the attacker of at least
        // one living monster.
        mMonsterData = mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList;
        //战斗中图片显示
        PublicFunction.GetComponentByLocalPath<Transform>(NPCUIs[index].gameObject, "Battle").gameObject.SetActive(false);
        for (int i = 0; i < mMonsterData.Count; i++)
        {
            if (mMonsterData[i].AttackUID == tTeamPlayerOneself.MemberInfo.uid)
            {
                if (mMonsterData[i].DieBl == false)
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(NPCUIs[index].gameObject, "Battle").gameObject.SetActive(true);
                }
            }
        }
        NPCUIs[index].GetComponent<UILabel>().text = string.Format("[b]{0}", tTeamPlayerOneself.MemberInfo.name);
        PublicFunction.GetComponentByLocalPath<Transform>(memberSlot.gameObject, "Data").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(memberSlot.gameObject, "Invite").gameObject.SetActive(false);
        UILabel mLabelLevel = PublicFunction.GetComponentByLocalPath<UILabel>(memberSlot.gameObject, "Data/Lv");
        UILabel mLabelName = PublicFunction.GetComponentByLocalPath<UILabel>(memberSlot.gameObject, "Data/Name");
        UILabel mLabelNameBG = PublicFunction.GetComponentByLocalPath<UILabel>(memberSlot.gameObject, "Data/Name/lab");
        UILabel mLabelName2 = PublicFunction.GetComponentByLocalPath<UILabel>(memberSlot.gameObject, "Data/Name1");
        mLabelLevel.text = string.Format("[b]{0}", tTeamPlayerOneself.MemberInfo.level);
        mLabelName.text = string.Format("[b]{0}", tTeamPlayerOneself.MemberInfo.name);
        mLabelName2.text = string.Format("[b]{0}", tTeamPlayerOneself.MemberInfo.name);
        // The local player's labels use the self colour and everyone else's use the other colour,
        // in both the panel and the 3D name label.
        if (tTeamPlayerOneself.MemberInfo.uid == mPlayerProxy.playerBaseInfo.userID)
        {
            mLabelName.color = self;
            mLabelNameBG.color = self;
            NPCUIs[index].GetComponent<UILabel>().color = self;
        }
        else
        {
            mLabelName.color = other;
            mLabelNameBG.color = other;
            NPCUIs[index].GetComponent<UILabel>().color = other;
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(memberSlot.gameObject, "Data/Kill").text = string.Format("[b]{0}", tTeamPlayerOneself.GetAttackNum);

        // The portrait icon gets a leader mark when the member's uid equals the room's Leaberid.
        GameObject Icon = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(memberSlot.gameObject, "Data/Icon").gameObject, (int)tTeamPlayerOneself.MemberInfo.pic, 20, 0, 0, IconType.PlayerIcon);
        //领导
        Icon.GetComponent<UIIconManager>().ShowIfLeader(tTeamPlayerOneself.MemberInfo.uid == mTeamPVEProxy.TeamChallenge.Room.Leaberid);
        // The name background is shown only when the Name1 label renders wider than Name, even
        // though both hold the same text.
        mLabelNameBG.gameObject.SetActive(mLabelName2.width > mLabelName.width);
    }

    #endregion


    #region 控件   
    /// <summary>
    /// Buttons are told apart only by GameObject name. Index-carrying buttons read their slot from
    /// an ancestor's numeric name.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnClose"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00045"), DoBtnClose);
        }
        //选择Boss After -- 点击怪物
        else if (clickBtn.name.Equals("BtnChooseBoss"))
        {
            // BtnChooseBoss must sit directly under the boss slot object named by its index.
            int i = int.Parse(clickBtn.transform.parent.name);
            Game.GetAudioManager().PlayUIAudio(1001);
            // A locked boss only posts a notice. A dead boss posts a notice but still requests its
            // details and becomes the selection.
            if (mMonsterData[i].LockBl == true)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xF80c") );
                return;
            }
            if (mMonsterData[i].DieBl == true)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xF812") );
            }
            mTeamPVEProxy.TeamChallenge.SendMonterDetail((uint)mMonsterData[i].MonsetID);
            PNowKillMonsterID = mMonsterData[i].MonsetID;
            if (DebugSign == true)
            {
                Debug.Log("点击怪物" + mMonsterData[i].MonsetID);
            }
        }
        //重置点击事件
        else if (clickBtn.name.Equals("BtnReset"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00054"), DoBtnReset);
        }

        //开始游戏点击按钮事件
        else if (clickBtn.name.Equals("BtnStart"))
        {
            // Start asks the server for readiness. The screen changes only when refresh calls come
            // back.
            mTeamPVEProxy.TeamChallenge.SendRoomReady();
        }
        //邀请按钮事件
        else if (clickBtn.name.Equals("BtnInvite"))
        {
            // Invites are refused while the room is fighting.
            if (mTeamPVEProxy.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TeamChallenge00066"));
                Game.GetAudioManager().PlayUIAudio(700007);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            Vector3 Pos = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "Point").position;
            Game.GetUIManager().OpenWnd(TeamInviteFriendWnd.NAME, true, false, Pos, EUILayer.MaxLayer);
            if (DebugSign == true)
            {
                Debug.Log("点击邀请");
            }
        }
        //查看玩家数据
        else if (clickBtn.name.Equals("BtnData"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // BtnData sits two levels under BottomRight/{index}, so its grandparent's name is the
            // member index.
            int index = int.Parse(clickBtn.transform.parent.parent.name);
            NowChooseNPC = index;
            mTipsPanel.transform.position = clickBtn.transform.position;
            DoBtnData();
        }
        else if (clickBtn.name.Equals("BtnCloseTips"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mTipsPanel.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnLook"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            DoBtnLook();
        }
        else if (clickBtn.name.Equals("BtnOut"))
        {
            Game.GetAudioManager().PlayUIAudio(70013);
            // The confirmation passes a bool to DoBtnOut. The tips panel closes straight away,
            // whichever answer is chosen.
            ErrorCodeWnd.OpenSecondaryConfirmationhook(string.Format( Game.GetLanguageByKey("TeamChallenge00043")), DoBtnOut);
            mTipsPanel.gameObject.SetActive(false);
        }
        //npc聊天按钮
        else if (clickBtn.name.Equals("Chat Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Opens chat through ChatWndComponent, which must be assigned in the inspector.
            ChatWndComponent.OpenChat1(8);
        }
        else if (clickBtn.name.Equals("BtnRule"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Team, EUILayer.MaxLayer);
        }
    }
    /// <summary>
    /// 团队副本关闭事件
    /// </summary>
    private void DoBtnClose()
    {
        // The leave request goes out first, then the notification carries FadeInSceneLoadingEnd as
        // the callback for the fade.
        TeamPVEProxy.SendRoomLeave();
        //退出3d
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }
    private void FadeInSceneLoadingEnd()
    {
        // After the fade, the window closes, the main scene and its window open, and background
        // music is set from a role-base value parsed as an int.
        Game.GetUIManager().CloseWnd(PlayerTeamStrongholdWnd.NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        int nmusicId = int.Parse(DBStore.instance.getRoleBase(120).Value);
        Game.GetAudioManager().PlayBackgroundMusic(nmusicId);
    }
    /// <summary>
    /// 重置事件
    /// </summary>
    public void DoBtnReset()
    {
        // The reset request is sent, and the boss slots are then cleared locally without waiting
        // for the server's reply.
        mTeamPVEProxy.TeamChallenge.SendReset();
        if (DebugSign == true)
        {
            Debug.Log("点击重置");
        }
        if (mSceneMainTeamStronghold == null)
        {
            Debug.LogWarning("mSceneMainTeamStronghold == null ");
            return;
        }
        //更新2D
        for (int i = 0; i < mSceneMainTeamStronghold.m_BossmodelTransforms.Length; i++)
        {
            DoResetOneData(i);
        }
    }

    #region 右侧玩家 点击按钮

    private void DoBtnData()
    {
        // The kick button and the wider 150-pixel background appear only when the local player
        // leads and the selected member is someone else.
        mTipsPanel.gameObject.SetActive(true);
        Transform BtnLook = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "TipsPanel/BtnLook");
        Transform BtnOut = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "TipsPanel/BtnOut");
        UISprite BgSize = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "TipsPanel/bg");
        if (mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid != mPlayerProxy.playerBaseInfo.userID && mTeamPVEProxy.TeamChallenge.Room.IsMyLeader() == true)
        {
            BgSize.SetDimensions(150, 188);
            BtnOut.gameObject.SetActive(true);
        }
        else
        {
            BgSize.SetDimensions(100, 188);
            BtnOut.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 玩家RPG
    /// </summary>
    private void DoBtnLook()
    {
        if (DebugSign == true)
        {
            Debug.Log("查看玩家" + mTeamPlayerOneself[NowChooseNPC].MemberInfo.name);
        }
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        // Opens the profile window, then asks for the selected member's data by uid.
        ChatProxy mChatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        mChatProxy.SendReqChatInfo(mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid);
        mTipsPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// 执行队长移除队员
    /// </summary>
    private void DoBtnOut(bool bol)
    {
        // The kick request carries 1 when the confirmation's bool is true and 0 when it is false.
        if (bol == true)
        {
            mTeamPVEProxy.TeamChallenge.SendRoomKick(mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid, 1);
        }
        else
        {
            mTeamPVEProxy.TeamChallenge.SendRoomKick(mTeamPlayerOneself[NowChooseNPC].MemberInfo.uid, 0);
        }
    }
    #endregion
    #endregion

}
