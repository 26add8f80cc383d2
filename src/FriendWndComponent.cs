/*
 * Drives the friends window, where tab buttons switch among the friend list, the
 * recommendation/search panel and the request panel, and a fourth button opens the blacklist
 * window above this one. Init stores the FriendProxy and shows the friend tab. ChangeData then
 * restyles the tabs and feeds the active child component from the proxy's dictionaries. If a tab's
 * data has not arrived yet, clicking that tab only sends a request to the server and does not
 * redraw here. While the blacklist is open, firend records that two panels were raised by 200
 * depth and must be lowered once when leaving it.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using System;

/// <summary>
/// 好友窗口列表
/// </summary>
public class FriendWndComponent : MonoBehaviour{
	public GameObject m_closeBtn;
	public GameObject m_closeBtn1;
	public UILabel m_AllNum; //countLabel
	public GameObject m_friendBtn;
	public GameObject m_BfriendBtn;
	public GameObject m_refsBtn;
	public GameObject m_applyBtn;
	public GameObject m_icon;
	/// <summary>
	/// Child panels; ChangeData keeps only the one matching the selected tab active.
	/// </summary>
	public FriendComponent m_friendComp;
	public RefsComponent m_refsComp;
	public ApplyComponent m_applyComp;
    public ChangeIconWndComponent m_changeHero;


    /// <summary>
    /// Set in Init; every method that reads it assumes Init has already run.
    /// </summary>
    private FriendProxy m_friendProxy;

    private List<int> m_friendList = new List<int>();

    /// <summary>
    /// Name of the selected tab's GameObject, compared by string with the button names, so renaming
    /// a button in the scene breaks tab selection.
    /// </summary>
    public string m_lastClickName = "friendBtn";

    /// <summary>
    /// When true the recommendation tab shows only the search result; RefsComponent's back button
    /// clears it to show recommendations again.
    /// </summary>
    public bool isSearch = true;
    /// <summary>
    /// Set by RefsComponent before a paid refresh so the next recommendation list starts at the top
    /// instead of the saved scroll index; cleared once used.
    /// </summary>
    public bool isRefreshFri = false;//是否刷新
    /// <summary>
    /// True while the blacklist window is open over this window; while true the two panels under
    /// ChangeHeroWnd are raised by 200 depth.
    /// </summary>
    private bool firend = false;//是否打开小黑名单

	// Use this for initialization
	void Start () {
        // Both close buttons share one handler, and the four tab buttons share OnClickBtn, which
        // tells them apart by GameObject name.
        UIEventListener.Get(m_closeBtn).onClick = OnClickCloseBtn;
        UIEventListener.Get(m_closeBtn1).onClick = OnClickCloseBtn;
		UIEventListener.Get(m_friendBtn).onClick = OnClickBtn;
		UIEventListener.Get(m_BfriendBtn).onClick = OnClickBtn;
		UIEventListener.Get(m_refsBtn).onClick = OnClickBtn;
		UIEventListener.Get(m_applyBtn).onClick = OnClickBtn;
        UIEventListener.Get(m_icon).onClick = OnClickIcon;
	}

    public void Init(FriendProxy proxy)
    {
        m_friendProxy = proxy;

        // Every Init returns to the friend tab, whichever tab was selected before.
        m_lastClickName = "friendBtn";
        ChangeData();
        ShowIcon();
    }

    public void ChangeData()
    {
        // Cleared first so that tabs other than friends show no count.
        m_AllNum.text = null;
        // The selected tab gets selectedColor and the tap2 sprite; the others get normalColor and tap1.
        Color selectedColor = new Color(255 / 255.0f, 227 / 255.0f, 104 / 255.0f);
        Color normalColor = new Color(80 / 255.0f, 53 / 255.0f, 42 / 255.0f);
        m_friendBtn.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("friendBtn") ? 
            "SG2_UI_Bfriend_tap2" : "SG2_UI_Bfriend_tap1";
        m_friendBtn.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("friendBtn") ? selectedColor : normalColor;

        m_refsBtn.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("refsBtn") ?
            "SG2_UI_Bfriend_tap2" : "SG2_UI_Bfriend_tap1";
        m_refsBtn.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("refsBtn") ? selectedColor : normalColor;

        m_applyBtn.GetComponentInChildren<UISprite>().spriteName = m_lastClickName.Equals("applyBtn") ?
            "SG2_UI_Bfriend_tap2" : "SG2_UI_Bfriend_tap1";
        m_applyBtn.GetComponentInChildren<UILabel>().color = m_lastClickName.Equals("applyBtn") ? selectedColor : normalColor;

        // After the blacklist button is clicked none of these names match, so all three panels are
        // hidden and no count is shown.
        m_friendComp.gameObject.SetActive(m_lastClickName.Equals("friendBtn"));
        m_refsComp.gameObject.SetActive(m_lastClickName.Equals("refsBtn"));
        m_applyComp.gameObject.SetActive(m_lastClickName.Equals("applyBtn"));

        if (m_lastClickName.Equals("friendBtn"))
        {
            // The Value of this RoleBase row is parsed as the cap, e.g. 12 friends with Value "50"
            // shows "[b]12/50"; int.Parse throws if Value is not numeric.
            RoleBase roleBase = DBStore.instance.getRoleBase(203);
            int friMax = int.Parse(roleBase.Value);
            m_AllNum.text = string.Format("[b]{0}/{1}", m_friendProxy.FriendDic.Count, friMax);
            m_friendComp.Init(m_friendProxy.FriendDic);
        }
        else if (m_lastClickName.Equals("refsBtn"))
        {
            // isSearch chooses between the single search result built by ShowSearch and the
            // recommended list RefDic.
            if (isSearch)
            {
                ShowSearch();
            }
            else
            {
                m_refsComp.Init(m_friendProxy.RefDic, true, this);
            }
        }
        else if (m_lastClickName.Equals("applyBtn"))
        {
            // Opening the request tab counts as reading it: the spot is hidden, the unread count
            // is zeroed and a notification lets other tip entries update.
            m_applyComp.Init(m_friendProxy);
            RefreshSpot(false);
            m_friendProxy.notReadNtyCount = 0;
            Facade.Instance.SendNotification(MessageID.UpdateTipsUIEntryNty);
        }

        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Checked after the tab switch, so pending applications turn the spot back on even on the
        // request tab; the server tip flag is reported back with OverServerSytemType once it has
        // shown the spot.
        if (m_friendProxy.notReadNtyCount != 0 || m_friendProxy.ApplyDic.Count > 0 || mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_FRIEND))
        {
            //申请好友红点
            RefreshSpot(true);
            mPlayerProxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_FRIEND);
        }else
        {
            RefreshSpot(false);
        }
        
    }

    public void RefreshSpot(bool isShow)
    {
        // Looks up the child named "spot" under the request button; if it is missing, nothing
        // changes.
        Transform trans = CommonFunc.Find(m_applyBtn.transform, "spot");
        if (trans != null)
        {
            trans.gameObject.SetActive(isShow);
        }
    }

    public void ShowSearch()
    {
        // isSearch is set even when another tab is selected, so the recommendation tab shows the
        // search result the next time it is opened.
        isSearch = true;
        if (m_lastClickName.Equals("refsBtn"))
        {
            // Holds at most one entry, keyed by the found player's uid; a null SearchFri gives an
            // empty dictionary, which RefsComponent shows with its empty-search text.
            Dictionary<uint, NGTFriend> refs = new Dictionary<uint, NGTFriend>();
            if (m_friendProxy.SearchFri != null)
            {
                refs[m_friendProxy.SearchFri.idnm.uid] = m_friendProxy.SearchFri;
            }
            m_refsComp.Init(refs, false,this);
        }
    }

    /// <summary>
    /// 动态处理红点
    /// </summary>
    public void HandleSpot(FriendItem.FriendListType type, bool isShow)
    {
        // Only the Friend and Apply types have a spot here; any other type leaves spot null and
        // changes nothing.
        GameObject spot = null;
        switch (type)
        {
            case FriendItem.FriendListType.Friend:
                spot = PublicFunction.FindChildByNameInTager(m_friendBtn, "spot");
                break;
            
            case FriendItem.FriendListType.Apply:
                spot = PublicFunction.FindChildByNameInTager(m_applyBtn, "spot");
                break;
            default:
                break;
        }

        if (spot != null)
        {
            spot.SetActive(isShow);
        }
    }


    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    public void OnClickCloseBtn(GameObject go)
    {
        // If the blacklist window is open, it is closed and the two panels are lowered by the 200
        // they were raised, so their depths return to where they were.
        if (firend)
        {
            firend = false;
            UIPanel panel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd");
            UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
            panel.depth -= 200; prizeListPanel.depth -= 200;
            Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
        }
        
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(FriendWnd.NAME);
    }


    void OnClickBtn(GameObject go)
    {
        // Clicking the tab that is already selected does nothing, which also stops the blacklist
        // branch from raising the depths twice.
        if (!go.name.Equals(m_lastClickName))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
            // Recorded before any request is sent, so a later ChangeData shows the newly chosen
            // tab.
            m_lastClickName = go.name;
            if (go.name.Equals("friendBtn"))
            {
                if (firend)
                {
                    firend = false;
                    UIPanel panel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd");
                    UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                    panel.depth -= 200; prizeListPanel.depth -= 200;
                    Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
                }

                // First visit asks the server for friend data; later visits redraw from the
                // proxy's cached dictionaries.
                if (!m_friendProxy.IsRecvFriendData)
                {
                    FriendProxy.SendReqFriendData();
                }
                else
                {
                    ChangeData();
                }
            }
            else if (go.name.Equals("BfriendBtn"))
            {
                firend = true;
                UIPanel panel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd");
                UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                // Raises both panels by 200 to keep them ordered against the blacklist window
                // opened on MaxLayer; every other tab and the close button undo this only when
                // firend is set.
                panel.depth += 200; prizeListPanel.depth += 200;
                Game.GetUIManager().OpenWnd(PlayerBlackListWnd.NAME, false, false, null, EUILayer.MaxLayer);
                ChangeData();
            }
            else if (go.name.Equals("refsBtn"))
            {
                if (firend)
                {
                    firend = false;
                    UIPanel panel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd");
                    UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                    panel.depth -= 200; prizeListPanel.depth -= 200;
                    Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
                }
                if (!m_friendProxy.IsRecvRefsData)
                {
                    FriendProxy.SendReqFriendGetrefs();
                }
                else
                {
                    ChangeData();
                }
            }
            else if (go.name.Equals("applyBtn"))
            {
                if (firend)
                {
                    firend = false;
                    UIPanel panel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd");
                    UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                    panel.depth -= 200; prizeListPanel.depth -= 200;
                    Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
                }
                if (!m_friendProxy.IsRecvApplyData)
                {
                    // startUid 0 is passed as the starting uid for the first request.
                    UInt32 startUid = 0;
                    FriendProxy.SendReqFriendRecvs(startUid);
                }
                else
                {
                    ChangeData();
                }
            }
        }
    }

    /// <summary>
    /// Only requests icon data from the server; nothing in this window changes here.
    /// </summary>
    void OnClickIcon(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        HeroProxy.SendReqFashionIcon();
    }

    public void ShowHeroChoice()
    {
        m_changeHero.gameObject.SetActive(true);
        // Shows the icon choice window and passes false to ShowIconList.
        m_changeHero.ShowIconList(false);
    }

    public void ShowIcon()
    {
        // Does nothing until the proxy has EmpolyData.
        if (m_friendProxy.EmpolyData!=null)
        {
            GameObject iconObj=null;
            Transform trans= m_icon.transform;

            bool isShow = false;

            // Keeps a child named "IconPrefab(Clone)" and refills it with the current hero, while
            // every other child of m_icon is destroyed.
            for(int i=trans.childCount-1;i>=0;i--)
            {
                GameObject childObj= trans.GetChild(i).gameObject;

                //如果是IconPrefab(Clone) 赋值需要的英雄ID
                if (childObj.name=="IconPrefab(Clone)")
                {
                    iconObj = Game.GetResourceManager().GetIconByKey(childObj, (int)m_friendProxy.EmpolyData.heroid, IconType.HeroIcon, 10, IconSize.Fine);
                    isShow = true;
                }
                else
                {
                    NGUITools.Destroy(childObj);
                }
            }

            // If no reusable icon was found, a new one is requested by passing null.
            if (!isShow)
            {
                iconObj = Game.GetResourceManager().GetIconByKey(null, (int)m_friendProxy.EmpolyData.heroid,
                    IconType.HeroIcon, 10, IconSize.Fine);
            }


            if (iconObj!=null)
            {
                HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                // Frame, awakening, arms, star and level on the icon all come from this HeroProxy
                // record for the same hero id.
                RecruitHero recHero = proxy.GetRecruitHero(m_friendProxy.EmpolyData.heroid);

                BoxCollider collider = iconObj.GetComponent<BoxCollider>();
                 if (collider!=null)
                {
                    // Disabled so the icon itself does not catch clicks.
                    collider.enabled = false;
                }

                Transform tran = iconObj.transform;
                tran.parent = m_icon.transform;
                tran.localPosition = Vector3.zero;
                tran.localRotation = Quaternion.identity;
                tran.localScale = new Vector3(1, 1, 1);
                // The fixed name lets the next ShowIcon call find and reuse this object.
                iconObj.name = "IconPrefab(Clone)";

                iconObj.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)recHero.EvolutionID);
                iconObj.GetComponent<UIIconManager>().SetHeroAwake(recHero.HeroTalentData.AwakeLevel);
                iconObj.GetComponent<UIIconManager>().SetArmsIcon((int)recHero.Uid, recHero.GetHeroArms.GetLevel);
                iconObj.GetComponent<UIIconManager>().SetStar((int)recHero.Star, false);
                iconObj.GetComponent<UIIconManager>().SetNewHeroLv((int)recHero.Level);
            }
           
        }
    }


}
