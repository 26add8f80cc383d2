/*
 * Camp ranking window that opens hidden and appears only after the server data it needs has
 * arrived. OnOpen records the activity id and the player's camp in static fields.
 * HandleNotification sets one flag per response and calls WndOpenJudge, which shows the root and
 * passes CampProxy's role and camp rank lists to CampRankWndComp once the required flags are set.
 * A rank score notification closes the window.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;
public class CampRankWnd : BaseWnd
{
    public static string NAME = "CampRankWnd";
    private CampRankWndComp mCampRankWndComp;
    /// <summary>
    /// One flag per awaited response: camp rank, role rank and the player's own rank.
    /// </summary>
    public bool mCampRankBack;
    public bool mRoleRankBack;
    public bool mSelfRankBack;
    public static int actID;
    public static int campID;
    /// <summary>
    /// The four notifications this window subscribes to through ListNotificationInterests.
    /// </summary>
    private List<int> mListNotification = new List<int> { (int)MessageTypeId.MSG_RES_CAMP_RANK, (int)MsgType.MSG_RP_GET_CAMP_RANK, (int)MsgType.MSG_RP_GET_CAMP_ACTIVITY_ROLE_RANK, (int)MsgType.MSG_RP_GET_CAMP_RANK_SOCRE };


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        actID = (int)transData;
        mCampRankWndComp = WndRootGameobject.GetComponent<CampRankWndComp>();
        PlayerProxy _playerProxy = (PlayerProxy)(Facade.RetrieveProxy(PlayerProxy.NAME));
        campID = _playerProxy.playerBaseInfo.campID;

        if (mCampRankWndComp != null)
        {
            UIEventListener.Get(mCampRankWndComp.m_close).onClick = close;
            UIEventListener.Get(mCampRankWndComp.m_close1).onClick = close;
        }

        // The root stays hidden unless all three flags are already set; the flags are not cleared
        // on open.
        if (!mCampRankBack || !mRoleRankBack || !mSelfRankBack)
        {
            WndRootGameobject.SetActive(false);
        }
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        CampProxy _campProxy = (CampProxy)(Facade.RetrieveProxy(CampProxy.NAME));
        PlayerProxy _playerProxy = (PlayerProxy)(Facade.RetrieveProxy(PlayerProxy.NAME));

        if (notification.ID == (int)MessageTypeId.MSG_RES_CAMP_RANK)
        {
            mSelfRankBack = true;
            WndOpenJudge(_campProxy, _playerProxy);
        }
        else if (notification.ID == (int)MsgType.MSG_RP_GET_CAMP_RANK)
        {
            mCampRankBack = true;
            WndOpenJudge(_campProxy, _playerProxy);
        }
        else if (notification.ID == (int)MsgType.MSG_RP_GET_CAMP_ACTIVITY_ROLE_RANK)
        {
            mRoleRankBack = true;
            WndOpenJudge(_campProxy, _playerProxy);
        }
        else if (notification.ID == (int)MsgType.MSG_RP_GET_CAMP_RANK_SOCRE)
        {
            close(null);
        }
    }

    private void WndOpenJudge(CampProxy proxy, PlayerProxy playerproxy)
    {
        if (mCampRankWndComp != null)
        {
            // When campID differs from the player's current camp, the own-rank response is not
            // awaited; otherwise all three responses are needed.
            if (campID != playerproxy.playerBaseInfo.campID)//国战过来的排行
            {
                if (mCampRankBack && mRoleRankBack)
                {
                    WndRootGameobject.SetActive(true);
                    mCampRankWndComp.ShowRank(actID, proxy.mRoleRankDataList(actID, campID), proxy.mActRankDataList(actID, campID), campID);
                }
            }
            else//国策过来的排行
            {
                if (mCampRankBack && mRoleRankBack && mSelfRankBack)
                {
                    WndRootGameobject.SetActive(true);
                    mCampRankWndComp.ShowRank(actID, proxy.mRoleRankDataList(actID, campID), proxy.mActRankDataList(actID, campID), campID);
                }
            }
        }

    }
    private void close(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.SystemSoundNarrow);

        CampGrainProxy campgrainproxy = (CampGrainProxy)(Facade.Instance.RetrieveProxy(CampGrainProxy.NAME));

        // Closing goes through the UI manager by NAME, after which unused assets are released.
        Game.GetUIManager().CloseWnd(NAME);
        Resources.UnloadUnusedAssets();


    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
