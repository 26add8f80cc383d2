/*
 * Fills a player-profile popup from ChatProxy.mNewRPGData and handles its buttons. Start wires
 * every child collider, including inactive ones, to one click handler that dispatches on the
 * clicked object's name. InitRPGData fetches the chat, friend and player proxies and keeps them in
 * fields that the click handler later reads, so it has to run before any button is pressed. It
 * sets which Yes buttons are visible, fills the text and flag sprites, and builds hero icons
 * through SetPic, which reuses or creates a child named "BtnIcon" under each slot.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class HRSceneRPGWndComponent : MonoBehaviour
{
    public bool DebugSign = true;
    ChatProxy mChatProxy;
    FriendProxy mFriendProxy;
    PlayerProxy mPlayerProxy;

    void Start()
    {
        DebugSign = false;

        // Passing true includes inactive objects, so the Yes buttons that start hidden also get
        // the handler before InitRPGData turns them on.
        BoxCollider[] mButtonBCs = gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider mBtnBC in mButtonBCs)
        {
            UIEventListener mUIEventListener = UIEventListener.Get(mBtnBC.gameObject);
            mUIEventListener.onClick = DealClickUIButton;
        }
    }

    /// <summary>
    /// The proxy fields are assigned only here, and DealClickUIButton reads mChatProxy, so this has
    /// to run before any click.
    /// </summary>
    public void InitRPGData()
    {
        mChatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        mFriendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        ///////////////////////////////////////////////////////
        // 不是好友时显示加好友按钮
        if (!mFriendProxy.FriendDic.ContainsKey(mChatProxy.mNewRPGData.showInfo.roleId))
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes2").gameObject.SetActive(true);
        }

        /////////////////////////////////////////////////
        // 从聊天打开时显示私聊和拉黑按钮
        if (PlayerRPGWnd.isOpenChat)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes1").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes3").gameObject.SetActive(true);
            // The static flag is cleared after use, so the next opening shows the whisper and
            // block buttons only if the flag is set again.
            PlayerRPGWnd.isOpenChat = false;
        }

        //////////////////////////////////////////////////
        // 如果点的是自己，则隐藏所有按钮
        if (mPlayerProxy.playerBaseInfo.userID == mChatProxy.mNewRPGData.showInfo.roleId)
        {
            // This check runs last on purpose: when viewing yourself it overrides both earlier
            // activations and hides all three buttons.
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes1").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes2").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes3").gameObject.SetActive(false);
        }

        // The grid is repositioned after the visibility changes so that hidden buttons leave no
        // gaps in the row.
        PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "Btn").Reposition();

        UILabel mUI1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mName");
        UILabel mUI2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/Level");
        UILabel mUI3 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mId");
        UISprite mUI4 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mIcon");
        UILabel mUI5 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mVIP");
        mUI1.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.roleName);
        mUI2.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.level);
        mUI3.text = string.Format("[b]ID {0}", mChatProxy.mNewRPGData.showInfo.roleId);
        SetPic(mUI4.gameObject, mChatProxy.mNewRPGData.showInfo.avatarId, 20, 0, 0, 0, 0, 0, 0, IconType.PlayerIcon);
        mUI5.text = string.Format("Z{0}", mChatProxy.mNewRPGData.showInfo.vipLevel);

        UISprite mUI6 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mCamp");
        // The sprite is enabled first, and campId 1 to 4 each pick a flag; any other value, such
        // as 0, hides it.
        mUI6.enabled = true;
        if (mChatProxy.mNewRPGData.showInfo.campId == 1)
        {
            mUI6.spriteName = "SG_UI_BCAMP_Flag_wei";
        }
        else if (mChatProxy.mNewRPGData.showInfo.campId == 2)
        {
            mUI6.spriteName = "SG_UI_BCAMP_Flag_shu";
        }
        else if (mChatProxy.mNewRPGData.showInfo.campId == 3)
        {
            mUI6.spriteName = "SG_UI_BCAMP_Flag_wu";
        }
        else if (mChatProxy.mNewRPGData.showInfo.campId == 4)
        {
            mUI6.spriteName = "SG_UI_BCAMP_Flag_qun";
        }
        else
        {
            mUI6.enabled = false;
        }

        UISprite mUI7 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mSprGang");
        UILabel mUI8 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabGang");
        UILabel mUI9 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabGangLeader");
        if (mChatProxy.mNewRPGData.showInfo.leagueId > 0)
        {
            // leagueFlag is zero-based and the sprite names are one-based and padded to three
            // digits, so a leagueFlag of 4 gives "Flag005".
            mUI7.spriteName = string.Format("Flag{0:000}", mChatProxy.mNewRPGData.showInfo.leagueFlag + 1);
            mUI7.enabled = true;
            mUI8.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.leagueName);

            // Titles 0 to 3 map to localized strings; any other title leaves whatever text mUI9
            // already had.
            if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 0)
            {
                mUI9.text = Game.GetLanguageByKey("GuildHallUI0075");
            }
            else if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 1)
            {
                mUI9.text = Game.GetLanguageByKey("GuildTitle00001");
            }
            else if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 2)
            {
                mUI9.text = Game.GetLanguageByKey("GuildHallUI0040");
            }
            else if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 3)
            {
                mUI9.text = Game.GetLanguageByKey("GuildHallUI0039");
            }
        }
        else
        {
            // A leagueId that is not positive means no guild, so the flag is hidden and both guild
            // labels are cleared.
            mUI7.enabled = false;
            mUI8.text = null;
            mUI9.text = null;
        }

        UILabel mUI10 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mBattle");
        UISprite mUI11 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mSprArena");
        UILabel mUI12 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabArenaName");
        UILabel mUI13 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabArenaRank");

        List<UISprite> mIconSprs = new List<UISprite>();

        // The six slots Icon1 to Icon6 are collected and all hidden first, so slots left over from
        // an earlier profile don't stay visible; hero i later fills slot Icon(i+1).
        for (int i = 1; i < 7; i++)
        {
            mIconSprs.Add(PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon" + i));
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon" + i).gameObject.SetActive(false);
        }

        for (int i = 0; i < mChatProxy.mNewRPGData.heros.Count; i++)
        {
            mIconSprs[i].gameObject.SetActive(true);

            int evolveId = (int)mChatProxy.mNewRPGData.heros[i].evolveid;

            // When evolveid is 0, a default is read from role base entry 221 and used only as the
            // frame id. The grade argument is still computed from the raw evolveid.
            if (evolveId == 0)
            {
                evolveId = int.Parse(DBStore.instance.getRoleBase(221).Value);
            }

            // Hero slots use the fashion id as the icon key with ph 16, while the avatar and hired
            // hero use 20.
            SetPic(mIconSprs[i].gameObject, mChatProxy.mNewRPGData.heros[i].dwFashionId, 16, mChatProxy.mNewRPGData.heros[i].star, CommonDefine.HeroEvolutionID(mChatProxy.mNewRPGData.heros[i].evolveid), mChatProxy.mNewRPGData.heros[i].level, evolveId, (int)mChatProxy.mNewRPGData.heros[i].awakeLv, (int)mChatProxy.mNewRPGData.heros[i].armsLv, IconType.HeroIcon);
        }

        if (mChatProxy.mNewRPGData.showInfo.arenaZoneId > 0)
        {
            // Combat power and the arena badge appear only when the player is in a positive arena
            // zone. Zone level 1 to 3 picks the badge; any other level logs a warning and keeps
            // the previous sprite.
            Arena mArena = DBStore.instance.getArena((int)mChatProxy.mNewRPGData.showInfo.arenaZoneId);
            mUI10.gameObject.SetActive(true);
            mUI10.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.mainFormPower);
            if (mArena.Level == 1)
            {
                mUI11.spriteName = "Sanguo_UI_Bleitai_silver";
            }
            else if (mArena.Level == 2)
            {
                mUI11.spriteName = "Sanguo_UI_Bleitai_GOLD";
            }
            else if (mArena.Level == 3)
            {
                mUI11.spriteName = "Sanguo_UI_Bleitai_zuanshisaiqu";
            }
            else
            {
                Debug.LogWarning("赛区类型异常 mArena.Level = " + mArena.Level);
            }
            // MakePixelPerfect resizes the sprite to its native size, and the scale is then
            // halved, so the badge shows at half its source size.
            mUI11.MakePixelPerfect();
            mUI11.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            mUI12.text = Game.GetLanguageByKey(mArena.Name);
            mUI13.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.arenaZoneRank);
        }
        else
        {
            mUI10.gameObject.SetActive(false);
            // With no arena zone, the silver badge is shown as a placeholder, power is hidden and
            // the rank reads "-".
            mUI11.spriteName = "Sanguo_UI_Bleitai_silver";
            mUI11.MakePixelPerfect();
            mUI11.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            mUI12.text = null;
            mUI13.text = "-";
        }

        UISprite mOutHero = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mOutHeroIcon");
        UILabel mOutLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mOutHeroBattle");
        // A positive employ.tid means a hired hero is set; it gets its own icon and employ_power.
        // Otherwise the icon is hidden and the power reads "-".
        if (mChatProxy.mNewRPGData.employ.tid > 0)
        {
            mOutHero.gameObject.SetActive(true);

            SetPic(mOutHero.gameObject, mChatProxy.mNewRPGData.employ.tid, 20, mChatProxy.mNewRPGData.employ.star, CommonDefine.HeroEvolutionID(mChatProxy.mNewRPGData.employ.evolveid), mChatProxy.mNewRPGData.employ.level, (int)mChatProxy.mNewRPGData.employ.evolveid, (int)mChatProxy.mNewRPGData.employ.awakeLv, (int)mChatProxy.mNewRPGData.employ.armsLv,
                IconType.HeroIcon);
            mOutLabel.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.employ_power);
        }
        else
        {
            mOutHero.gameObject.SetActive(false);
            mOutLabel.text = "-";
        }

    }

    #region Functionality
    /// <summary>
    /// Looks for a child named "BtnIcon" under objs and passes it to GetIconByKey so it can be
    /// reused; if there is none, null is passed. The loop doesn't stop early, so with several
    /// matches the last one is used. The result is then parented, reset and renamed "BtnIcon" so
    /// the next call finds it again. star, lv and evolveid are applied only when positive, while
    /// awake and arms are always set.
    /// </summary>
    GameObject SetPic(GameObject objs, uint id, int ph, int star, int grade, int lv, int evolveid, int awakeLv, int armsLv, IconType mIconType = IconType.HeroIcon)
    {
        bool foundBtnIcon = false;
        GameObject obj = null;
        Transform parent = objs.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                obj = Game.GetResourceManager().GetIconByKey(child, (int)id, mIconType, ph);
                foundBtnIcon = true;
            }
        }
        if (!foundBtnIcon)
        {
            obj = Game.GetResourceManager().GetIconByKey(obj, (int)id, mIconType, ph);
        }
        obj.transform.parent = objs.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localScale = Vector3.one;
        obj.name = "BtnIcon";
        // The collider is disabled so the icon itself doesn't receive clicks.
        obj.GetComponent<BoxCollider>().enabled = false;

        if (star > 0)
        {
            obj.GetComponent<UIIconManager>().SetStar(star);
        }
        if (lv > 0)
        {
            obj.GetComponent<UIIconManager>().SetNewHeroLv(lv);
        }

        if (evolveid > 0)
        {
            obj.GetComponent<UIIconManager>().ShowIconHeroFrameSprite(evolveid);
        }

        obj.GetComponent<UIIconManager>().SetHeroAwake(awakeLv);
        obj.GetComponent<UIIconManager>().SetArmsIcon((int)id, armsLv);

        return obj;
    }
    #endregion

    #region  EventDeal
    /// <summary>
    /// Dispatches on the button's name. "No" closes the popup; Yes1 whispers, Yes2 sends a friend
    /// request and Yes3 blocks. Any other name does nothing.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("No"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);
        }
        else if (clickBtn.name.Equals("Yes1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            // The search starts three levels up and includes inactive objects. Only the first chat
            // component found is used, because the loop returns after its first pass.
            HRSceneChatWndComponent[] mSceneChatWndComps = transform.parent.parent.parent.gameObject.GetComponentsInChildren<HRSceneChatWndComponent>(true);
            foreach (HRSceneChatWndComponent mSceneChatWndComp in mSceneChatWndComps)
            {
                
                mSceneChatWndComp.SetWhisperGoal((int)mChatProxy.mNewRPGData.showInfo.roleId, mChatProxy.mNewRPGData.showInfo.roleName);

                Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);

                return;
            }
            // This is reached only when no chat component was found, and the popup stays open.
            Debug.LogWarning("没有找到聊天主界面，打开私聊界面失败");
        }
        else if (clickBtn.name.Equals("Yes2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            FriendProxy.SendReqFriendInvite(mChatProxy.mNewRPGData.showInfo.roleId);
            Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);

            // After the request is sent, notification 1114117 carries a localized message.
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Friend00015"));
        }
        else if (clickBtn.name.Equals("Yes3"))
        {
            // If the role is already on the black list, a different sound plays, a message is
            // posted and the popup stays open. Otherwise the block request is sent and the popup
            // closes.
            for (int i = 0; i < mChatProxy.GetBlackNameList().Count; i++)
            {
                if (mChatProxy.GetBlackNameList()[i].id == mChatProxy.mNewRPGData.showInfo.roleId)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Friend00035"));
                    return;
                }
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            mChatProxy.SendReqAddBlack(mChatProxy.mNewRPGData.showInfo.roleId);
            Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);
        }
    }
    #endregion
}
