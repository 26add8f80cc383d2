/*
 * Keeps the client's copy of the invasion event in step with the game server through paired
 * requests and acknowledgements. Public Send methods build protobuf requests and post them to the
 * game server. HandleMSG routes each acknowledgement by message ID and drops most failed ones. It
 * decodes the rest into the nested InvadeData, then re-sends the same ID so views can refresh.
 * InvadeData holds all shared state and also drives itself: it schedules time-manager callbacks
 * that re-request basic info or the hero-dead list, or end the leave cooldown, and it pushes UI
 * notifications through Facade.Instance.
 */
using System;
using System.IO;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;


/// <summary>
/// Registered under NAME. InvadeData's timer callbacks find this instance again through
/// Facade.Instance.RetrieveProxy(NAME), so NAME must match the key the proxy is registered with.
/// </summary>
public class InvadeProxy : NetProxy
{
    #region 变量
    public static string NAME = "InvadeProxy";
	/// <summary>
	/// One InvadeData for the proxy's lifetime. Handlers change it in place, and GetInvadeData
	/// returns the same object, so readers see live state rather than a snapshot.
	/// </summary>
	private InvadeData invadeData = new InvadeData ();
    public InvadeData GetInvadeData { get { return invadeData; } }
	private bool isBattle = false;
    List<int> mListMSGInitersts = new List<int> { InvadeProto.ACK_INVADE_STATUS, InvadeProto.ACK_INVADE_OPEN, InvadeProto.ACK_INVADE_BASIC_INFO, InvadeProto.ACK_INVADE_WAVE_INFO, InvadeProto.ACK_INVADE_BATTLE_PREBATTLE, InvadeProto.ACK_INVADE_BATTLE_GET_GROUND, InvadeProto.ACK_INVADE_BATTLE_COMMIT_GROUND, InvadeProto.ACK_INVADE_BATTLE_BUY_ALIVE, InvadeProto.ACK_INVADE_FRIEND_AND_RANK, InvadeProto.ACK_INVADE_LEAVE, RoleFormsInfoProto.ACK_ROLE_FORMS_INFO_LIST, InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO, InvadeProto.ACK_INVADE_WAVE_BOOM, InvadeProto.ACK_INVADE_FINISH, InvadeProto.ACK_INVADE_HERER_DEAD, InvadeProto.ACK_INVADE_GET_FIGHT_AWARD, InvadeProto.ACK_INVADE_GET_FIGHT_AWARD_STATUS };
	#endregion    
    #region 重载函数

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData data = notification.Body as NetEventData;
        // Every case checks head.uMsgErrno first, and nonzero means the server refused the
        // request. Most cases then return without touching state or notifying. The wave, event,
        // prebattle, get-ground and commit cases have their own failure paths. A successful case
        // decodes through its Handle method and then sends the same ID as a local notification.
        switch (notification.ID)
        {
            case InvadeProto.ACK_INVADE_STATUS://状态
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleInvadeStatus(data);
                    SendNotification(InvadeProto.ACK_INVADE_STATUS);
                }
                break;
            case InvadeProto.ACK_INVADE_OPEN://开启
                {
                    if (data.head.uMsgErrno != 0)
                        return;
					Game.GetAudioManager().PlayUIAudio(700045);
                    HandleInvadeOpen(data);
					SendNotification(InvadeProto.ACK_INVADE_OPEN);
                }
                break;
            case InvadeProto.ACK_INVADE_BASIC_INFO://获取基本信息
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleInvadeBasic(data);
                    SendNotification(InvadeProto.ACK_INVADE_BASIC_INFO);
                }
                break;
            case InvadeProto.ACK_INVADE_WAVE_INFO://获取入侵敌人信息
                {
                    // On failure the old enemy list is cleared and views are still notified, so an
                    // open list empties instead of showing the previous wave's monsters.
                    if (data.head.uMsgErrno != 0)
                    {
						invadeData.CloseListEnemyDataList();
                        SendNotification(InvadeProto.ACK_INVADE_WAVE_INFO);
						return;
                    }
                    else
                    {
                        HandleInvadeWaveInfo(data);
                    }
                    SendNotification(InvadeProto.ACK_INVADE_WAVE_INFO);
                }
                break;
            case InvadeProto.ACK_INVADE_BATTLE_PREBATTLE://战前
                {
                    // When a prebattle request is refused, the list the player chose from is
                    // requested again. That is the event list if the last selection was an event
                    // monster, otherwise the same line and wave saved by SendInvadeWaveInfo.
                    if (data.head.uMsgErrno != 0)
                    {
                        if (invadeData.GetCurrMonsterType == InvadeProxy.InvadeData.MonsterType.eventmonster)
                        {
                            SendInvadeEventInfo();
                        }
                        if (invadeData.GetCurrMonsterType == InvadeProxy.InvadeData.MonsterType.monster)
                        {
                            SendInvadeWaveInfo((uint)invadeData.GetSelectMonster.GetWaveidx, (uint)invadeData.GetSelectMonster.GetLine);
                        }
                        return;
                    }
                    HandleInvadePreBattle(data);
                    SendNotification(InvadeProto.ACK_INVADE_BATTLE_PREBATTLE);
                }
                break;
            case InvadeProto.ACK_INVADE_BATTLE_GET_GROUND://战斗返回
                {
                    if (data.head.uMsgErrno != 0)
                    {
                        // A refused battle closes the formation window opened by
                        // HandleInvadePreBattle without starting a fight.
                        Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME, false);
                        return;
                    }
                    HandleInvadeGetGround(data);
                    // After a successful start the local battle count has already gone up by one.
                    // The current enemy list is then requested again, choosing between event and
                    // wave list the same way as the prebattle failure path.
                    if (invadeData.GetCurrMonsterType == InvadeProxy.InvadeData.MonsterType.eventmonster)
                    {
                        SendInvadeEventInfo();
                    }
                    if (invadeData.GetCurrMonsterType == InvadeProxy.InvadeData.MonsterType.monster)
                    {
                        SendInvadeWaveInfo((uint)invadeData.GetSelectMonster.GetWaveidx, (uint)invadeData.GetSelectMonster.GetLine);
                    }
                    // Passed on with the answer, whose report the battle scene plays.
                    SendNotification(InvadeProto.ACK_INVADE_BATTLE_GET_GROUND, data);
                }
                break;
            case InvadeProto.ACK_INVADE_BATTLE_COMMIT_GROUND://战斗返回统计
                {
                    // Failure forwards the raw NetEventData with the notification so listeners can
                    // read the error head. Success only clears the award flag and sends no
                    // notification of its own.
                    if (data.head.uMsgErrno != 0)
                    {
                        SendNotification(InvadeProto.ACK_INVADE_BATTLE_COMMIT_GROUND, data);
                        return;
                    }
                    HandleInvadeCommitGround(data);
                }
                break;
            case InvadeProto.ACK_INVADE_BATTLE_BUY_ALIVE:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleBuyAlive(data);
                    SendNotification(InvadeProto.ACK_INVADE_BATTLE_BUY_ALIVE);
                }
                break;
            case InvadeProto.ACK_INVADE_FRIEND_AND_RANK:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleInvadeFriendAndRank(data);
                    SendNotification(InvadeProto.ACK_INVADE_FRIEND_AND_RANK);
                }
                break;
            case InvadeProto.ACK_INVADE_LEAVE:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    // Leaving resets join state and cancels InvadeData's timers. No notification
                    // follows.
                    HandleLeave(data);
                }
                break;
            case RoleFormsInfoProto.ACK_ROLE_FORMS_INFO_LIST:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    // The reply fills the raceRankPlayer cache, which SendInvadePreBattle reads to
                    // name the player holding a lock.
                    HandleRoleFormsInfo(data);
                    SendNotification(RoleFormsInfoProto.ACK_ROLE_FORMS_INFO_LIST);
                }
                break;
            case InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO:
                {
                    if (data.head.uMsgErrno != 0)
                    {
						invadeData.CloseEventInfoList();
                        SendNotification(InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO);
						return;
                    }
                    HandleEventInfo(data);
                    SendNotification(InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO);
                }
                break;
            case InvadeProto.ACK_INVADE_WAVE_BOOM:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    // No notification is sent from here. InitWaveBoom sends its own city-HP and
                    // boom notifications, and only when something changed.
                    HandleWaveBoom(data);
                }
                break;
            case InvadeProto.ACK_INVADE_FINISH:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleFinish(data);
                    SendNotification(InvadeProto.ACK_INVADE_FINISH);
                }
                break;
            case InvadeProto.ACK_INVADE_HERER_DEAD:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleHeroDead(data);
                    SendNotification(InvadeProto.ACK_INVADE_HERER_DEAD);
                }
                break;
            case InvadeProto.ACK_INVADE_GET_FIGHT_AWARD:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleGetFightAward(data);
                    SendNotification(InvadeProto.ACK_INVADE_GET_FIGHT_AWARD);
                }
                break;
            case InvadeProto.ACK_INVADE_GET_FIGHT_AWARD_STATUS:
                {
                    if (data.head.uMsgErrno != 0)
                        return;
                    HandleFightAwardStatus(data);
                    SendNotification(InvadeProto.ACK_INVADE_GET_FIGHT_AWARD_STATUS);
                }
                break;
			default:
				break;
        }
    }
	#endregion
	#region handle mag
	//状态
	private void HandleInvadeStatus(NetEventData data)
	{
		NGAckInvadeStatus msg = new NGAckInvadeStatus ();
		// Decodes the protobuf body from data.buf into a fresh message. Every handler below
		// follows the same pattern: decode, then hand the message to InvadeData.
		CommonFunc.ReadMSGByStream<NGAckInvadeStatus> (msg, data.buf); 
		invadeData.InitStatus (msg);
	}
	//开启
	private void HandleInvadeOpen(NetEventData data)
	{
		// No payload is read for the open acknowledgement. InitOpen only marks the event underway
		// and the player joined.
		invadeData.InitOpen ();
	}
    //获取基本信息
    private void HandleInvadeBasic(NetEventData data)
    {
        NGAckInvadeBasicInfo msg = new NGAckInvadeBasicInfo();
        CommonFunc.ReadMSGByStream<NGAckInvadeBasicInfo>(msg, data.buf);
        invadeData.InitBasic(msg);
    }
    //请求入侵敌人信息
    private void HandleInvadeWaveInfo(NetEventData data)
    { 
        NGAckInvadeWaveInfo msg=new NGAckInvadeWaveInfo();
        CommonFunc.ReadMSGByStream<NGAckInvadeWaveInfo>(msg, data.buf);
        invadeData.InitWaveInfo(msg);
    }
    //战斗前
    private void HandleInvadePreBattle(NetEventData data)
    {
        NGAckInvadePreBattle msg = new NGAckInvadePreBattle();
        CommonFunc.ReadMSGByStream<NGAckInvadePreBattle>(msg, data.buf);
        invadeData.InitPreBattle(msg);
        // The formation window is opened in invade mode at the top UI layer, and only after
        // InitPreBattle has filled heroDataList and monsterList.
        var embattleData = new AttackEmbattleWnd.OpenEmbattleData();
        embattleData.embattleType = EmbattleProxy.EmbattleType.InvadeForm;
		Game.GetUIManager ().OpenWnd (AttackEmbattleWnd.NAME, false, true, embattleData, EUILayer.MaxLayer);
    }
    //战斗返回
    private void HandleInvadeGetGround(NetEventData data)
    { 
        NGAckInvadeGetGround msg= new NGAckInvadeGetGround();
        CommonFunc.ReadMSGByStream<NGAckInvadeGetGround>(msg, data.buf);
        // The battle is counted locally as soon as the server accepts it, so award progress moves
        // without waiting for a status refresh. The decoded message is passed whole to the battle
        // window.
        invadeData.SetFightNum(1);
		Game.GetUIManager ().OpenWnd (InvadeBattleWnd.NAME, true, true, msg, EUILayer.MaxLayer);
    }
    //返回战斗数据LOG
    private void HandleInvadeCommitGround(NetEventData data)
    { 
		// Nothing in the commit reply is read. Setting the flag false keeps IsGainFightAward false
		// until the next fight-award status reply sets it true again.
		invadeData.SetIsGainFightAward(false);
    }
    //好友和排行
    private void HandleInvadeFriendAndRank(NetEventData data)
    {
        NGAckInvadeFriendAndRank msg = new NGAckInvadeFriendAndRank();
        CommonFunc.ReadMSGByStream<NGAckInvadeFriendAndRank>(msg, data.buf);
        invadeData.InitFriendAndRank(msg);
    }
    private void HandleRoleFormsInfo(NetEventData data)
    {
        NGAckRoleFormsInfo msg = new NGAckRoleFormsInfo();
        CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(msg, data.buf);
        invadeData.SetRaceRankPlayer(msg);
    }
    //重生战场
    private void HandleBuyAlive(NetEventData data)
    {
        NGAckInvadeBuyAlive msg = new NGAckInvadeBuyAlive();
        CommonFunc.ReadMSGByStream<NGAckInvadeBuyAlive>(msg, data.buf);
        // hid is the revived hero's uid, or 0 to revive every hero (see InvadeBuyAlive).
        invadeData.InvadeBuyAlive(msg.hid);
    }
    //离开
    private void HandleLeave(NetEventData data)
    {
        invadeData.SetIsJoin(false);
        invadeData.Leave();
    }
    //怪物信息
    private void HandleEventInfo(NetEventData data)
    {
        NGAckInvadeEventInfo msg = new NGAckInvadeEventInfo();
        CommonFunc.ReadMSGByStream<NGAckInvadeEventInfo>(msg, data.buf);
        invadeData.InitEventInfo(msg);
    }
    //boom
    private void HandleWaveBoom(NetEventData data)
    {
        NGAckInvadeWaveBoom msg = new NGAckInvadeWaveBoom();
        CommonFunc.ReadMSGByStream<NGAckInvadeWaveBoom>(msg, data.buf);
        invadeData.InitWaveBoom(msg);
    }
    //结束
    private void HandleFinish(NetEventData data)
    {
        NGAckInvadeFinish msg = new NGAckInvadeFinish();
        CommonFunc.ReadMSGByStream<NGAckInvadeFinish>(msg, data.buf);
        invadeData.InitFinish(msg);
    }
    //heroDead
    private void HandleHeroDead(NetEventData data)
    {
        NGAckInvadeHeroDeadList msg = new NGAckInvadeHeroDeadList();
        CommonFunc.ReadMSGByStream<NGAckInvadeHeroDeadList>(msg, data.buf);
        invadeData.InitHeroDead(msg);
    }
    //FightAward
    private void HandleGetFightAward(NetEventData data)
    {
        NGAckInvadeGetFightAward msg = new NGAckInvadeGetFightAward();
        CommonFunc.ReadMSGByStream<NGAckInvadeGetFightAward>(msg, data.buf);
        invadeData.InvadeGetFightAward(msg);
    }
    //FightAwardStatus
    private void HandleFightAwardStatus(NetEventData data)
    {
        NGAckInvadeFightAwardStatus msg = new NGAckInvadeFightAwardStatus();
        CommonFunc.ReadMSGByStream<NGAckInvadeFightAwardStatus>(msg, data.buf);
        invadeData.InvadeFightAwardStatus(msg);
    }
	#endregion

    #region 请求消息
	//请求状态
	public void SendInvadeStatus(bool bl=false)
	{
        // Records whether this status request came from the player. InitStatus uses the flag once
        // to open the event window, then resets it.
        invadeData.SetOpenWnd(bl);
		Game.GetNetManager().SendProtocolToGS(null, InvadeProto.REQ_INVADE_STATUS, GData.TYPE_GS);
	}
	//请求开启
	public void SendInvadeOpen()
	{ 
		Game.GetNetManager().SendProtocolToGS(null, InvadeProto.REQ_INVADE_OPEN, GData.TYPE_GS);
	}
    //基本信息
    public void SendInvadeBasicInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, InvadeProto.REQ_INVADE_BASIC_INFO, GData.TYPE_GS);
    }
    //请求点击获取入侵信息
    public void SendInvadeWaveInfo(uint waveid, uint line)
    {
        // Line and wave are stored before sending, so the prebattle and battle acknowledgements
        // can request this exact list again later.
        invadeData.SetCurrMonsterType(InvadeData.MonsterType.monster);
        var initData = new InvadeData.SelectMonster();
        initData.SetLine((int)line);
        initData.SetWaveidx((int)waveid);
        invadeData.SetSelectMonster(initData);
        NGReqInvadeWaveInfo data = new NGReqInvadeWaveInfo
        {
            line = line,
            waveid =waveid
        };
        MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqInvadeWaveInfo>(data);
        Game.GetNetManager().SendProtocolToGS(msgStream, InvadeProto.REQ_INVADE_WAVE_INFO, GData.TYPE_GS);
    }
    //战前
    public void SendInvadePreBattle(uint mid)
    {
        // A cooldown or allocation limit blocks the request locally and shows a toast instead. In
        // leaveCD the toast shows leaveTime minus the current server time: leaveTime 1300 at
        // server time 1240 shows 60.
        if (invadeData.GetPlayerLimit != InvadeData.PlayerLimit.none)
        {
            if (invadeData.GetPlayerLimit == InvadeData.PlayerLimit.leaveCD)
            {
                uint value = invadeData.GetLeaveTime - (uint)Game.GetTimeManager().serverTime;
                SendNotification(UIProto.OPEN_TOAST, Game.GetLanguageByKey("Barbarian00014", value));
            }
            else
            {
                SendNotification(UIProto.OPEN_TOAST, Game.GetLanguageByKey("Barbarian00015"));
            }
            return;
        }
       
        
        // Looks mid up in the wave and event lists (see SetCurrEnemyData), so the lock check below
        // uses that monster's lock holder.
        invadeData.SetCurrEnemyData(mid);
        // A monster locked by a player whose info is cached is refused with a toast naming that
        // player. If the lock holder is not in raceRankPlayer yet, the request still goes to the
        // server.
        if(invadeData.GetCurrEnemyData.GetLockHeroId!=0)
            if (invadeData.GetRaceRankPlayer.ContainsKey((uint)invadeData.GetCurrEnemyData.GetLockHeroId))
            {
                SendNotification(UIProto.OPEN_TOAST, Game.GetLanguageByKey("Barbarian00029", invadeData.GetRaceRankPlayer[(uint)invadeData.GetCurrEnemyData.GetLockHeroId].roleName));
                return;
            }
        NGReqInvadePreBattle data = new NGReqInvadePreBattle
        {
            mid = mid
        };
        MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqInvadePreBattle>(data);
        Game.GetNetManager().SendProtocolToGS(msgStream, InvadeProto.REQ_INVADE_BATTLE_PREBATTLE, GData.TYPE_GS);
    }
    //战斗
    public void SendInvadeGetGtound(NGReqInvadeGetGround data)
    {
        NGReqInvadeGetGround msgData = new NGReqInvadeGetGround();
        msgData = data;
        MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqInvadeGetGround>(msgData);
        Game.GetNetManager().SendProtocolToGS(msgStream, InvadeProto. REQ_INVADE_BATTLE_GET_GROUND, GData.TYPE_GS);
    }
    //战后统计
    public void SendInvadeCommitGround(byte[] buff)
    {
        // The battle record is sent with its byte count cast to UInt16, so buffLen holds only the
        // low 16 bits of the length.
        NGReqInvadeCommitGround data = new NGReqInvadeCommitGround
        {
            record = buff,
            buffLen = (UInt16)buff.Length
        };
        MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqInvadeCommitGround>(data);
        Game.GetNetManager().SendProtocolToGS(msgStream, InvadeProto.REQ_INVADE_BATTLE_COMMIT_GROUND, GData.TYPE_GS);
    }
    //请求离开
    public void SendInvadeLeave()
    {
        // Sends only while the client has the player marked as joined, so leaving twice or before
        // joining makes no request.
        if (invadeData.GetIsJoin)
        {
            Game.GetNetManager().SendProtocolToGS(null, InvadeProto.REQ_INVADE_LEAVE, GData.TYPE_GS);
        } 
    }
    //重生战场
    public void SendInvadeBuyAlive(uint heroid)
    {
        NGReqInvadeBuyAlive data = new NGReqInvadeBuyAlive
        {
            hid = heroid
        };
        MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqInvadeBuyAlive>(data);
        Game.GetNetManager().SendProtocolToGS(msgStream, InvadeProto.REQ_INVADE_BATTLE_BUY_ALIVE, GData.TYPE_GS);
    }
    //好友和排行请求
    public void SendInvadeFriendAndRank(byte type=1)
    {
        // The type is stored first so InitFriendAndRank knows how to treat the reply. The byte is
        // cast straight to RankEnum: 1 is guard, which also updates friendNum, and 2 is rank.
        invadeData.SetRankEnum((InvadeData.RankEnum)type);
        NGReqInvadeFriendAndRank data = new NGReqInvadeFriendAndRank
        {
            type=type
        };
        MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqInvadeFriendAndRank>(data);
        Game.GetNetManager().SendProtocolToGS(msgStream, InvadeProto.REQ_INVADE_FRIEND_AND_RANK, GData.TYPE_GS);
    }
    //请求怪物信息
    public void SendInvadeEventInfo()
    {
        // Marks the event list as the current source, so later battle acknowledgements refresh it
        // instead of a wave list.
        invadeData.SetCurrMonsterType(InvadeData.MonsterType.eventmonster);
        Game.GetNetManager().SendProtocolToGS(null, InvadeProto.REQ_INVADE_ENEMY_EVENT_INFO, GData.TYPE_GS);
    }
    //请求herodead
    public void SendInvadeHeroDead()
    {
        Game.GetNetManager().SendProtocolToGS(null, InvadeProto.REQ_INVADE_HERER_DEAD, GData.TYPE_GS);
    }
	//请求阵型批量信息
	public void SendReqFormsInfoList (uint dwSessionId, List<RoleFormReqForms> forms,byte byShowInfoOnly=0)	
	{
		// dwSessionId is passed through unchanged. byShowInfoOnly defaults to 0, while the callers
		// in InvadeData pass 1.
		NGReqRoleFormsInfo data = new NGReqRoleFormsInfo ();
		data.dwSessionId = dwSessionId;
		data.byShowInfoOnly = byShowInfoOnly;
		// Copies each requested user into the request's repeated field. An empty forms list still
		// sends a request with no users.
		for (int i = 0; i < forms.Count; i++) {
			data.vecUserId.Add (forms [i]);
		}
		MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(data);
		Game.GetNetManager().SendProtocolToGS(msgStream, RoleFormsInfoProto.REQ_ROLE_FORMS_INFO_LIST, GData.TYPE_GS);
	}
    //请求领取战斗奖励
    public void SendInvadeGetFightAward(uint fightNum)
    { 
        // fightNum is the fight-count threshold being claimed. The reply's fightnum marks that
        // threshold Get through GetFightAward.
        NGReqInvadeGetFightAward data = new NGReqInvadeGetFightAward
        {
            fightnum=fightNum
        };
        MemoryStream msgStream = CommonFunc.GetMSGStream<NGReqInvadeGetFightAward>(data);
        Game.GetNetManager().SendProtocolToGS(msgStream, InvadeProto.REQ_INVADE_GET_FIGHT_AWARD, GData.TYPE_GS);
    }
    //请求战斗奖励领取状态
    public void SendInvadeFightAwardStatus()
    { 
        Game.GetNetManager().SendProtocolToGS(null, InvadeProto.REQ_INVADE_GET_FIGHT_AWARD_STATUS, GData.TYPE_GS);
    }
    #endregion
    #region 数据结构
    /// <summary>
    /// Holds everything the views read about the event. It is changed both by the proxy's handlers
    /// and by callbacks it registers with the time manager, and Leave cancels those callbacks.
    /// </summary>
    public class InvadeData
	{
		public enum PlayerLimit{none=0,noLimit=1,leaveCD=2}; //none 无状态,noLimit 未分配州失败，leaveCD 在cd中
        public enum BuffState { none, battle, active };
        /// <summary>
        /// Server line numbers are cast straight to this enum. 1 to 3 are the map lines; 999 is the
        /// buff line, which InitWaveBoom handles separately when it has no map entry.
        /// </summary>
        public enum BattleLine { top=1, mid, bot, buffLine=999 };
		public enum InvadeState{close,underway};
        /// <summary>
        /// Award threshold states. Get is set for thresholds the server lists or has just
        /// acknowledged as claimed, YesGet once the fight count reaches the threshold, and NoGet
        /// otherwise.
        /// </summary>
        public enum FightAwardEnum { Get, YesGet, NoGet };
        public enum RankEnum { guard = 1, rank };
        public enum MonsterType{monster,eventmonster}
        /// <summary>
        /// Which enemy list the player last requested. The proxy reads it after prebattle and
        /// battle acknowledgements to choose which list to refresh.
        /// </summary>
        private MonsterType currMonsterType=MonsterType.monster;

        /// <summary>
        /// A value type, so SetSelectMonster stores a copy. Changing a local SelectMonster after
        /// storing it does not change the saved selection.
        /// </summary>
        public struct SelectMonster
        {
            private int line;
            private int waveidx;

            public void SetLine(int value)
            {
                line = value;
            }
            public void SetWaveidx(int value)
            {
                waveidx = value;
            }

            public int GetLine
            {
                get { return line; }
            }
            public int GetWaveidx
            {
                get { return waveidx; }
            }
        }
        private SelectMonster currSelectMonster;
        #region 部落战数据
        /// <summary>
        /// Per-wave map marker. Setters take the protocol's uint values and cast them to int. Die
        /// time is born time plus the configured BoomTime, and stays 0 when no config row exists.
        /// </summary>
        public struct MapEnemyData
        {
            private int borntime;
            private int dietime;
            private int waveidx;
            private int alivecount;
            public void SetBronTime(uint value)
            {
                borntime = (int)value;
            }
            public void SetDieTime(uint value)
            {
                dietime = (int)value;
            }
            public void SetWaveidx(uint value)
            {
                waveidx = (int)value;
            }
            public void SetAliveCount(uint value)
            { 
                alivecount = (int)value;
            }
            public int GetBronTime
            {
                get { return borntime; }
                
            }
            public int GetDieTime
            {
                get { return dietime; }
            }
            public int GetWaveidx
            {
                get { return waveidx; }
            }
            public int GetAliveCount
            {
                get { return alivecount; }
            }
        }
        /// <summary>
        /// One monster row for the wave or event list. lockheroid holds the uid of the player
        /// locking it and is 0 when free; SortEnemyList and SendInvadePreBattle both depend on 0
        /// meaning free.
        /// </summary>
        public struct ListEnemyData
        {
            private int tid;
            private int hp;
            private int maxhp;
            private int lockheroid;
            private int lockTime;
            private int mid;
            private int fightid;
            private int level;
            private string name;
            public void SetLevel(uint value)
            {
                level = (int)value;
            }
            public void SetTid(uint value)
            {
                tid = (int)value;
            }
            public void SetHp(uint value)
            {
                hp = (int)value;
            }
            public void SetMaxHp(uint value)
            {
                maxhp = (int)value;
            }
            public void SetLockHeroId(uint value)
            {
                lockheroid = (int)value;
            }
            public void SetLockTime(uint value)
            {
                lockTime = (int)value;
            }
            public void SetName(string value)
            {
                name = value;
            }
            public void SetMid(uint value)
            {
                mid = (int)value;
            }
            public void SetFightID(uint value)
            {
                fightid = (int)value;
            }

            public int GetHp
            {
                get { return hp; }
            }
            public int GetMaxHp
            {
                get { return maxhp; }
            }
            public int GetTid
            {
                get { return tid; }
            }
            public int GetLockHeroId
            {
                get { return lockheroid; }
            }
            public int GetLockTime
            {
                get { return lockTime; }
            }
            public string GetName
            {
                get { return name; }
            }
            public int GetMid
            {
                get { return mid; }
            }
            public int GetFightid
            {
                get { return fightid; }
            }
            public int GetLevel
            {
                get { return level; }
            }
        }
        /// <summary>
        /// Hero status for the invasion. It is a struct held in a List, so the indexer returns a
        /// copy: callers must copy the element, change it and write it back, as InitHeroDead and
        /// InvadeBuyAlive do.
        /// </summary>
        public struct HeroData
        {
            private RecruitHero heroData;
            private int hp;
            private int maxhp;
            private int anger ;
            private int maxanger ;
            private int pos ;
            private bool die ;
            private int dietime ;

            public void SetHeroData(RecruitHero value)
            {
                heroData = value;
            }
            public void SetHp(uint value)
            { 
                hp=(int)value;
            }
            public void SetMaxhp(uint value)
            { 
                maxhp=(int)value;
            }
            public void SetAnger(uint value)
            { 
                anger=(int)value;
            }
            public void SetMaxanget(uint value)
            { 
                maxanger=(int)value;
            }
            public void SetPos(uint value)
            { 
                pos=(int)value;
            }
            public void SetDie(bool value)
            { 
                die=value;
            }
            /// <summary>
            /// Stores an absolute server time. A nonzero value counts as seconds from now, so 30 at
            /// server time 1000 gives 1030. 0 means the hero has no revive timer.
            /// </summary>
            public void SetDieTime(uint value)
            {
                if (value > 0)
                {
                    dietime = (int)value + (int)Game.GetTimeManager().serverTime;
                }
                else
                {
                    dietime = 0;
                }
            }

            public RecruitHero GetHeroData
            {
                get { return heroData; }
            }
            public int GetHp
            {
                get { return hp; }
            }
            public int GetMaxHp
            {
                get { return maxhp; }
            }
            public int GetAnger
            {
                get { return anger; }
            }
            public int GetMaxAnger
            {
                get { return maxanger; }
            }
            public int GetPos
            {
                get { return pos; }
            }
            public bool GetDie
            {
                get { return die; }
            }
            public int GetDieTime
            {
                get { return dietime; }
            }
        }
        #endregion
        /// <summary>
        /// Keyed by the fight-count thresholds from the BarbarianTimesAward config.
        /// CalculateFightAward rebuilds it and SetFightNum advances it.
        /// </summary>
        private Dictionary<int, FightAwardEnum> fightAwardDic = new Dictionary<int, FightAwardEnum>();
		private int cityHp;//城市火炬血量
		private int cityMaxHp;//城市火炬最大血量
		/// <summary>
		/// Filled by merging in InitBasic, trimmed by InitWaveBoom, and cleared by InitStatus and
		/// InitFinish.
		/// </summary>
		private Dictionary< BattleLine ,  List<MapEnemyData>> mapEnemyDataDic=new Dictionary<BattleLine,List<MapEnemyData>> ();//战斗MAP点怪物动态数据
		/// <summary>
		/// An absolute server time: InitBasic adds the current server time to the relative
		/// nexttime.
		/// </summary>
		private int nextTime;//下一波入侵时间
		private int currWaveIndex;//入侵波数
		private int friendNum;//玩家好友数量
		/// <summary>
		/// Sum of alivecount over the waves in the latest basic info. It is reset to 0 on every
		/// InitBasic.
		/// </summary>
		private int waveNum;//战斗中显示入侵怪物数量
		private double BattleTime;//战斗时间
        public int GetOverCastlehp { get { return overCastlehp; } }
        /// <summary>
        /// InitStatus sets it from castlehp. On finish it becomes 1 for a win and 0 otherwise.
        /// </summary>
        private int overCastlehp;//结束城市火炬的血量
        public int GetOverKillWave { get { return overKillWave; } }
        private int overKillWave;//最后一波入侵的编号
     
		public void SetBattleTime(double value)
		{ 
			BattleTime=value;
		}
		public double  GetBattleTime{ get {return BattleTime;} }
       
        //怪物列表
		private ListEnemyData currEnemyData = new ListEnemyData ();//当前战斗怪物信息
        /// <summary>
        /// Rebuilt on each prebattle reply and then updated in place by hero-dead and buy-alive
        /// replies.
        /// </summary>
        public System.Collections.Generic.List<HeroData> heroDataList = new System.Collections.Generic.List<InvadeProxy.InvadeData.HeroData>();//参战英雄
		private List<ListEnemyData> listEnemyDataList = new List<ListEnemyData> ();//怪物信息
        ////切换怪物条
        //（0 地图怪物 1区域怪物）
        public void SetCurrMonsterType(MonsterType value)
        {
            currMonsterType = value;
        }
        public MonsterType GetCurrMonsterType
        {
            get { return currMonsterType; }
        }

        public void SetSelectMonster(SelectMonster value)
        { 
            currSelectMonster=value;
        }
        public SelectMonster GetSelectMonster
        { 
            get{return currSelectMonster;}
        }
        /// <summary>
        /// Enemy formation from the last prebattle reply. Each reply replaces the list with a new
        /// one, so earlier references keep the old data.
        /// </summary>
        public List<SanGuo.Protocol.InvadeMonsterHero> monsterList = new List<SanGuo.Protocol.InvadeMonsterHero>();//敌方阵形
		//奖励
		public Dictionary<int ,FightAwardEnum> GetFightAwardDic{ get { return fightAwardDic;   } }
        //奖励进度条
        private int fightnum = 0;
        public int GetFightNum
        {
            get { return fightnum; }
        }
        /// <summary>
        /// Starts true. It is set false after a battle commit and on finish, and true again when a
        /// fight-award status reply arrives.
        /// </summary>
        private bool isGainFightAward =true;
        public bool IsGainFightAward { get { return isGainFightAward; } }
		private PlayerLimit playerLimit = PlayerLimit.none;
		public PlayerLimit GetPlayerLimit{ get{ return playerLimit; } }

		private bool isjoin  = false;//是否参与
		public bool GetIsJoin{ get{ return isjoin; } }
		public void SetIsJoin(bool value)
		{ 
			isjoin=value;
		}

        private bool isOpen = false;//是否开放
        private bool isCD = false;//是否离开CD
        /// <summary>
        /// Absolute server time when the leave cooldown ends, built in InitStatus from the server's
        /// relative leavetime.
        /// </summary>
        private uint leaveTime=0;//离开时间
        private uint closeTime = 0;

        //活动开启状态
		private InvadeState invadeState = InvadeState.close;
		public InvadeState GetInvadeState{ get { return invadeState; } }

        private BuffState buffState = BuffState.none;
        public BuffState GetBuffState { get { return buffState; } }

		public int GetNextTime{ get { return nextTime; } }
		public int GetCurrWaveIndex{ get { return currWaveIndex; } }
		public int GetFriendNum{ get { return friendNum; } }
		public int GetWaveNum{ get { return waveNum; } }


		public int GetCityHp{ get { return cityHp; } }
		public int GetCityMaxHp{ get { return cityMaxHp; } }



		public Dictionary<BattleLine ,  List<MapEnemyData>> GetMapEnemyDataDic{ get { return mapEnemyDataDic; } }

		public void CloseListEnemyDataList()
		{ 
			listEnemyDataList.Clear ();
		}
		public void CloseEventInfoList()
		{ 
			eventInfoList.Clear ();
		}
		public List<ListEnemyData> GetEventInfoList{ get { return eventInfoList; } }
		/// <summary>
		/// Searches the wave list and then the event list for mid, so a match in the event list
		/// overrides one in the wave list. When nothing matches, the previous currEnemyData is
		/// returned unchanged.
		/// </summary>
		public ListEnemyData SetCurrEnemyData(uint mid)
		{
            if (listEnemyDataList.Count > 0)
            {
                for (int i = 0; i < listEnemyDataList.Count; i++)
                {
                    if (listEnemyDataList[i].GetMid == (int)mid)
                    {
                        currEnemyData = listEnemyDataList[i];
                    }
                }
            }
            if (eventInfoList.Count > 0)
            {
                for (int i = 0; i < eventInfoList.Count; i++)
                {
                    if (eventInfoList[i].GetMid == (int)mid)
                    {
                        currEnemyData = eventInfoList[i];
                    }
                }
            }
			return currEnemyData;
		}
		public ListEnemyData GetCurrEnemyData{ get { return currEnemyData; } }
		public List<ListEnemyData> GetListEnemyDataList{ get { return listEnemyDataList; } }
		public List<HeroData> GetHeroDataList{ get { return heroDataList; } }
		public List<SanGuo.Protocol.InvadeMonsterHero> GetMonsterList{ get { return monsterList; } }

		public uint GetLeaveTime{ get { return leaveTime; } }

        public uint GetCloseTime { get { return closeTime; } }
        //打开状态
        private bool openWnd=false;//是否是玩家请求
        public void SetOpenWnd(bool value)
        {
            openWnd = value;
        }



	    #region//状态
		/// <summary>
		/// Resets award state, battle time and map waves, then rebuilds them from a status reply.
		/// An open event goes through InitOpen, which marks the player joined whatever isjoin said.
		/// A closed event gets its next opening time computed from closetime.
		/// </summary>
		public void InitStatus(NGAckInvadeStatus msg)
		{
			fightAwardDic.Clear ();
            BattleTime = 0;
			isOpen = msg.open == 1;
			leaveTime = msg.leavetime+(uint)Game.GetTimeManager().serverTime;
			isjoin  = msg.isjoin  == 1;        
			overCastlehp=(int)msg.castlehp;
			overKillWave=(int)msg.killwave;
			mapEnemyDataDic.Clear();
            playerLimit = PlayerLimit.none;
                closeTime = msg.closetime;
                // A nonzero leavetime puts the player in leaveCD and ends it by timer. For
                // example, leavetime 45 at server time 1000 stores leaveTime 1045 and fires
                // SetPlayerLimitNone 45 seconds later. A remaining time of zero or less still
                // waits 1 second.
                if (playerLimit != PlayerLimit.noLimit && msg.leavetime>0)
                {//cd状态
                    playerLimit = PlayerLimit.leaveCD;
                    var realTime = (int)leaveTime - (int)Game.GetTimeManager().serverTime;
                    if (realTime <= 0)
                        realTime = 1;
                    Game.GetTimeManager().AddCallback(SetPlayerLimitNone, realTime);
                }
            
            if (isOpen)
            {
                invadeState = InvadeState.underway;
                InitOpen();
            }
            else 
            {
                invadeState = InvadeState.close;
                CalculateNextOpenTime(msg.closetime);
            }
            // Award states are recomputed from the server's fight count and claimed list after the
            // open or closed state is settled.
            CalculateFightAward((int)msg.fightnum, msg.fightaward);
            // Uses the flag set by SendInvadeStatus(true), so the event window opens only once,
            // after all windows but the top one are closed.
            if (openWnd)
            {
                openWnd = false;
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetUIManager().OpenWnd(PlayerBreakoutWnd.NAME, false);
            }
		}

        System.Collections.Generic.List<SanGuo.Protocol.InvadeRankInfo> rankInfo = new System.Collections.Generic.List<SanGuo.Protocol.InvadeRankInfo>();
        public System.Collections.Generic.List<SanGuo.Protocol.InvadeRankInfo> GetRankInfo { get { return rankInfo; } }
        /// <summary>
        /// Public field read by InitFriendAndRank to decide whether the reply also sets friendNum.
        /// </summary>
        public RankEnum rankEnum = RankEnum.guard;
        public RankEnum GetRankEnum { get { return rankEnum; } }
        public void SetRankEnum(RankEnum value)
        { 
            rankEnum=value;
        }
        public void SetIsGainFightAward(bool bl)
        {
            isGainFightAward = bl;
        }
		/// <summary>
		/// Sets the count and classifies each configured threshold. For example, thresholds 5, 10
		/// and 20 with fightnum 12 and claimed list [5] give 5 Get, 10 YesGet and 20 NoGet. A
		/// claimed threshold above the count stays NoGet.
		/// </summary>
		private void CalculateFightAward(int fightnum,List<uint>awardnum)
		{
			this.fightnum = fightnum;
			// Only configured thresholds appear as keys. An empty config leaves the dictionary as
			// it was after InitStatus cleared it.
			List<int> keyList = new List<int> (DBStore.instance.BarbarianTimesAwardDic().Keys);
			if (keyList.Count > 0) {
				for (int i = 0; i < keyList.Count; i++) {
					FightAwardEnum state = FightAwardEnum.NoGet;
					if (keyList [i] <= fightnum) {
						state = FightAwardEnum.YesGet;
						if (awardnum.Count > 0) {
							for (int j = 0; j < awardnum.Count; j++) {
								if (keyList [i] == awardnum [j]) {
									state=FightAwardEnum.Get;
								}
							}
						}
					}

					if (fightAwardDic.ContainsKey (keyList [i])) {
						fightAwardDic [keyList [i]] = state;
					} else {
						fightAwardDic.Add (keyList [i], state);
					}
				}
			}
		}
		/// <summary>
		/// Marks one threshold claimed after the server accepts the claim. A fightnum that is not a
		/// key is ignored.
		/// </summary>
		private void GetFightAward(int awardNum)
		{
			if (fightAwardDic.ContainsKey (awardNum)) {
				fightAwardDic[awardNum]=FightAwardEnum.Get;
			}
		}
        /// <summary>
        /// Adds a delta to the local count and checks every threshold again, but leaves entries
        /// already marked Get alone. For example, a count of 9 plus 1 turns threshold 10 from NoGet
        /// to YesGet.
        /// </summary>
        public void SetFightNum(int fightnum)
        {
            this.fightnum += fightnum;
            List<int> keyList = new List<int>(DBStore.instance.BarbarianTimesAwardDic().Keys);
            if (keyList.Count > 0)
            {
                for (int i = 0; i < keyList.Count; i++)
                {
                    FightAwardEnum state = FightAwardEnum.NoGet;
                    if (keyList[i] <= this.fightnum)
                    {
                        state = FightAwardEnum.YesGet;
                    }
                    if (fightAwardDic.ContainsKey(keyList[i]))
                    {
                        if (fightAwardDic[keyList[i]] != FightAwardEnum.Get)
                        {
                            fightAwardDic[keyList[i]] = state;
                        }
                       
                    }
                    else
                    {

                        fightAwardDic.Add(keyList[i], state);
                    }
                }
            }
        }
		/// <summary>
		/// Set only by CalculateNextOpenTime, so it stays 0 until the event is seen closed or
		/// finished.
		/// </summary>
		private double nextOpenTime =0;
        public double NextOpenTime { get { return nextOpenTime; } }
		private void CalculateNextOpenTime(double closetime)
		{
            var closeData = CommonDefine.SeverTimeCDate((long)closetime);
            var serverData = Game.GetTimeManager().serverDataTime();
            // When the close time falls on the server's current calendar day, one day (86400
            // seconds) is added before the schedule from barbarian base rows 21 and 22 is applied
            // through CommonDefine.DataTimeInDelayedS.
            if (closeData.Year == serverData.Year && closeData.Month == serverData.Month && closeData.Day == serverData.Day)
            {
                closetime +=86400;
            }
			List<int> barbarianbase21 = DBStore.instance.getBarbarianBase (21).Value;
			int barbarianbase22 = DBStore.instance.getBarbarianBase (22).Value [0];
			nextOpenTime = CommonDefine.DataTimeInDelayedS (closetime, barbarianbase21, barbarianbase22);
		}
        //离开cd状态结束自动开启
        private void SetPlayerLimitNone()
        {
            playerLimit = PlayerLimit.none;
			Facade.Instance.SendNotification (InvadeProto.ACK_INVADE_BASIC_INFO);
        }
		#endregion
		#region 战斗日志
		/// <summary>
		/// Called both on the open acknowledgement and from InitStatus when the event is already
		/// open. It tells the breakout UI through BREAKOUT_ENGIN.
		/// </summary>
		public void InitOpen()
		{
			isOpen = true;
			isjoin  = true;
			invadeState = InvadeState.underway;
			Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGIN);
		}
		/// <summary>
		/// The battle stop time is stored as absolute server time. The active stop time is kept
		/// exactly as the server sent it. buffID is the event id.
		/// </summary>
		private int buffBattleStopTime=0;
		private int buffActiveStopTime=0;
		private int buffID=0;
		public int GetBuffBattleStopTime{ get { return buffBattleStopTime; } }
		public int GetBuffActiveStopTime{ get { return buffActiveStopTime; } }
		public int GetBuffID{ get { return buffID; } }
	    /// <summary>
	    /// Refreshes city HP, the wave timer, buff stage and map waves from a basic-info reply,
	    /// then schedules the next poll. Max city HP comes from barbarian base row 3, not from the
	    /// server.
	    /// </summary>
	    public void InitBasic(NGAckInvadeBasicInfo msg)
		{
			cityHp = (int)msg.castlehp;
			cityMaxHp = DBStore.instance.getBarbarianBase (3).Value [0];
			nextTime =(int)msg.nexttime+(int)Game.GetTimeManager().serverTime;
			currWaveIndex = (int)msg.waveidx ;
			friendNum  = (int)msg.friendnum;
			waveNum = 0;
			// estoptime arrives relative and is made absolute here. ebuftime is kept as sent and
			// compared directly with server time below.
			buffBattleStopTime=(int)msg.estoptime+(int)Game.GetTimeManager().serverTime;
			buffActiveStopTime=(int)msg.ebuftime;
			buffID=(int)msg.eventid;
			// Buff stages: with an event id and ebuftime still ahead, the stage is active and
			// SetBuffClose ends it at that moment. Otherwise a nonzero estoptime means the battle
			// stage, ended by SetBuffCloseBattle requesting basic info again. Anything else is
			// none. Entering active or battle notifies only on a change, and every delay waits at
			// least 1 second.
			if (msg.eventid != 0) {
				if (msg.ebuftime != 0 && ((int)Game.GetTimeManager().serverTime < msg.ebuftime)) {
                    if( buffState!=BuffState.active)
						SetBuffActive ();
					var remainSeconds =(int)msg.ebuftime - (int)Game.GetTimeManager().serverTime ;
					if (remainSeconds <= 0)
						remainSeconds = 1;
					Game.GetTimeManager ().AddCallback (SetBuffClose, remainSeconds);
				} else if (msg.estoptime != 0) {
					if( buffState!=BuffState.battle)
					{
					buffState = BuffState.battle;
					Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGINBUFF);
					}
					var time =buffBattleStopTime - (int)Game.GetTimeManager().serverTime ;
					if (time <= 0)
						time = 1;
					Game.GetTimeManager ().AddCallback (SetBuffCloseBattle, time);
				} else {
					buffState = BuffState.none;
				}
			} else {
				buffState = BuffState.none;
			}
		    List<HRSceneBreakoutWndComponent.SelfMapEnemyData> enemyList=new List<HRSceneBreakoutWndComponent.SelfMapEnemyData>();
		    List<HRSceneBreakoutWndComponent.SelfMapEnemyData> updateEnemyList=new List<HRSceneBreakoutWndComponent.SelfMapEnemyData>();
			// Merges waves into mapEnemyDataDic by line and wave id. Unknown waves are appended
			// and reported in enemyList. Known waves are replaced, and reported in updateEnemyList
			// only when alivecount changed. Waves missing from the reply stay until InitWaveBoom
			// or a clear removes them.
			if (msg.wave.Count > 0) {
				for (int i = 0; i < msg.wave.Count; i++) {
					Barbarian barbarian=DBStore.instance.getBarbarian ((int)msg.wave[i].waveid);
					MapEnemyData waveData = new MapEnemyData ();
					waveData.SetAliveCount (msg.wave [i].alivecount);
					waveData.SetBronTime (msg.wave [i].borntime);
					if (barbarian != null) {
						waveData.SetDieTime (msg.wave [i].borntime + (uint)barbarian.BoomTime);
					}
					waveData.SetWaveidx (msg.wave [i].waveid);
					if (mapEnemyDataDic.ContainsKey ((BattleLine)msg.wave [i].line)) {
						bool isDic=false;
						if (mapEnemyDataDic [(BattleLine)msg.wave [i].line].Count > 0) {
							for (int j = 0; j < mapEnemyDataDic [(BattleLine)msg.wave [i].line].Count; j++) {
								if (mapEnemyDataDic [(BattleLine)msg.wave [i].line] [j].GetWaveidx == (int)msg.wave [i].waveid) {
									if (mapEnemyDataDic [(BattleLine)msg.wave [i].line] [j].GetAliveCount != (int)msg.wave [i].alivecount) {
										HRSceneBreakoutWndComponent.SelfMapEnemyData selfData = new HRSceneBreakoutWndComponent.SelfMapEnemyData ();
										selfData.line = (BattleLine)msg.wave [i].line;
										selfData.MapEnemyData = waveData;
										updateEnemyList.Add (selfData);
									}
									isDic =true;
									mapEnemyDataDic [(BattleLine)msg.wave [i].line] [j] = waveData;
								} 
							}
						}
						if (!isDic) {
							HRSceneBreakoutWndComponent.SelfMapEnemyData selfData = new HRSceneBreakoutWndComponent.SelfMapEnemyData ();
							selfData.line = (BattleLine)msg.wave [i].line;
							selfData.MapEnemyData = waveData;
							enemyList.Add(selfData);
							mapEnemyDataDic [(BattleLine)msg.wave [i].line].Add (waveData);
						}
					} else {
						HRSceneBreakoutWndComponent.SelfMapEnemyData selfData = new HRSceneBreakoutWndComponent.SelfMapEnemyData ();
						selfData.line = (BattleLine)msg.wave [i].line;
						selfData.MapEnemyData = waveData;
						enemyList.Add(selfData);
						mapEnemyDataDic.Add ((BattleLine)msg.wave [i].line, new System.Collections.Generic.List<MapEnemyData> { waveData });
					}

					// Counts monsters across all waves: waves with 3 and 5 alive give waveNum 8.
					waveNum += (int)msg.wave [i].alivecount;
				}
				// New markers raise two notifications and changed counts raise one. Neither fires
				// when the reply has no waves.
				if (enemyList.Count > 0) {
					Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGINEMY,enemyList);
					Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGINSCENEMYCHANGE);
				}
				if (updateEnemyList.Count > 0) {
					Facade.Instance.SendNotification(UIProto.BREAKOUT_ENGLOADENEMY,updateEnemyList);
				}
			}
			// While the event is underway and the wave index has not reached the number of
			// configured waves, the next poll runs at nextTime. SendBasic then leads back here,
			// forming a loop. A nextTime already past fires after 1 second.
			if (currWaveIndex != DBStore.instance.BarbarianDic ().Count && invadeState==InvadeState.underway) {
                var time =nextTime - (int)Game.GetTimeManager().serverTime;
                if (time <= 0)
                    time = 1;
                Game.GetTimeManager().AddCallback(SendBasic,time);
			}
		}

        private void SendBasic()
        {
			// Timer target: fetches the registered proxy and requests basic info again; the reply
			// lands back in InitBasic.
			InvadeProxy proxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
            proxy.SendInvadeBasicInfo();
        }
		private void SetBuffClose()
		{
            buffState = BuffState.none;
			Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGINBUFF);
		}
		private void SetBuffActive()
		{
            buffState = BuffState.active;
			Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGINBUFF);
		}
		private void SetBuffCloseBattle()
		{
			InvadeProxy proxy=(InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
			proxy.SendInvadeBasicInfo();
		}
		#endregion
        #region 入侵爆炸
        /// <summary>
        /// Raw notification IDs sent through the facade. Listeners must use the same values.
        /// </summary>
        private const int NOTIFY_CITY_HP_CHANGE = 2097207;//城市火炬血量变化
        private const int NOTIFY_WAVE_BOOM = 2097206;//入侵爆炸
        /// <summary>
        /// Updates city HP and notifies only when it changed, removes each boomed wave from its
        /// line, and reports the removed waves in a single NOTIFY_WAVE_BOOM.
        /// </summary>
        public void InitWaveBoom(NGAckInvadeWaveBoom msg)
        {
            List<InvadeWaveInfoBoom> boomList = new List<InvadeWaveInfoBoom>();
            if ((int)msg.castlehp != cityHp)
            {
                cityHp = (int)msg.castlehp;
                Facade.Instance.SendNotification(NOTIFY_CITY_HP_CHANGE);
            }
            if (msg.wave.Count > 0)
            {
                for (int i = 0; i < msg.wave.Count; i++)
                {
                    InvadeWaveInfoBoom boom = msg.wave[i];
                    BattleLine line = (BattleLine)boom.line;
                    if (mapEnemyDataDic.ContainsKey(line))
                    {
                        List<MapEnemyData> lineList = mapEnemyDataDic[line];
                        // Walks backwards so RemoveAt does not skip the element that slides into
                        // the removed slot. Every entry with this wave id is removed.
                        for (int j = lineList.Count - 1; j >= 0; j--)
                        {
                            if (lineList[j].GetWaveidx == boom.waveid)
                            {
                                lineList.RemoveAt(j);
                            }
                        }
                        // The boom is reported whenever its line exists, even when no matching
                        // wave was left to remove.
                        boomList.Add(boom);
                    }
                    else if (line == BattleLine.buffLine)
                    {
                        // A boom on the buff line with no map entry cancels the pending
                        // battle-stage timer and requests basic info at once.
                        Game.GetTimeManager().RemoveCallback(SetBuffCloseBattle);
                        InvadeProxy proxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
                        proxy.SendInvadeBasicInfo();
                    }
                }
                if (boomList.Count > 0)
                {
                    Facade.Instance.SendNotification(NOTIFY_WAVE_BOOM, boomList);
                }
            }
        }
        #endregion
        #region 玩家阵形信息
        /// <summary>
        /// Player show info keyed by user id. Nothing in this class removes entries, so the cache
        /// lasts as long as the proxy.
        /// </summary>
        Dictionary<uint, SanGuo.Protocol.RoleShowInfo> raceRankPlayer = new Dictionary<uint, SanGuo.Protocol.RoleShowInfo>();
        public Dictionary<uint, SanGuo.Protocol.RoleShowInfo> GetRaceRankPlayer { get {return raceRankPlayer; } }

        /// <summary>
        /// Adds or replaces each returned player's show info by user id. An empty reply changes
        /// nothing.
        /// </summary>
        public void SetRaceRankPlayer(SanGuo.Protocol.NGAckRoleFormsInfo msg)
        {
            if (msg.vecShowInfoWithForms.Count > 0)
            {
                for (int i = 0; i < msg.vecShowInfoWithForms.Count; i++)
                {
                    if (raceRankPlayer.ContainsKey(msg.vecShowInfoWithForms[i].dwUserId))
                    {
                        raceRankPlayer[msg.vecShowInfoWithForms[i].dwUserId] = msg.vecShowInfoWithForms[i].showInfo;
                    }
                    else {
                        raceRankPlayer.Add(msg.vecShowInfoWithForms[i].dwUserId, msg.vecShowInfoWithForms[i].showInfo);
                    }
                }
            }
        }
		#endregion
        /// <summary>
        /// Cancels every timer InvadeData registers, including the hero-dead poll and the buff
        /// timers, so none fires after leaving or finishing.
        /// </summary>
        public void Leave()
        {
            Game.GetTimeManager().RemoveCallback(SendBasic);
            Game.GetTimeManager().RemoveCallback(SendInvadePreBattle);
            Game.GetTimeManager().RemoveCallback(SetPlayerLimitNone);
            Game.GetTimeManager().RemoveCallback(SetBuffClose);
            Game.GetTimeManager().RemoveCallback(SetBuffCloseBattle);
        }
		#region 英雄阵形信息
		/// <summary>
		/// Rebuilds the wave's monster list from scratch. Lock holders not yet in raceRankPlayer
		/// are gathered and requested in one forms-info batch, so their names can later appear in
		/// lock toasts.
		/// </summary>
		public void InitWaveInfo(NGAckInvadeWaveInfo msg)
		{
            listEnemyDataList.Clear();
            if (msg.monsters.Count > 0)
            {
                System.Collections.Generic.List<RoleFormReqForms> roleform = new System.Collections.Generic.List<RoleFormReqForms>(); ;
                for (int i = 0; i < msg.monsters.Count; i++)
                {
                    BarbarianMonster monster = DBStore.instance.getBarbarianMonster((int)msg.monsters[i].fightid);
                    ListEnemyData infoData = new ListEnemyData();
                    infoData.SetLevel(msg.monsters[i].level);
                    infoData.SetHp(msg.monsters[i].hp);
                    infoData.SetLockHeroId(msg.monsters[i].lockuid);
                    infoData.SetLockTime(msg.monsters[i].lockTime);
                      if (msg.monsters[i].lockuid != 0)
                     {
                         if (!raceRankPlayer.ContainsKey(msg.monsters[i].lockuid)) 
                         {
                             RoleFormReqForms roleFormsReq = new RoleFormReqForms();
                             roleFormsReq.dwUserId = msg.monsters[i].lockuid;
                             roleform.Add(roleFormsReq);
                         }
                     }
                    infoData.SetMaxHp(msg.monsters[i].maxhp);
                    // An empty server name falls back to the localized config name, and a zero pic
                    // falls back to the config icon. With no config row the field keeps its
                    // default.
                    if (msg.monsters[i].name.Length == 0)
                    {
                        if (monster != null)
                        {
                            infoData.SetName(Game.GetLanguageByKey(monster.Name));
                        }
                    }
                    else
                    {
                        infoData.SetName(msg.monsters[i].name);
                    }
                    if (msg.monsters[i].pic != 0)
                    {
                        infoData.SetTid(msg.monsters[i].pic);
                    }
                    else if (monster != null)
                    {
                        infoData.SetTid((uint)monster.MonsterIcon);
                    }
                    infoData.SetFightID(msg.monsters[i].fightid);
                    infoData.SetMid(msg.monsters[i].mid);
                    listEnemyDataList.Add(infoData);
                }
                if (roleform.Count > 0)
                {
					InvadeProxy proxy=(InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
                    proxy.SendReqFormsInfoList(60242, roleform, 1);
                }
                listEnemyDataList.Sort(SortEnemyList);
            }
		}

        /// <summary>
        /// Puts free monsters before locked ones, and orders each group by fightid descending. For
        /// example, free 5, free 9 and locked 7 sort as free 9, free 5, locked 7.
        /// </summary>
        int SortEnemyList(ListEnemyData a, ListEnemyData b)
        {
            if (a.GetLockHeroId == 0 && b.GetLockHeroId == 0)
            {
                return b.GetFightid - a.GetFightid;
            }
            else if (a.GetLockHeroId != 0 && b.GetLockHeroId != 0)
            {
                return b.GetFightid - a.GetFightid;
            }
            else if (a.GetLockHeroId != 0)
            {
                return 1;
            }
            else if (b.GetLockHeroId != 0)
            {
                return -1;
            }
            return 0;
        }
		private List<ListEnemyData> eventInfoList = new List<ListEnemyData>();//怪物信息
		/// <summary>
		/// Same conversion as InitWaveInfo for the event monster list, except that no forms info is
		/// requested for lock holders. A lock is named in a toast only if its holder is already
		/// cached.
		/// </summary>
		public void InitEventInfo(NGAckInvadeEventInfo msg)
		{
			eventInfoList.Clear ();
			if (msg.monster.Count > 0) {
				for (int i = 0; i < msg.monster.Count; i++) {
					BarbarianMonster monster=DBStore.instance.getBarbarianMonster((int)msg.monster [i].fightid);
					ListEnemyData infoData = new ListEnemyData ();
					infoData.SetHp (msg.monster [i].hp);
					infoData.SetLockHeroId (msg.monster [i].lockuid);
					infoData.SetLockTime (msg.monster [i].lockTime);
					infoData.SetMaxHp (msg.monster [i].maxhp);
					if (msg.monster [i].name.Length == 0) {
						if (monster != null) {
							infoData.SetName(Game.GetLanguageByKey(monster.Name));
						}
					} else {
						infoData.SetName (msg.monster [i].name);
					}
					if (msg.monster [i].pic != 0) {
						infoData.SetTid (msg.monster [i].pic);
					} else if (monster != null) {
						infoData.SetTid ((uint)monster.MonsterIcon);
					}
					infoData.SetLevel (msg.monster [i].level);
					infoData.SetFightID (msg.monster [i].fightid);
					infoData.SetMid (msg.monster [i].mid);
					eventInfoList.Add (infoData);
				}

                eventInfoList.Sort(SortEnemyList);
			}
		}
		#endregion
		#region 英雄信息
		/// <summary>
		/// Builds heroDataList from every owned hero in HeroProxy, starting at full base HP and
		/// anger. It then applies the server's per-hero HP and anger, and finally marks heroes in
		/// the kill list dead with a revive time.
		/// </summary>
		public void InitPreBattle(NGAckInvadePreBattle msg)
		{
			heroDataList.Clear ();
			monsterList=new List<SanGuo.Protocol.InvadeMonsterHero>(msg.enemy);
			HeroProxy proxy=(HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
			List<RecruitHero> heroList=new List<RecruitHero>(proxy.HeroDataDic.Values);
            int  time = 0 ;
			if (heroList.Count > 0) {
				for (int i = 0; i < heroList.Count; i++) {
					HeroData data = new HeroData ();
					data.SetHeroData (heroList[i]);
					data.SetAnger ((uint)heroList[i].AllProperty[CommonDefine.HeroProperty.Anger]);
					data.SetDie (false);
					data.SetDieTime (0);
					data.SetHp ((uint)heroList[i].AllProperty[CommonDefine.HeroProperty.HP]);
                    data.SetMaxhp((uint)heroList[i].AllProperty[CommonDefine.HeroProperty.HP]);
					if (msg.self.Count > 0) {
						for (int j = 0; j < msg.self.Count; j++) {
							if(msg.self[j].hid==heroList[i].Uid)
							{
							data.SetAnger (msg.self[j].anger);
							data.SetHp (msg.self[j].hp);
                            data.SetMaxhp(msg.self[j].maxhp);
							}
						}
					}
					// time ends as the smallest Killtime in the kill list: 40 and 25 give 25. It
					// is worked out again for each hero but always comes to the same value.
					if (msg.kill.Count > 0) {
                        time =(int)msg.kill[0].Killtime;
						for (int j = 0; j < msg.kill.Count; j++) {
                            if (time > (int)msg.kill[j].Killtime)
                            {
                                time = (int)msg.kill[j].Killtime;
                            }
							if(msg.kill[j].hid==heroList[i].Uid)
							{
								data.SetAnger (0);
								data.SetDie (true);
								data.SetHp (0);
								data.SetDieTime (msg.kill[j].Killtime);
							}
						}
					}
					heroDataList.Add (data);
				}
			}
            // Schedules the hero-dead refresh for when the earliest revive timer runs out. The
            // callback is InvadeData's private SendInvadePreBattle, which requests the dead list.
            if (time != 0)
            {
                Game.GetTimeManager().AddCallback(SendInvadePreBattle, time);
            }
		}
        /// <summary>
        /// Applies the kill list to heroDataList. Listed heroes become dead with a new revive time.
        /// Every other hero is marked alive and gets base anger back if its anger is 0, and base HP
        /// back if its HP is 0.
        /// </summary>
        public void InitHeroDead(NGAckInvadeHeroDeadList msg)
        {
            int time = 0;
            if (heroDataList.Count > 0)
            {
                for (int i = 0; i < heroDataList.Count; i++)
                {
                    bool isKilled = false;
                    if (msg.kill.Count > 0)
                    {
                        time = (int)msg.kill[0].Killtime;
                        for (int j = 0; j < msg.kill.Count; j++)
                        {
                            if (time > (int)msg.kill[j].Killtime)
                            {
                                time = (int)msg.kill[j].Killtime;
                            }
                            if (heroDataList[i].GetHeroData.Uid == msg.kill[j].hid)
                            {
                                isKilled = true;
                                // HeroData is a struct, so calling setters on heroDataList[i]
                                // directly would change only a temporary copy. The element is
                                // therefore copied, changed and stored back.
                                var heroData = heroDataList[i];
                                heroData.SetAnger(0);
                                heroData.SetDie(true);
                                heroData.SetHp(0);
                                heroData.SetDieTime(msg.kill[j].Killtime);
                                heroDataList[i] = heroData;
                                Debug.Log("time>>>>>>>>>" + msg.kill[j].Killtime);
                            }
                        }
                    }
                    if (!isKilled)
                    {
                        var heroData = heroDataList[i];
                        if (heroData.GetAnger == 0)
                        {
                            heroData.SetAnger((uint)heroData.GetHeroData.AllProperty[CommonDefine.HeroProperty.Anger]);
                        }
                        heroData.SetDie(false);
                        if (heroData.GetHp == 0)
                        {
                            heroData.SetHp((uint)heroData.GetHeroData.AllProperty[CommonDefine.HeroProperty.HP]);
                        }
                        heroData.SetDieTime(0);
                        heroDataList[i] = heroData;
                    }
                }
            }
            // Re-arms the refresh while any hero is still dead. This makes a poll loop that stops
            // once the kill list comes back empty or Leave cancels it.
            if (time != 0)
            {
                Game.GetTimeManager().AddCallback(SendInvadePreBattle, time);
            }
        }
        //结束
        public void InitFinish(NGAckInvadeFinish msg)
        {
            isGainFightAward = false;
            mapEnemyDataDic.Clear();
            buffState = BuffState.none;
            invadeState = InvadeState.close;
			PlayerBreakoutWnd mediator =(PlayerBreakoutWnd)Facade.Instance.RetrieveMediator (PlayerBreakoutWnd.NAME);
            if (mediator != null)
            {
                SetIsJoin(false);
                Leave();
                Game.GetTimeManager().RemoveCallback(SendBasic);
                // win == 1 sends BREAKOUT_ENGOVER. Any other value stores msg.line in overKillWave
                // and sends it with BREAKOUT_ENGOVERTIME.
                if (msg.win == 1)
                {
                    overCastlehp = 1;
				Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGOVER);
                }
                else
                {
                    overCastlehp = 0;
                    overKillWave = (int)msg.line;   
			    	Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGOVERTIME,msg.line);
                }
            }
            CalculateNextOpenTime(Game.GetTimeManager().serverTime);
        }
       
        /// <summary>
        /// Builds the end banner text from language keys. bl chooses the win texts; otherwise the
        /// loss texts are used, with line formatted into one of them.
        /// </summary>
        public void InitShowFinishFlag(bool bl,int line)
        {
            FlagEndTypeWnd.FlagEndData data = new FlagEndTypeWnd.FlagEndData();
            if (bl)
            {
                data.SetTest(Game.GetLanguageByKey("BarbarianRule13"));
                data.SetTips(Game.GetLanguageByKey("BarbarianRule11"));
            }
            else
            {
                data.SetTips(Game.GetLanguageByKey("BarbarianRule10"));
                data.SetTest(Game.GetLanguageByKey("BarbarianRule12", line));
            }
            data.SetWin(bl);
            Game.GetUIManager().OpenWnd(FlagEndTypeWnd.NAME, false, false, data, EUILayer.MaxLayer);
        }
		/// <summary>
		/// Timer target: asks the proxy for the hero-dead list, whose reply goes to InitHeroDead.
		/// </summary>
		private void SendInvadePreBattle()
		{
		    InvadeProxy proxy=(InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
			proxy.SendInvadeHeroDead ();
		}

        /// <summary>
        /// After a buy-alive acknowledgement, the hero with the matching uid, or every hero when
        /// heroID is 0, gets base anger and HP back and loses its die time. An unknown id changes
        /// nothing.
        /// </summary>
        public void InvadeBuyAlive(uint heroID)
        {//heroID 0全复活  
            if (heroDataList.Count > 0)
            {
                for (int i = 0; i < heroDataList.Count; i++)
                {
                    if ((uint)heroDataList[i].GetHeroData.Uid == heroID || heroID == 0)
                    {
                        var heroData = heroDataList[i];
                        heroData.SetAnger((uint)heroDataList[i].GetHeroData.AllProperty[CommonDefine.HeroProperty.Anger]);
                        heroData.SetDie(false);
                        heroData.SetDieTime(0);
                        heroData.SetHp((uint)heroDataList[i].GetHeroData.AllProperty[CommonDefine.HeroProperty.HP]);
                        heroDataList[i] = heroData;
                    }
                }
            }
        }
        public void InvadeGetFightAward(NGAckInvadeGetFightAward msg)
        {
            GetFightAward((int)msg.fightnum);
        }
        /// <summary>
        /// A status reply marks award info as fetched and rebuilds every threshold from the
        /// server's fight count and claimed list. This replaces any local increments made by
        /// SetFightNum.
        /// </summary>
        public void InvadeFightAwardStatus(NGAckInvadeFightAwardStatus msg)
        {
		 	isGainFightAward = true;
            CalculateFightAward((int)msg.fightnum,msg.fightaward);
        }
		#endregion
		#region 排行
		/// <summary>
		/// In guard mode the friend count is the length of the list. Ranked players not yet cached
		/// are requested in one batch, after the list has been sorted.
		/// </summary>
		public void InitFriendAndRank(NGAckInvadeFriendAndRank msg)
		{
			if (rankEnum == RankEnum.guard) {
				friendNum = msg.list.Count;
				Facade.Instance.SendNotification (UIProto.BREAKOUT_ENGINFRIEND);
			}
            rankInfo = new List<SanGuo.Protocol.InvadeRankInfo>(msg.list);
            if (rankInfo.Count > 0)
            {
                List<RoleFormReqForms> roleform = new List<RoleFormReqForms>();
                for (int i = 0; i < rankInfo.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(rankInfo[i].uid))
                    {
                        RoleFormReqForms roleFormsReq = new RoleFormReqForms();
                        roleFormsReq.dwUserId = rankInfo[i].uid;
                        roleform.Add(roleFormsReq);
                    }
                }
                rankInfo.Sort(SortRankInfo);
                if (roleform.Count > 0)
                {
					InvadeProxy proxy=(InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
                    proxy.SendReqFormsInfoList(60242, roleform, 1);
                }
            }
		}
        /// <summary>
        /// Sorts by kill count descending, then by killtime descending. For example, kill counts 3,
        /// 5 and 5, where the fives have times 10 and 20, sort as 5 at 20, 5 at 10, then 3.
        /// </summary>
        int SortRankInfo(SanGuo.Protocol.InvadeRankInfo a, SanGuo.Protocol.InvadeRankInfo b)
        {
            if (a.killnum != b.killnum)
                return -a.killnum + b.killnum;
            else
                return -a.killtime + b.killtime;
        }
		#endregion
	}
	#endregion
    
}
