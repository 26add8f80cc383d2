/*
 * ActivityProxy keeps the client's lists of daily events and the flag that prompts the activity
 * button. SendReqActivityList and SendReqFightStarList send requests to the game server. HandleMSG
 * takes the answers, drops any with a nonzero error code, updates the lists, and then raises the
 * same id again for windows such as ActivityWnd. For a list answer, the week day of the first
 * entry picks an ActivityOpen row. That row's Activity1ID or Activity2ID ids decide which events
 * appear and in what order, while the server entries fill in their details. BattleOver reopens the
 * window and asks again for the last kind.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class ActivityProxy : NetProxy
{
    /// <summary>
    /// nActType is cast from the byte the server sends. Only _ACTIVITY and _MATERIAL rebuild a list
    /// in HandleGetActivityList; any other kind leaves the current list empty.
    /// </summary>
    public enum ActType
    {
        _INIT = 0,
        _ACTIVITY = 1,
        _MATERIAL = 2,
        _ACTALL = 3,
        _UNKNOW = 4,
    }
    /// <summary>
    /// The week day of the latest list answer. An answer with no entries keeps the previous value,
    /// and before any answer it is 0, which is Sun.
    /// </summary>
    Week mWeek;
    public static string NAME = "ActivityProxy";
    public enum Week
    {
        /// <summary>
        /// These numbers are what the server's week day is cast from and what getActivityOpen
        /// receives, so Sun is 0 and Zero is 7.
        /// </summary>
        Zero = 7,
        /// <summary>
        /// Monday
        /// </summary>
        Mon = 1,
        /// <summary>
        /// Tuesday
        /// </summary>
        Tue = 2,
        /// <summary>
        /// Wednesday
        /// </summary>
        Wed = 3,
        /// <summary>
        /// Thursday
        /// </summary>
        Thurs = 4,
        /// <summary>
        /// Friday
        /// </summary>
        Fri = 5,
        /// <summary>
        /// Saturday
        /// </summary>
        Sat = 6,
        /// <summary>
        /// sunday
        /// </summary>
        Sun = 0
    }

    /// <summary>
    /// 活动界面相关
    /// </summary>
    List<ActivityBaseInfo> activityResourceBaseList = new List<ActivityBaseInfo>();
    /// <summary>
    /// Each kind's list keeps its contents until the next answer of that same kind.
    /// </summary>
    List<ActivityBaseInfo> activityMaterialBaseList = new List<ActivityBaseInfo>();

    /// <summary>
    /// 当前活动类型_资源类、材料类
    /// </summary>
    public ActType nActType;



    /// <summary>
    /// Cleared on every list answer of any kind. It holds the same ActivityBaseInfo objects as the
    /// list of the kind just answered.
    /// </summary>
    List<ActivityBaseInfo> activityCurrentBaseList = new List<ActivityBaseInfo>();


    /// <summary>
    /// 活动战斗阵容---"knig_ID,2_ID,3_ID,4_ID,5_ID,6_ID"
    /// </summary>
    static List<ulong> heroActivityBattle;


    public List<int> currentEmbattle;

    /// <summary>
    /// 领取活动阵容信息
    /// </summary>
    public List<int> CurrentEmbattle
    {
        get 
        {
            return this.currentEmbattle;
        }
    }
    /// <summary>
    /// 显示活动提示.
    /// </summary>
    public void ShowActivityPrompt()
    {
        PlayerProxy playerProxy =  base.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The flag is written first and the notification follows, so prompt displays read the new
        // value.
        playerProxy.ShowMainPrompt[UpdateSytemType.UI_ACTIVITY] = ActivityPrompt();
        this.SendNotification((int)NotifyEnum.UpdatePromptState, (object)UpdateSytemType.UI_ACTIVITY);
    }

    private bool ActivityPrompt()
    {
        bool promptEnable = false;
        // The flag is true only when the level requirement for UI_ACTIVITY is met and some current
        // event has fights left. For example, fightNum values 0 then 2 return true at the second
        // event. Closed placeholders have fightNum 0, so they never set it.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_ACTIVITY, 0))
        {
            if (this.activityCurrentBaseList.Count > 0)
            {
                for (int i = 0; i < this.activityCurrentBaseList.Count; i++)
                {
                    if (this.activityCurrentBaseList[i].fightNum > 0)
                    {
                        promptEnable = true;
                        return promptEnable;
                    }
                }           
            }
        }
        return promptEnable;
    }


    /// <summary>
    /// 当前周信息.
    /// </summary>
    public Week currentWeek {
        get{
            return mWeek;
        }
    }
    

    /// <summary>
    /// 获取资源类活动基础信息集合
    /// </summary>
    public List<ActivityBaseInfo> ActivityResourceBaseDic
    {
        get
        {
            return activityResourceBaseList;
        }
    }
    /// <summary>
    /// 获取材料类活动基础信息集合
    /// </summary>
    public List<ActivityBaseInfo> ActivityMaterialBaseDic
    {
        get
        {
            return activityMaterialBaseList;
        }
    }
    /// <summary>
    /// 获取当前类活动信息集合.
    /// </summary>
    public List<ActivityBaseInfo> ActivityCurrentBaseDic
    {
        get
        {
            return this.activityCurrentBaseList;
        }
    }




    #region HandleMSG
    List<int> mListMSGInitersts = new List<int> { ProtocolIdentifier.CMD_GetActivityList, ProtocolIdentifier.CMD_GetActiveFightStartList };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }


    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData netData = notification.Body as NetEventData;

        switch (notification.ID)
        {
            case ProtocolIdentifier.CMD_GetActivityList:
                // On an error code the lists and the prompt are left as they were, and windows get
                // no notification.
                if (netData.head.uMsgErrno != 0)
                {
                    return;
                }
                HandleGetActivityList(netData);
                ShowActivityPrompt();
                // This is raised only after the lists and the prompt are updated, so windows that
                // redraw on it see fresh data.
                this.SendNotification(ProtocolIdentifier.CMD_GetActivityList);
                break;
            case ProtocolIdentifier.CMD_GetActiveFightStartList://首次打可得几颗星
                if (netData.head.uMsgErrno != 0)
                {
                    return;
                }
                HandleGetFightStarList(netData);
                this.SendNotification(ProtocolIdentifier.CMD_GetActiveFightStartList);
                break;
        }
    }

    /// <summary>
    /// 请求活动挑战获得几颗星
    /// </summary>
    /// <param name="data"></param>
    void HandleGetFightStarList(NetEventData data)
    {
        NGAckGetActiveFightStartList ack = new NGAckGetActiveFightStartList();
        CommonFunc.ReadMSGByStream(ack, data.buf);

        // The star answer is matched by tollgateID against the current list only. An answer for an
        // event not listed there is dropped.
        for (int i = 0; i < this.activityCurrentBaseList.Count; i++)
        {
            if (this.activityCurrentBaseList[i].tollgateID == (int)ack.unActID)
            {
                this.activityCurrentBaseList[i].SetFightStart(ack);
            }
        }

    }
    void HandleGetActivityList(NetEventData data)
    {
        NGAckGetActivityList ack = new NGAckGetActivityList();
        CommonFunc.ReadMSGByStream(ack, data.buf);

        this.nActType = (ActType)ack.nActType;
        if (ack.ActArray.Count != 0) {
            // Only the first entry's week day is read; every entry is taken to share it.
            mWeek = (Week)(ack.ActArray[0].unWeedDay);
        }
        SanGuo.DB.ActivityOpen table =  DBStore.instance.getActivityOpen((int)mWeek);

        this.activityCurrentBaseList.Clear();
        switch (ack.nActType)
        {
            case (int)ActType._ACTIVITY:

                this.activityResourceBaseList.Clear();
                // Each id in the week's row gets a closed placeholder: openBl false, fightNum 0
                // and empty stage lists. A server entry with the same id replaces it with a full
                // record, and if several entries match, the last one wins.
                for (int i = 0; i < table.Activity1ID.Count; i++)
                {
                    ActivityBaseInfo activityInfo = new ActivityBaseInfo();
                    activityInfo.tollgateID = table.Activity1ID[i].id;
                    activityInfo.openBl = false;
                    for (int j = 0; j < ack.ActArray.Count; j++)
                    {
                        if ((long)ack.ActArray[j].unActID == table.Activity1ID[i].id)
                        {
                            activityInfo = new ActivityBaseInfo(ack.ActArray[j]);
                        }
                    }
                    
                    // The same object goes into both lists, so a later SetFightStart through the
                    // current list shows in the resource list too.
                    activityCurrentBaseList.Add(activityInfo);
                    this.activityResourceBaseList.Add(activityInfo);
                }
                break;
            case (int)ActType._MATERIAL:

                this.activityMaterialBaseList.Clear();
                for (int i = 0; i < table.Activity2ID.Count; i++)                
                {
                    ActivityBaseInfo activityInfo = new ActivityBaseInfo();
                    activityInfo.tollgateID = table.Activity2ID[i].id;
                    activityInfo.openBl = false;
                    for (int j = 0; j < ack.ActArray.Count; j++)
                    {
                        if ((long)ack.ActArray[j].unActID == table.Activity2ID[i].id)
                        {
                            activityInfo = new ActivityBaseInfo(ack.ActArray[j]);
                        }
                    }
                    activityCurrentBaseList.Add(activityInfo);
                    this.activityMaterialBaseList.Add(activityInfo);
                }
                break;
        }

    }
    #endregion













    //protocol

    /// <summary>
    /// 请求活动挑战获得几颗星
    /// </summary>
    /// <param name="unActID"></param>
    public static void SendReqFightStarList(uint unActID)
    {
        NGReqGetActiveFightStarList send = new NGReqGetActiveFightStarList()
        {
            unActID = unActID
        };

        System.IO.MemoryStream sendStream = CommonFunc.GetMSGStream(send);

        // The serialized request goes to the game server. The answer comes back through HandleMSG
        // under CMD_GetActiveFightStartList.
        Game.GetNetManager().SendProtocolToGS(sendStream, (ushort)NET_ID_DEFINE.ID.ReqGetActiveFightStarList, (int)ProtocolPG.PG_DEFAULT);

        send = null;
        sendStream = null;
    }

    public static void SendReqActivityList(ActType type)
    {
        NGReqGetActivityList ngReqList = new NGReqGetActivityList()
        {
            nActType =(byte)type 
        };

        System.IO.MemoryStream sendStream = CommonFunc.GetMSGStream(ngReqList);

        Game.GetNetManager().SendProtocolToGS(sendStream, (ushort)NET_ID_DEFINE.ID.ReqGetActivityList, (int)ProtocolPG.PG_DEFAULT);

        ngReqList = null;
        sendStream = null;
    }

    public struct ActivityEmbattle
    {
        public int tid;
        public int pos;
    }



    public void BattleOver()
    {
       
        // The window is reopened before the new request is sent. When the answer arrives, its
        // CMD_GetActivityList notification redraws the window.
        Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
        SendReqActivityList(this.nActType);
    }

    public void SaveEmbattle(int activity, System.Collections.Generic.List<ulong> fom)
    {
        // The format string has six places, so fom needs at least six entries: fewer throws a
        // FormatException, and any extra entries are left out of the string.
        object[] p = new object[fom.Count];
        PlayerProxy playerProxy =  base.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        for (int i = 0; i < fom.Count; i++)
        {
            p[i] = fom[i];
        }
        string teamChoose = string.Format("{0},{1},{2},{3},{4},{5}", p);
        PlayerProxy player = base.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The key is the user id followed by the activity number. For example, user 1001 and
        // activity 3 give "10013".
        string playerPrefsKey = string.Format("{0}{1}", player.playerBaseInfo.userID, activity);
        UnityEngine.PlayerPrefs.SetString(playerPrefsKey, teamChoose);
    }
}
