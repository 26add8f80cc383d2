/*
 * Shows the world-boss damage ranking: a fixed row for the local player and a scrolling list of
 * ranked players, both read from WorldBossProxy. OpenUI wires clicks, takes the rank list, draws
 * the own row, picks a start position and builds the wrap list with one row more than there are
 * entries. That extra last row works as a trigger: when it is drawn it asks the proxy for more
 * ranks, and InitData redraws the list. Both row kinds share one InitItemData overload that fills
 * name, camp flag, level, legion and avatar; clicking a row's hero button opens that player's
 * info.
 */
using UnityEngine;
using SanGuo.Protocol;
using System.Collections.Generic;
using CALNEREN.Patterns;
public class UIShowRankWorldBoss : MonoBehaviour
{
    private HRSceneWorldBossWndComponent mHRSceneWorldBossWndComponent;

    private PUIWrapContent sPUIWrapContent;
    /// <summary>
    /// Taken from the proxy on each open; list index 0 is shown as rank 1.
    /// </summary>
    private List<WorldBossProxy.WorldBossRankInfo> uWorldBossRankInfoList = new List<WorldBossProxy.WorldBossRankInfo>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitData()
    {
        if (sPUIWrapContent != null)
        {
            sPUIWrapContent.RefreshList();
        }
    }
    /// <summary>
    /// isopenrand forces the list back to the top; otherwise the current scroll position is kept.
    /// </summary>
    public void OpenUI(HRSceneWorldBossWndComponent wnd, bool isopenrand)
    {
        mHRSceneWorldBossWndComponent = wnd;
        BoxCollider[] boxColliderArray = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider boxCollider in boxColliderArray)
        {
            UIEventListener tmpListener = UIEventListener.Get(boxCollider.gameObject);
            tmpListener.onClick = DealClickUIButton;
        }
        this.gameObject.SetActive(true);
        sPUIWrapContent = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(this.gameObject, "PanelShow/Items");
        uWorldBossRankInfoList = mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRankInfoList();
        // The own row lives outside the wrap list and is drawn with self = true, so its rank comes
        // from the proxy's rank value, not from a list index.
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelRankBg/Item").gameObject, mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.info, true);
        // Start position is the wrap list's current size clamped to 0..Count-1; e.g. size 12 with
        // 10 entries gives 9, and an empty list gives -1 and then 0.
        float mStartIndex = sPUIWrapContent.GetNowSize();
        if (mStartIndex >= uWorldBossRankInfoList.Count)
        {
            mStartIndex = uWorldBossRankInfoList.Count - 1;
        }
        if (mStartIndex <= 0)
        {
            mStartIndex = 0;
        }
        if (isopenrand)
        {
            mStartIndex = 0;
        }
        // Count + 1 rows: the last index equals Count and is the load-more trigger handled in
        // InitItemData.
        PublicFunction.SetPUIWrapContent(sPUIWrapContent, false, uWorldBossRankInfoList.Count + 1, 4, DealClickUIButton, InitItemData, mStartIndex);    
    }
    void InitItemData(GameObject item, int index)
    {
        // Trigger row: each time it is drawn it sends a rank request with false and hides itself,
        // so no real entry is shown for it.
        if (uWorldBossRankInfoList.Count == index)
        {
            mHRSceneWorldBossWndComponent.mWorldBossProxy.ReqWBSSDamangeRank(false);
            item.gameObject.SetActive(false);
            return;
        }
        item.gameObject.SetActive(true);
        UILabel tmpLabelNoTop = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelTop");
        UISprite tmpSpriteTop = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteTop");
        UILabel tmpLabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelFraction");
        tmpLabelFraction.text = string.Format("[b]{0}", uWorldBossRankInfoList[index].Score);
        //如果是第4名及以后 显示排名名次数字
        tmpLabelNoTop.gameObject.SetActive(index > 2 ? true : false);
        tmpSpriteTop.gameObject.SetActive(index <= 2 ? true : false);
        // Text and sprite name are both set even when hidden; e.g. index 4 shows the label 5, and
        // index 0 shows sprite nb1.
        tmpLabelNoTop.text = string.Format("[b]{0}", index + 1);
        tmpSpriteTop.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", index + 1);
        RoleShowInfo tmpInfo = uWorldBossRankInfoList[index].info;
        InitItemData(item, tmpInfo);
    }
    /// <summary>
    /// With self set, the rank is 1-based from the proxy: 0 means unranked, which shows localized
    /// text and leaves the score label untouched; ranks 1 to 3 use the medal sprite and higher
    /// ranks the number, e.g. rank 2 gives nb2.
    /// </summary>
    void InitItemData(GameObject item, RoleShowInfo info, bool self = false)
    {
        if (self)
        {
            UILabel tmpLabelNoTop = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelTop");
            UISprite tmpSpriteTop = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteTop");
            UILabel tmpLabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelFraction");
            if (mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank == 0)
            {
                tmpLabelNoTop.gameObject.SetActive(true);
                tmpSpriteTop.gameObject.SetActive(false);
                tmpLabelNoTop.text = string.Format(Game.GetLanguageByKey("CampWar00000009"));
            }
            else
            {
                tmpLabelFraction.text = string.Format("[b]{0}", mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Score);
                tmpLabelNoTop.gameObject.SetActive(mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank > 3 ? true : false);
                tmpSpriteTop.gameObject.SetActive(mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank <= 3 ? true : false);
                tmpLabelNoTop.text = string.Format("[b]{0}", mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank);
                tmpSpriteTop.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", mHRSceneWorldBossWndComponent.mWorldBossProxy.SelfWorldBossRankInfo.Rank);
            }

        }
        UILabel tmpLabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelName");
        UISprite tmpSpriteLabelName = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "LabelName/SpriteSign");
        UILabel tmpLevel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Level");
        UISprite tmpIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UILabel tmpJunTuan = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "JunTuan");
        UISprite tmpJunTuanSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "JunTuan/Sprite");
        UISprite tmpJunTuanBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "JunTuan/bg");

        tmpLabelName.text = string.Format("[b]{0}", info.roleName);
        // Camp ids 1 to 4 pick a flag sprite; any other value hides the flag.
        switch (info.campId)
        {
            case 1:
                tmpSpriteLabelName.spriteName = "SG_UI_BCAMP_Flag_wei";
                tmpSpriteLabelName.gameObject.SetActive(true); break;
            case 2:
                tmpSpriteLabelName.spriteName = "SG_UI_BCAMP_Flag_shu";
                tmpSpriteLabelName.gameObject.SetActive(true); break;
            case 3:
                tmpSpriteLabelName.spriteName = "SG_UI_BCAMP_Flag_wu";
                tmpSpriteLabelName.gameObject.SetActive(true); break;
            case 4:
                tmpSpriteLabelName.spriteName = "SG_UI_BCAMP_Flag_qun";
                tmpSpriteLabelName.gameObject.SetActive(true); break;
            default:
                tmpSpriteLabelName.spriteName = "SG_UI_BCAMP_Flag"; tmpSpriteLabelName.gameObject.SetActive(false); break;
        }
        tmpLevel.text = string.Format("[b]{0}", info.level);
        // The legion is shown only when leagueName is non-empty.
        RefreshLegionShow(!string.IsNullOrEmpty(info.leagueName), tmpJunTuanSprite, tmpJunTuanBg.gameObject, tmpJunTuan, info.leagueName, info.leagueFlag);
        PublicFunction.SetPic(tmpIcon.gameObject, (int)info.avatarId, 20, 0, 0, IconType.PlayerIcon);
    }
    /// <summary>
    /// The flag name is 1-based with three digits: shapeIndex 0 gives Flag001, and 11 gives
    /// Flag012. Without a legion the background is shown and the name becomes localized text.
    /// </summary>
    void RefreshLegionShow(bool showShape, UISprite LegionSpr, GameObject LegionBg, UILabel LegionName, string Name, int shapeIndex)
    {
        if (showShape)
        {
            LegionSpr.gameObject.SetActive(true);
            LegionBg.SetActive(false);
            LegionName.text = string.Format("[b]{0}", Name);
            LegionSpr.spriteName = string.Format("Flag{0:000}", (shapeIndex + 1));
        }
        else
        {
            LegionSpr.gameObject.SetActive(false);
            LegionBg.SetActive(true);
            LegionName.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
        }
    }

    public void CloseUI()
    {
        this.gameObject.SetActive(false);
    }
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnCloseRank"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            CloseUI();
        }
        if (clickBtn.name.Equals("BtnHero"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            // The parent row's name must parse as an int that indexes uWorldBossRankInfoList; that
            // entry's Id is sent in the info request.
            int mID = int.Parse(clickBtn.transform.parent.name);

            // The player window is opened on the top layer before the chat proxy request for the
            // player's info is sent.
            Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
            ChatProxy chatRequestProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
            chatRequestProxy.SendReqChatInfo(uWorldBossRankInfoList[mID].Id);
        }
    }
}
