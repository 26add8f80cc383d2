/*
 * Client-side state and message hub for a trial mode. Static Send* methods serialize requests and
 * send them to the game server, and HandleMSG takes the matching acknowledgements, rebuilds local
 * state and rebroadcasts notifications to listeners. The handlers share three pieces of state:
 * trialTollgate, rebuilt from each NG_ACK_TRIALS answer; the player's heroes with their trial
 * flags in mTrialOneselfHeroList; and the current opponent in mTrialEnemyHero. Some answers chain
 * further requests: a camp-set answer re-requests trial data, camp history and stored data, and an
 * enemy-detail answer triggers a formation request whose answer completes the enemy record. The
 * static heroTrailCamp list is filled when a camp is sent and read when a battle submit is
 * acknowledged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
public class HeroTrialProxy : NetProxy
{
    public static string NAME = "HeroTrialProxy";
    bool mIsInfoUpdata = false;
    /// <summary>
    /// Cleared on every successful NG_ACK_TRIALS answer; otherwise only changed through the
    /// isCombating setter.
    /// </summary>
    bool mIsCombating = false;
    /// <summary>
    /// Keyed by hero id, the same keys as HeroProxy.HeroDataDic. Entries are added by the
    /// store-data and camp-history handlers and cleared only when a camp-history answer arrives.
    /// </summary>
    Dictionary<ulong, TrialOneselfHero> mTrialOneselfHeroList = new Dictionary<ulong, TrialOneselfHero>();
    /// <summary>
    /// Replaced wholesale by each enemy-detail answer; its campHeroList is filled in later by the
    /// formation answer.
    /// </summary>
    TrialEnemyHero mTrialEnemyHero = new TrialEnemyHero();
    Dictionary<ulong, TTrialsAttr> trialEnemyHeroList = null;
    /// <summary>
    /// Assigned only in the NG_ACK_TRIALS branch, and the open-box and relive handlers read it, so
    /// those answers rely on a trials answer having been handled first.
    /// </summary>
    public TrialTollgate trialTollgate;
    /// <summary>
    /// Static and replaced by each SendReqTrialsSetCamp call; SaveHeroTrialsCamp reads it to mark
    /// which heroes fought.
    /// </summary>
    static List<ulong> heroTrailCamp;

    public bool isInfoUpdata
    { get { return mIsInfoUpdata; } }

    public bool isCombating
    {
        get { return mIsCombating; }
        set { mIsCombating = value; }
    }

    public Dictionary<ulong, TrialOneselfHero> trialOneselfHeroList
    { get { return mTrialOneselfHeroList; } }

    public TrialEnemyHero trialEnemyHero
    { get { return mTrialEnemyHero; } }

    public bool IsOpen()
    {
        bool isLevelOpen = false;
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        return isLevelOpen;
    }

    /// <summary>
    /// Pairs a drop box record with its open state. TrialTollgate's constructor picks the initial
    /// state, and the open-box answer moves it to CUT or Cleared.
    /// </summary>
    public class DropPrizeBox
    {
        public Dropbox box;
        public int needStar = 0;
        public enum OpenSate
        {
            CLOSE=0,//未打开
            PASS,//已打开
            OPEN,//可打开
            CUT,//没清完，
            Cleared,//全关清
        }
        public OpenSate openSate = OpenSate.CLOSE;
    }
    #region Protocol应答
    /// <summary>
    /// Returned by ListMSGInterests as the notification ids this proxy handles; each of the twelve
    /// ids has its own branch in HandleMSG.
    /// </summary>
    List<int> mListMSGInitersts = new List<int> { EnumNotifyID.NG_ACK_TRIALS, EnumNotifyID.NG_ACK_TRIALS_ITEM_DETAIL, EnumNotifyID.NG_ACK_TRIALS_STORE_DATA, EnumNotifyID.NG_ACK_GET_TRIALS_CAMP_HISTORY_LIST, EnumNotifyID.NG_ACK_TRIAL_SET_CAMP, EnumNotifyID.NG_ACK_TRIAL_OPEN_BOX, EnumNotifyID.NG_ACK_TRIALS_BATTLE_GROUND, EnumNotifyID.NG_ACK_TRIALS_BATTLE_SUBMIT, EnumNotifyID.NG_ACK_TRIALS_BATTLE_RESULT, EnumNotifyID.NG_ACK_ROLES_FORM_INFO, EnumNotifyID.NG_ACK_TRIALS_RELIVE_HERO, EnumNotifyID.NG_ACK_TRIALS_SWEET };


    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Dispatches on notification.ID through independent if blocks after casting the body to
    /// NetEventData. Most branches stop silently on a nonzero uMsgErrno, but NG_ACK_TRIALS reports
    /// the error with LOOT_ERRNOT_MSG, and NG_ACK_TRIALS_BATTLE_RESULT forwards without checking
    /// it. Each branch reads netData.buf into its own ack type before touching state.
    /// </summary>
    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        NetEventData netData = notification.Body as NetEventData;
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS)
        {
            if (netData.head.uMsgErrno != 0)
            {
                Facade.SendNotification(EnumNotifyID.LOOT_ERRNOT_MSG);
                return;
            }
            // Fresh trial data means no fight is running, so the combat flag is reset before the
            // tollgate is rebuilt.
            mIsCombating = false;
            NGAckTrials ack = new NGAckTrials();
            CommonFunc.ReadMSGByStream<NGAckTrials>(ack, netData.buf);
            // The tollgate, including its box state, is rebuilt from scratch on every trials
            // answer, so any state set locally by the open-box branch is overwritten here.
            trialTollgate = new TrialTollgate(ack);
           
            //项目初始时，如果有试炼的领取宝箱操作，只发一次（解决服务器不推宝箱开状态）
            int itemID = int.Parse(DBStore.instance.getTrialBase(22).Value) / 
                         int.Parse(DBStore.instance.getTrialBase(7).Value);
           	// itemID is trial base entry 22 divided by entry 7 in integer division; for example,
           	// values 30 and 3 give 10. When the box is PASS and tollgateCount differs from itemID,
           	// a type 2 request and a store-data request are sent, and the return skips the
           	// NG_ACK_TRIALS broadcast on this pass.
           	if (trialTollgate.tollgateCount != itemID &&
                trialTollgate.box.openSate == DropPrizeBox.OpenSate.PASS)
            {
                SendReqHeroTrials(2);
         
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                SendReqTrialsStoreData(playerProxy.playerBaseInfo.userID);
                return;
            }
		
            // Listeners hear NG_ACK_TRIALS only when no box claim was sent above.
            SendNotification(EnumNotifyID.NG_ACK_TRIALS);
        }
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_ITEM_DETAIL)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckTrialsItemDetail ack = new NGAckTrialsItemDetail();
            CommonFunc.ReadMSGByStream<NGAckTrialsItemDetail>(ack, netData.buf);
            // No notification is sent here; listeners get NG_ACK_TRIALS_ITEM_DETAIL only after the
            // formation answer is handled in the NG_ACK_ROLES_FORM_INFO branch.
            HandleTrialEnemyHeroList(ack);
        }
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_STORE_DATA)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckTrialsStoreData ack = new NGAckTrialsStoreData();
            CommonFunc.ReadMSGByStream<NGAckTrialsStoreData>(ack, netData.buf);
            // Merges the server's per-hero records into the roster, then tells listeners the
            // roster changed.
            HandleTrialOneselfHeroList(ack.vecAttr);
            SendNotification(EnumNotifyID.NG_ACK_TRIALS_STORE_DATA);
        }
        if (notification.ID == EnumNotifyID.NG_ACK_GET_TRIALS_CAMP_HISTORY_LIST)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckGetTrialsCampHistoryList ack = new NGAckGetTrialsCampHistoryList();
            CommonFunc.ReadMSGByStream<NGAckGetTrialsCampHistoryList>(ack, netData.buf);
            // The roster is emptied first, so after this branch it holds only owned heroes that
            // appear in the history list until a store-data answer adds the rest.
            mTrialOneselfHeroList.Clear();
            HandleTrialOnnselfHeroDieList(ack.vecCampHistroyList);
            SendNotification(EnumNotifyID.NG_ACK_GET_TRIALS_CAMP_HISTORY_LIST);
        }
        if (notification.ID == EnumNotifyID.NG_ACK_TRIAL_SET_CAMP)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            // A successful camp change refreshes all three views: trial data with type 1, camp
            // history, and the player's stored trial data keyed by their user id.
            SendReqHeroTrials(1);
		
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            SendReqGetTRialsCampHistoryList();
            SendReqTrialsStoreData(playerProxy.playerBaseInfo.userID);
        }
        
        if(notification.ID==EnumNotifyID.NG_ACK_TRIAL_OPEN_BOX)
        {
            if (netData.head.uMsgErrno != 0) return;
            int itemID = int.Parse(DBStore.instance.getTrialBase(22).Value) / int.Parse(DBStore.instance.getTrialBase(7).Value);
            // Uses the same itemID ratio as the trials branch. Below the final count the box
            // becomes CUT and listeners get argument 3; at the final count it becomes Cleared with
            // argument 4.
            if (trialTollgate.tollgateCount != itemID)
            {
                trialTollgate.box.openSate = HeroTrialProxy.DropPrizeBox.OpenSate.CUT;
               
                SendNotification(EnumNotifyID.NG_ACK_TRIAL_OPEN_BOX,3);
            }
            else
            { 
                trialTollgate.box.openSate = HeroTrialProxy.DropPrizeBox.OpenSate.Cleared;
                SendNotification(EnumNotifyID.NG_ACK_TRIAL_OPEN_BOX, 4);
            }
        }

        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_BATTLE_GROUND)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;

            }
            // The answer carries the fight's report: passed on to the battle scene that plays it.
            SendNotification(notification.ID, notification.Body);
            
     
        }
      
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_BATTLE_SUBMIT)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            // The submit answer carries no body that is read; its success only marks which heroes
            // were in the last camp sent.
            SaveHeroTrialsCamp();
        }
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_BATTLE_RESULT)
        {
         
            // Forwarded unchanged without the error check the other branches do, so listeners
            // receive failed results too.
            SendNotification(notification.ID, notification.Body);
        }

        if (notification.ID == EnumNotifyID.NG_ACK_ROLES_FORM_INFO)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckRolesFormInfo ack = new NGAckRolesFormInfo();
            CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(ack, netData.buf);
            // The arena's formation requests are answered under this id too, with their own session.
            if (ack.sessionId != 1)
            {
                return;
            }
            // Fills in the enemy's formation on the current mTrialEnemyHero before signalling that
            // the enemy detail is complete.
            HandleTrialEnemyDataHeroList(ack);
   
            SendNotification(EnumNotifyID.NG_ACK_TRIALS_ITEM_DETAIL);
            
        }
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_RELIVE_HERO)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckTrialsReliveHero ack = new NGAckTrialsReliveHero();
            CommonFunc.ReadMSGByStream<NGAckTrialsReliveHero>(ack, netData.buf);
            // The hero id is narrowed to int here and widened back to ulong inside
            // HandleTrialReliveHero.
            HandleTrialReliveHero((int)ack.heroID);
            SendNotification(EnumNotifyID.NG_ACK_TRIALS_RELIVE_HERO);
        }
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_SWEET)
        {
            if (netData.head.uMsgErrno != 0)
            {
                return;
            }
            NGAckTrialsSweet ack = new NGAckTrialsSweet();
            CommonFunc.ReadMSGByStream<NGAckTrialsSweet>(ack, netData.buf);
            // Only the reward list is passed to listeners; the rest of the sweep answer is
            // dropped.
            SendNotification(EnumNotifyID.NG_ACK_TRIALS_SWEET, ack.rewardList);
        }
    }

    /// <summary>
    /// Marks both isBattle and isTrial true for roster heroes whose id is in heroTrailCamp and
    /// false for every other roster hero. Camp ids that are not in the roster are ignored.
    /// </summary>
    void SaveHeroTrialsCamp()
    {
        foreach (KeyValuePair<ulong, TrialOneselfHero> item in mTrialOneselfHeroList)
        {
            if (heroTrailCamp.Contains(item.Key))
            {
                item.Value.isBattle = true;
                item.Value.isTrial = true;
            }
            else
            {
                item.Value.isTrial = false;
                item.Value.isBattle = false;
            }
        }
    }

   
  /// <summary>
  /// type  1请求数据   2 领取宝箱
  /// </summary>
  /// <param name="type"></param>
    #region 请求协议
    public static void SendReqHeroTrials(byte type)
    {
        // Called with 1 after a camp change and with 2 from the trials branch when a box is
        // pending.
        NGReqTrials msg = new NGReqTrials();
        msg.nType = type;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqTrials>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIALS, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 请求历史叱咤者数据
    /// </summary>
    public static void SendReqGetTRialsCampHistoryList()
    {
        // The request has no body, so a null stream is sent.
        Game.GetNetManager().SendProtocolToGS(null, EnumNotifyID.NG_REQ_GET_TRIALS_CAMP_HISTORY_LIST, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 停止考验
    /// </summary>
    public static void SendTrialsRest()
    {
        // No reset acknowledgement is among this proxy's interests, so any reply is not handled
        // here.
        Game.GetNetManager().SendProtocolToGS(null, EnumNotifyID.NG_REQ_TRIALS_RESET, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 叱咤者信息
    /// </summary>
    /// <param name="uid"></param>
    public static void SendReqTrialsItemDetial(ulong uid)
    {
        NGReqTrialsItemDetail msg = new NGReqTrialsItemDetail();
        msg.unEnemyUserID = uid;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqTrialsItemDetail>(msg);
      
        // Answered by NG_ACK_TRIALS_ITEM_DETAIL, which starts the two-step enemy fill-in.
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIALS_ITEM_DETAIL, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 挑战确认
    /// </summary>
    /// <param name="uid"></param>
    public static void SendReqTrialsBattleGround(ulong uid)
    {
        NGReqTrialsBattleGround msg = new NGReqTrialsBattleGround();
        msg.unEnemyUserID = uid;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqTrialsBattleGround>(msg);
        // Answered by NG_ACK_TRIALS_BATTLE_GROUND, whose body is forwarded to listeners as is.
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIALS_BATTLE_GROUND, Game.MAX_MSG_BODY_LEN);
    }
                
    /// <summary>
    /// 请求战报
    /// </summary>
    public static void SendReqTrialsBattleSubmit(uint type, uint chapterID, byte[] buff)
    {
        NGReqTrialsBattleSubmit msg = new NGReqTrialsBattleSubmit();
        msg.buff = buff;
        // buffLen is cast to ushort, so a buffer over 65535 bytes wraps; for example, 70000 bytes
        // is sent as 4464. A null buff throws here.
        msg.buffLen =(ushort) buff.Length;
        // chapterID travels in the unEnemyUserID field of the message.
        msg.unEnemyUserID =(ulong)chapterID;

        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqTrialsBattleSubmit>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIALS_BATTLE_SUBMIT, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 请求自己的信息
    /// </summary>
    /// <param name="uid"></param>
    public static void SendReqTrialsStoreData(ulong uid)
    {
        NGReqTrialsStoreData msg = new NGReqTrialsStoreData();
        msg.unUserID = uid;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqTrialsStoreData>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIALS_STORE_DATA, Game.MAX_MSG_BODY_LEN);
    }

    /// <summary>
    /// 设置阵容
    /// </summary>
    /// <param name="uid"></param>
    public static void SendReqTrialsSetCamp(ulong[] uid)
    {
        // The static list is replaced before the request is sent, so SaveHeroTrialsCamp later uses
        // the camp as requested here.
        heroTrailCamp = new List<ulong>();
        NGReqTrialsSetCamp msg = new NGReqTrialsSetCamp();
        for (int i = 0; i < uid.Length; i++)
        {
            // The message carries each id narrowed to uint while heroTrailCamp keeps the full
            // ulong; an id of 4294967301 is sent as 5.
            msg.userCamp.Add((uint)uid[i]);
            heroTrailCamp.Add(uid[i]);
        }
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqTrialsSetCamp>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIAL_SET_CAMP, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 开宝箱
    /// </summary>
    /// <param name="id"></param>
    public static void SendReqTrialOpenBox(int id)
    {
        NGReqOpenBox msg = new NGReqOpenBox();
        msg.unBoxID = (uint)id;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqOpenBox>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIAL_OPEN_BOX, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 购买复活
    /// </summary>
    public static void SendReqBuyRelive(int sum)
    {
        NGReqBuyRelive msg = new NGReqBuyRelive();
        // The count is cast to ushort, so values above 65535 wrap and negative values become large
        // numbers.
        msg.nBuyCount =(ushort) sum;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqBuyRelive>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIALS_BUY_RELIVE, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 请求单个复活
    /// </summary>
    /// <param name="heroID"></param>
    public static void SendReqTrialsReliveHero(uint heroID)
    {
        NGReqTrialsReliveHero msg = new NGReqTrialsReliveHero();
        // Answered by NG_ACK_TRIALS_RELIVE_HERO, which restores that hero in the roster.
        msg.heroID = heroID;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqTrialsReliveHero>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, EnumNotifyID.NG_REQ_TRIALS_RELIVE_HERO, Game.MAX_MSG_BODY_LEN);
    }
    /// <summary>
    /// 请求扫荡
    /// </summary>
    public static void SendReqTrialsSweet()
    {
        Game.GetNetManager().SendProtocolToGS(null, EnumNotifyID.NG_REQ_TRIALS_SWEET, Game.MAX_MSG_BODY_LEN);
    }






    #endregion
    #endregion
    /// <summary>
    /// One roster hero seen through the trial. isTrial marks heroes with server trial records,
    /// isBattle marks living or camp heroes, isDie marks zero HP, and tTrialsAttr holds current HP,
    /// anger and position.
    /// </summary>
    public class TrialOneselfHero
    {
        public bool isTrial = false;
        public bool isBattle = false;
        public bool isDie = false;
        public int dieTime;
        public RecruitHero heroData = new RecruitHero();
        public TTrialsAttr tTrialsAttr = new TTrialsAttr();
    }
    //处理自己考验信息
    void HandleTrialOneselfHeroList(List<TTrialsAttr> infoList)
    {
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        foreach (var item in heroProxy.HeroDataDic)
        {
            uint noremind_level = 0;
            uint.TryParse(DBStore.instance.getTrialBase(10).Value, out noremind_level);
            if (!mTrialOneselfHeroList.ContainsKey(item.Key))
            {
                TrialOneselfHero tra = new TrialOneselfHero();
                tra.heroData = item.Value;
                tra.isTrial = false;
                tra.isBattle = false;
                // New entries start from the hero's full property values, so nCurHp equals nOriHp
                // until a server record overwrites it.
                tra.tTrialsAttr.nAnger = (uint)(item.Value.AllProperty[CommonDefine.HeroProperty.Anger]);
                tra.tTrialsAttr.nCurHp = (uint)(item.Value.AllProperty[CommonDefine.HeroProperty.HP]);
                tra.tTrialsAttr.nOriHp = (uint)(item.Value.AllProperty[CommonDefine.HeroProperty.HP]);
                mTrialOneselfHeroList.Add(item.Key, tra);
            }
        }

        for (int i = 0; i < infoList.Count; i++)
        {
            if (mTrialOneselfHeroList.ContainsKey(infoList[i].unHeroTid))
            {

                mTrialOneselfHeroList[infoList[i].unHeroTid].isTrial = true;
                if (infoList[i].nCurHp != 0)
                {
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isBattle = true;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isTrial = true;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isBattle = true;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isDie = false;
                   
                }
                else
                {
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isBattle = false;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isDie = true;
                }

                // nOriHp is not touched here, so the maximum stays at the value set when the entry
                // was created.
                mTrialOneselfHeroList[infoList[i].unHeroTid].tTrialsAttr.npos = infoList[i].npos;
                mTrialOneselfHeroList[infoList[i].unHeroTid].tTrialsAttr.nCurHp = infoList[i].nCurHp;
                mTrialOneselfHeroList[infoList[i].unHeroTid].tTrialsAttr.nAnger = infoList[i].nAnger;
            }
        }

    }
    //处理历史叱咤者数据
    void HandleTrialOnnselfHeroDieList(List<TTrialsCampHistory> info)
    {
        Dictionary<int, HeroBase> heroBaseDic = DBStore.instance.HeroBaseDic();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        for (int i = 0; i < info.Count; i++)
        {
            if (mTrialOneselfHeroList.ContainsKey(info[i].unHeroID))
            {
                mTrialOneselfHeroList[info[i].unHeroID].tTrialsAttr.nAnger = info[i].unAnger;
                mTrialOneselfHeroList[info[i].unHeroID].tTrialsAttr.nCurHp = info[i].unCurHP;
                if(info[i].unCurHP==0)
                {
                    mTrialOneselfHeroList[info[i].unHeroID].isDie=true;
                }
                else
                {
                    mTrialOneselfHeroList[info[i].unHeroID].isDie=false;
                }
                
            }
            else
            {
                // History entries for heroes the player no longer owns are dropped.
                if (heroProxy.HeroDataDic.ContainsKey(info[i].unHeroID))
                {
                    TrialOneselfHero tra = new TrialOneselfHero();
                    tra.heroData = heroProxy.GetRecruitHero(info[i].unHeroID);
                    tra.isTrial = false;
                    tra.isBattle = false;
                    tra.tTrialsAttr.nAnger = info[i].unAnger;
                    tra.tTrialsAttr.nCurHp =info[i].unCurHP;
                    tra.tTrialsAttr.nOriHp = (uint)(heroProxy.GetRecruitHero(info[i].unHeroID).AllProperty[CommonDefine.HeroProperty.HP ]);

                    if (info[i].unCurHP==0)
                    {
                        tra.isDie = true;
                    }
                    else
                    {
                        tra.isDie = false;
                    }
                    mTrialOneselfHeroList.Add(info[i].unHeroID, tra);
                }
            }
        }
    }
    /// <summary>
    /// Filled in two steps: the summary fields from the detail answer, and campHeroList from the
    /// later formation answer.
    /// </summary>
    public class TrialEnemyHero
    {
        public ulong unUserID;
        public int nLevel;
        public int nZone;
        public int unZoneRank;
        public int nVipLevel;
        public int unBattlePower;
        public int unSpeed;
        public uint unTid;                          //君主图片
        public int mountTid;
        public string name = string.Empty;
        public List<TTrialsAttr> campHeroTIDList = new List<TTrialsAttr>();
        public NGAckRolesFormInfo campHeroList = new NGAckRolesFormInfo();
    }
    //处理检查详细信息
    void HandleTrialEnemyHeroList(NGAckTrialsItemDetail enemyData)
    {
        // A new object is created, so campHeroList is empty again until the formation answer
        // arrives.
        mTrialEnemyHero = new TrialEnemyHero();
        mTrialEnemyHero.nVipLevel = enemyData.nVipLevel;
        mTrialEnemyHero.nLevel = enemyData.nLevel;
        mTrialEnemyHero.nZone = enemyData.nZone;
        mTrialEnemyHero.unBattlePower = (int)enemyData.unBattlePower;
        mTrialEnemyHero.unSpeed = (int)enemyData.nspeed;
        mTrialEnemyHero.unTid = enemyData.unPicID;
        mTrialEnemyHero.unUserID = enemyData.unUserID;
        mTrialEnemyHero.unZoneRank =(int)enemyData.unZoneRank;
        mTrialEnemyHero.name = enemyData.szName;
        mTrialEnemyHero.mountTid = (int)enemyData.umMount;
        // The list from the answer is stored by reference, not copied.
        mTrialEnemyHero.campHeroTIDList = enemyData.CampHeroTIDList;
        List<uint> uids = new List<uint>();
        // The user id is narrowed to uint for the formation request.
        uids.Add((uint)enemyData.unUserID);
        ArenaProxy.SendRolesFormInfo(uids,1,1);
    }
    /// <summary>
    /// Before storing the formation, any hero whose dwFashionId is 0 gets its tid in that field,
    /// editing the received ack in place. For example, a hero with tid 1203 and fashion 0 ends up
    /// with fashion 1203.
    /// </summary>
    void HandleTrialEnemyDataHeroList(NGAckRolesFormInfo Info)
    {
        
        for (int i = 0; i < Info.roles.Count; i++)
        {
            for (int j = 0; j < Info.roles[i].heros.Count; j++)
            {
                if(Info.roles[i].heros[j].dwFashionId==0)
                {
                    Info.roles[i].heros[j].dwFashionId = Info.roles[i].heros[j].tid;
                }
            }
        }
        mTrialEnemyHero.campHeroList = Info;
    }

    /// <summary>
    /// Has no effect for an untracked hero. Otherwise it counts the relive on trialTollgate and
    /// restores current HP, maximum HP and anger from the hero's full properties. isBattle is left
    /// unchanged.
    /// </summary>
    void HandleTrialReliveHero(int heroID)
    {
        if (mTrialOneselfHeroList.ContainsKey((ulong)heroID))
        {
            trialTollgate.reliveCount++;
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            mTrialOneselfHeroList[(ulong)heroID].isDie = false;
            mTrialOneselfHeroList[(ulong)heroID].tTrialsAttr.nCurHp = (uint)(heroProxy.GetRecruitHero((ulong)heroID).AllProperty[CommonDefine.HeroProperty.HP]);
            mTrialOneselfHeroList[(ulong)heroID].tTrialsAttr.nOriHp = (uint)(heroProxy.GetRecruitHero((ulong)heroID).AllProperty[CommonDefine.HeroProperty.HP]);
            mTrialOneselfHeroList[(ulong)heroID].tTrialsAttr.nAnger = (uint)(heroProxy.GetRecruitHero((ulong)heroID).AllProperty[CommonDefine.HeroProperty.Anger]);
        }
    }

    /// <summary>
    /// A snapshot of one trials answer. It keeps the raw NGAckTrials for the sweep checks and
    /// derives the current enemy, the tollgate count and the box state once, in the constructor.
    /// </summary>
    public class TrialTollgate
    {
        public int nHistoryCount;//历史叱曹点
        public int unDropBoxID;//宝箱id
        public int tollgateCount;//关卡数量
        public ulong currentEmeny;//当前敌人
        public uint campTitle;      //*****称号******
        public DropPrizeBox box = new DropPrizeBox();//宝箱
        public int nZone;
        public int unZoneRank;
        public int freeReliveUsedCount;
        public int reliveCount;
        public int friendCount;
        public NGAckTrials trialsInfo;
        public List<TTrialsRecod> trialsRecordList = new List<TTrialsRecod>();
        /// <summary>
        /// Stays true only if every record has nState 1; the loop below sets it false at the first
        /// other record.
        /// </summary>
        public bool accomplish = true;//是否全部打完

        public  TrialTollgate(NGAckTrials info)
        {
            trialsInfo = info;
            trialsRecordList = info.TrialsRecordList;
            nHistoryCount = info.nHistoryCount;
            unDropBoxID = (int)info.unDropBoxID;
            freeReliveUsedCount = info.nFreeReliveUsedCount;
            // Integer division by role base entry 56; for example, 25 over 10 gives 2. A zero
            // entry throws DivideByZeroException, and a non-numeric one makes int.Parse throw.
            tollgateCount = nHistoryCount/int.Parse(DBStore.instance.getRoleBase(56).Value);//关卡数量
            nZone = info.nZone;
            unZoneRank = (int)info.unZoneRank;
            reliveCount =info.reliveNum;
            friendCount = info.nhelpCount;
            // The first record whose nState is not 1 becomes the current enemy and title, and the
            // loop stops there.
            for (int i = 0; i < info.TrialsRecordList.Count; i++)
            {
                if (info.TrialsRecordList[i].nState != 1)
                {
                    currentEmeny = info.TrialsRecordList[i].unUserID;
                    campTitle = info.TrialsRecordList[i].unCampTitle;//******称号****
                    accomplish = false;
                    break;
                }
            }

            box.box = DBStore.instance.getDropbox(unDropBoxID);
            // Box state rules: unfinished records give CLOSE; finished records with nBoxState 0
            // give OPEN; finished records with nonzero nBoxState give PASS, or Cleared when
            // tollgateCount equals the same entry 22 over entry 7 ratio used in HandleMSG.
            if(accomplish)
            {

                if(info.nBoxState!=0)
                {

                    int itemID = int.Parse(DBStore.instance.getTrialBase(22).Value) / int.Parse(DBStore.instance.getTrialBase(7).Value);
                    if(tollgateCount != itemID)
                    {
                        box.openSate = DropPrizeBox.OpenSate.PASS;
                    }
                    else
                    {
                        box.openSate = DropPrizeBox.OpenSate.Cleared;
                    }

                }
                else
                {
                    box.openSate = DropPrizeBox.OpenSate.OPEN;
                }

            }
            else
            {
                box.openSate = DropPrizeBox.OpenSate.CLOSE;
            }
        }
        /// <summary>
        /// 后台有没有设置扫荡次数，
        /// </summary>
        /// <returns></returns>
        public bool isSweepNum()
        {
            // Reads sweetcount from the stored answer, so it reflects the state at the time the
            // tollgate was built.
            return trialsInfo.sweetcount != 0;
        }
        /// <summary>
        /// 历史最高关卡是否超过当前关卡
        /// </summary>
        /// <returns></returns>
        public bool isSweepRecod()
        {
            // Turns lasttpoint into a tollgate count the same way the constructor does. For
            // example, lasttpoint 40 over 10 gives 4, which is true against a tollgateCount of 3.
            int boxID= (int)trialsInfo.lasttpoint / int.Parse(DBStore.instance.getRoleBase(56).Value);
            return boxID > tollgateCount;
        }
        /// <summary>
        /// 有没有攻破两关
        /// </summary>
        /// <returns></returns>
        public bool isLastSweepRecod()
        {
            // True once lasttpoint reaches twice role base entry 56; with 10 there, it needs 20 or
            // more.
            return (int)trialsInfo.lasttpoint >= int.Parse(DBStore.instance.getRoleBase(56).Value) *2;
        }


        public bool ISSweep()
        {
            // Sweeping requires all three checks; because of short-circuit evaluation, the config
            // lookups are skipped when sweetcount is 0.
            return isSweepNum() && isSweepRecod() && isLastSweepRecod();
        }

    }
}
