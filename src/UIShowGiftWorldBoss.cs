/*
 * Lists the level rewards for the current world boss. Each row has reward icons and a claim
 * button, and a claim-all button sits above the list. OpenUI must run first, because every other
 * method reads the window component it stores. It wires every child collider to DealClickUIButton,
 * rebuilds the reward list from the database in SetBtnAct, and hands the row count to the wrap
 * list, which calls InitItemData for each visible row. Each row's claim state comes from the
 * proxy's reward dictionary, keyed by boss level, and claim requests go back through the same
 * proxy.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;
public class UIShowGiftWorldBoss : MonoBehaviour
{
    private HRSceneWorldBossWndComponent mHRSceneWorldBossWndComponent;
    private PUIWrapContent sPUIWrapContent;
    /// <summary>
    /// Rows in the order of the database dictionary, filtered to the current boss; a row index from
    /// the wrap list, or from a row object's name, indexes this list directly.
    /// </summary>
    private List<WorldBossLevelRewardShow> uWorldBossLevelRewardShow = new List<WorldBossLevelRewardShow>();
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Redraws the visible rows without reloading the reward list; does nothing until OpenUI has
    /// found the wrap content.
    /// </summary>
    public void InitData()
    {
        if (sPUIWrapContent != null)
        {
            sPUIWrapContent.RefreshList();
        }
    }
    public void OpenUI(HRSceneWorldBossWndComponent wnd)
    {

        mHRSceneWorldBossWndComponent = wnd;
        // The true argument includes inactive children, so buttons that start hidden also get the
        // handler; onClick is assigned, not added, so opening again does not stack handlers.
        BoxCollider[] boxColliderArray = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider temp in boxColliderArray)
        {
            UIEventListener tmpListener = UIEventListener.Get(temp.gameObject);
            tmpListener.onClick = DealClickUIButton;
        }
        this.gameObject.SetActive(true);

        sPUIWrapContent = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(this.gameObject, "PanelShow/Items");
        SetBtnAct();
        // SetBtnAct has to run first, because it fills the list whose Count sets the number of
        // rows here.
        PublicFunction.SetPUIWrapContent(sPUIWrapContent, true, uWorldBossLevelRewardShow.Count, 4, DealClickUIButton, InitItemData, 0f);
    }
    void InitItemData(GameObject item, int index)
    {
        WorldBossLevelRewardShow tmpRewardLevel = uWorldBossLevelRewardShow[index];
        UILabel tmpLabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        tmpLabelName.text = string.Format(Game.GetLanguageByKey("WorldBoss00010"), tmpRewardLevel.BossLevel, Game.GetLanguageByKey(DBStore.instance.WorldBossDic()[tmpRewardLevel.BossId].Name));
        // All four icon slots are hidden first, so a reused row drawn for a level with fewer
        // rewards does not keep the previous level's icons.
        for (int i = 1; i < 5; i++)
        {
            UISprite tmpChildSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i));
            tmpChildSprite.gameObject.SetActive(false);
        }
        for (int i = 0; i < tmpRewardLevel.ServerReward.Count; i++)
        {
            UISprite tmpChildSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            tmpChildSprite.gameObject.SetActive(true);
            // Icons are made clickable and routed to DealClickUIButton, whose BtnIcon branch opens
            // an item tip from the icon's UIIconManager tid.
            GameObject tmpIcon = PublicFunction.SetPic(tmpChildSprite.gameObject, tmpRewardLevel.ServerReward[i].id, 20, tmpRewardLevel.ServerReward[i].count, 0, IconType.ItemIcon);
            tmpIcon.GetComponent<BoxCollider>().enabled = true;
            UIEventListener tmpListener = UIEventListener.Get(tmpIcon.gameObject);
            tmpListener.onClick = DealClickUIButton;
        }
        GameObject tmpBtnGetGift = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BtnGetGift").gameObject;
        GameObject tmpHasGift = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "HasGift").gameObject;
        // State per boss level: count 1 shows the claim button, count 2 shows the claimed mark,
        // and any other count or a missing level hides both; e.g. level 3 with count 1 shows
        // BtnGetGift.
        if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic().ContainsKey((uint)tmpRewardLevel.BossLevel))
        {
            if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic()[(uint)tmpRewardLevel.BossLevel].count == 1)
            {
                tmpBtnGetGift.gameObject.SetActive(true);
                tmpHasGift.gameObject.SetActive(false);
            }
            else if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic()[(uint)tmpRewardLevel.BossLevel].count == 2)
            {
                tmpBtnGetGift.gameObject.SetActive(false);
                tmpHasGift.gameObject.SetActive(true);
            }
            else
            {
                tmpBtnGetGift.gameObject.SetActive(false);
                tmpHasGift.gameObject.SetActive(false);
            }
        }
        else
        {
            tmpBtnGetGift.gameObject.SetActive(false);
            tmpHasGift.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Also reloads uWorldBossLevelRewardShow. Claim-all is fully opaque with its collider on when
    /// the proxy reports a gift; otherwise it is drawn at alpha 0.5 with its collider off, so taps
    /// are ignored.
    /// </summary>
    public void SetBtnAct()
    {
        UISprite tmpLBtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelGiftBg/BtnOneGetGift");

        uWorldBossLevelRewardShow = GetListFormXML();

        if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetWorldBossHasGift() == true)
        {
            tmpLBtn.GetComponent<BoxCollider>().enabled = true;
            tmpLBtn.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            tmpLBtn.GetComponent<BoxCollider>().enabled = false;
            tmpLBtn.color = new Color(1f, 1f, 1f, 0.5f);
        }
    }
    public void CloseUI()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// One handler for every button; the name checks are separate ifs, so each click is tested
    /// against all names.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnCloseGift"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            CloseUI();
        }
        if (clickBtn.name.Equals("BtnGetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            //0级boss1级boss 但要给策划的是1级boss2级boss，兼容。涉及后面确认boss数据，本地验证没必要
            int mID = int.Parse(clickBtn.transform.parent.name);
            Debug.Log("领取" + mID + "级boss奖励");
            List<uint> mList = new List<uint>();
            mList.Add((uint)uWorldBossLevelRewardShow[mID].BossLevel);
            mHRSceneWorldBossWndComponent.mWorldBossProxy.ReqWBSSReward(mList);
        }
        if (clickBtn.name.Equals("BtnOneGetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            Debug.Log("领取所有boss奖励");
            // Sends every level GetAllGift finds in the claimable state; this button is disabled
            // by SetBtnAct when the proxy reports no gift.
            mHRSceneWorldBossWndComponent.mWorldBossProxy.ReqWBSSReward(GetAllGift());
        }
        if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            int id = (clickBtn.gameObject.GetComponent<UIIconManager>()).tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            vipProxy.OpenTipById(id);
        }
    }


    /// <summary>
    /// Keeps only entries whose BossId equals the boss id in the proxy's base info; the list is
    /// empty if none match.
    /// </summary>
    List<WorldBossLevelRewardShow> GetListFormXML()
    {
        List<WorldBossLevelRewardShow> mlist = new List<WorldBossLevelRewardShow>();
		foreach (WorldBossLevelRewardShow data in DBStore.instance.WorldBossLevelRewardShowDic().Values) 
		{
			if(data.BossId == mHRSceneWorldBossWndComponent.mWorldBossProxy.GetNGAckWBossBaseInfo().bossid)
			{
				mlist.Add(data);
			}
		}
        return mlist;
    }
    /// <summary>
    /// Walks the displayed rows in order and collects each boss level whose reward entry has count
    /// 1; levels missing from the dictionary are skipped, so the result may be empty.
    /// </summary>
    List<uint> GetAllGift()
    {
        List<uint> mList = new List<uint>();
        //当前状态0未报名 1已报名 2已领奖
        List<IdCount> tmpList = new List<IdCount>(mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic().Values);
        for (int i = 0; i < uWorldBossLevelRewardShow.Count; i++)
        {
            if (mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic().ContainsKey((uint)uWorldBossLevelRewardShow[i].BossLevel) && mHRSceneWorldBossWndComponent.mWorldBossProxy.GetRewardInfoDic()[(uint)uWorldBossLevelRewardShow[i].BossLevel].count == 1)
            {
                mList.Add((uint)uWorldBossLevelRewardShow[i].BossLevel);
            }
        }
        return mList;
    }
}
