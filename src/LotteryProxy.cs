/*
 * Keeps the latest server replies for two lottery flows, the normal draw and the login-time draw,
 * and re-sends each decoded reply as a notification under the same message ID. The request methods
 * send Info or Get requests to the game server, and HandleMSG decodes successful replies into the
 * public fields that other code reads. Login-lottery info is requested only until a per-user
 * PlayerPrefs flag exists. HandleMSG writes that flag when the server reports no remaining time or
 * returns an error.
 */
using CALNEREN;
using CALNEREN.Interfaces;
using System.Collections.Generic;
using System.IO;

using SanGuo.Protocol;
using SanGuo.DB;

public class LotteryProxy : NetProxy
{
	public static string NAME = "LotteryProxy";

	/// <summary>
	/// Hold the latest successful normal-draw replies. They stay null until the first reply, and
	/// the info request methods clear lotteryInfo.
	/// </summary>
	public NGAckLotteryInfo lotteryInfo = null;
	public NGAckRequestLottery lotteryGet = null;


	//loginlottery
	public NGAckLotteryInfo loginLotteryInfo = null;
	public NGAckRequestLottery loginLotteryGet = null;

	/// <summary>
	/// Set true once a login-lottery info reply reports remaining time; nothing shown sets it back
	/// to false.
	/// </summary>
	public bool loginLotteryOpen = false;
	/// <summary>
	/// True only when the next draw (unCurLottery + 1) exists in the login-lottery table and the
	/// player meets both its VIP level and its first Cost count in diamonds. Example: with 3 table
	/// entries, unCurLottery 2 looks up entry 3, while unCurLottery 3 gives 4 &gt; 3 and returns
	/// false.
	/// </summary>
	public bool showCanEffect
	{
		get
		{
			if (loginLotteryInfo != null)
			{
				int totalnum = DBStore.instance.LoginLotteryDic().Count;
				if (loginLotteryInfo.unCurLottery + 1 <= totalnum)
				{
					SanGuo.DB.LoginLottery lottery = DBStore.instance.getLoginLottery((int)loginLotteryInfo.unCurLottery + 1);
					int vipLimit = lottery.VIP;
					int costdiamondnum = lottery.Cost[0].count;
					PlayerProxy pInfoProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					if (pInfoProxy.vipLevel >= vipLimit && pInfoProxy.diamond >= costdiamondnum)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
	private List<int> mListMSGInterests = new List<int> { MSG_ID.Lottery_Info_RESP, MSG_ID.Lottery_Get_RESP, MSG_ID.LoginLottery_Info_RESP, MSG_ID.LoginLottery_Get_RESP };

	#region override

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	public override void HandleMSG(INotification notification)
	{
		NetEventData eveData = new NetEventData();
		if (notification.ID == MSG_ID.Lottery_Info_RESP)
		{
			eveData = notification.Body as NetEventData;
			if (eveData != null && eveData.head.uMsgErrno == (uint)MsgErrno.errno_ok)
			{
				NGAckLotteryInfo info = new NGAckLotteryInfo();
				CommonFunc.ReadMSGByStream(info, eveData.buf);
				lotteryInfo = info;
				SendNotification(MSG_ID.Lottery_Info_RESP, info);
			}

		}
		if (notification.ID == MSG_ID.Lottery_Get_RESP)
		{
			eveData = notification.Body as NetEventData;
			if (eveData != null && eveData.head.uMsgErrno == (uint)MsgErrno.errno_ok)
			{
				NGAckRequestLottery info = new NGAckRequestLottery();
				CommonFunc.ReadMSGByStream(info, eveData.buf);
				lotteryGet = info;
				SendNotification(MSG_ID.Lottery_Get_RESP, info);
			}
		}
		if (notification.ID == MSG_ID.LoginLottery_Info_RESP)
		{
			eveData = notification.Body as NetEventData;
			if (eveData != null)
			{
				if (eveData.head.uMsgErrno == (uint)MsgErrno.errno_ok)
				{
					NGAckLotteryInfo info = new NGAckLotteryInfo();
					CommonFunc.ReadMSGByStream(info, eveData.buf);
					loginLotteryInfo = info;
					// Zero or negative remaining time marks the event finished for this user, so
					// SendReqGetLoginLotteryInfo stops asking. No notification is sent in this
					// case, and loginLotteryOpen keeps its previous value.
					if (loginLotteryInfo.unRemainTimeSeconds <= 0)
					{
						PlayerProxy pInfoProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						UnityEngine.PlayerPrefs.SetInt("LoginLotteryInfoOver" + pInfoProxy.playerBaseInfo.userID, 1);
						UnityEngine.PlayerPrefs.Save();
					}
					else
					{
						// Listeners receive the open signal first, then the info reply itself.
						loginLotteryOpen = true;
						SendNotification(MSG_ID.LoginLottery_OPEN);
						SendNotification(MSG_ID.LoginLottery_Info_RESP, info);
					}
				}
				else
				{
					// An error reply is treated like an ended event and sets the same per-user
					// flag.
					PlayerProxy pInfoProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					UnityEngine.PlayerPrefs.SetInt("LoginLotteryInfoOver" + pInfoProxy.playerBaseInfo.userID, 1);
					UnityEngine.PlayerPrefs.Save();
				}
			}
		}
		if (notification.ID == MSG_ID.LoginLottery_Get_RESP)
		{
			eveData = notification.Body as NetEventData;
			if (eveData != null && eveData.head.uMsgErrno == (uint)MsgErrno.errno_ok)
			{
				NGAckRequestLottery info = new NGAckRequestLottery();
				CommonFunc.ReadMSGByStream(info, eveData.buf);
				loginLotteryGet = info;
				SendNotification(MSG_ID.LoginLottery_Get_RESP, info);
			}
		}
	}

	#endregion

	#region send msg

	/// <summary>
	/// Puts ten into unCurLottery and sends it as Lottery_Get_REQ. The reply is cached in
	/// lotteryGet by HandleMSG.
	/// </summary>
	public static void SendReqLottery(uint ten)
	{
		NGReqRequestLottery req = new NGReqRequestLottery()
		{
			unCurLottery = ten,
		};
		MemoryStream stream = CommonFunc.GetMSGStream(req);
		Game.GetNetManager().SendProtocolToGS(stream, MSG_ID.Lottery_Get_REQ, EServerIndex.GS);
		stream = null;
		req = null;
	}
	public void SendReqGetRecruitInfo()
	{
		// Both cached infos are cleared, so readers see null until the reply arrives; this request
		// carries no body.
		lotteryInfo = null;
		loginLotteryInfo = null;
		Game.GetNetManager().SendProtocolToGS(null, MSG_ID.Lottery_Info_REQ, EServerIndex.GS);
	}


	public void SendReqGetLoginLotteryInfo()
	{
		// Both caches are cleared even when the flag exists and no request is sent. In that case
		// loginLotteryInfo stays null and showCanEffect returns false.
		lotteryInfo = null;
		loginLotteryInfo = null;
		PlayerProxy pInfoProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if (!UnityEngine.PlayerPrefs.HasKey("LoginLotteryInfoOver" + pInfoProxy.playerBaseInfo.userID))
		{
			Game.GetNetManager().SendProtocolToGS(null, MSG_ID.LoginLottery_Info_REQ, EServerIndex.GS);
		}
	}
	public static void SendReqLoginLottery(uint ten)
	{
		NGReqRequestLottery req = new NGReqRequestLottery()
		{
			unCurLottery = ten,
		};
		MemoryStream stream = CommonFunc.GetMSGStream(req);
		Game.GetNetManager().SendProtocolToGS(stream, MSG_ID.LoginLottery_Get_REQ, EServerIndex.GS);
		stream = null;
		req = null;
	}
	#endregion
}
