/*
 * Holds one network status event with an integer parameter.
 */
using UnityEngine;

/// <summary>
/// Pairs an event value with one int. The constants below are compile-time message ids, so they
/// belong to the type and are not stored in each event.
/// </summary>
public class NetEvent{
	public eNetEvent eEvent;
	/// <summary>
	/// The constructor sets nothing, so this stays zero until assigned.
	/// </summary>
	public int nParam;
	// Message ids under the names GetStarProxy uses.
	public const int C_NGReqGetStarBaseInfo = (int)NET_ID_DEFINE.ID.ReqGetStarBaseInfo;
	/// <summary>
	/// Each const value is copied into the code that uses it when that code compiles. If
	/// NET_ID_DEFINE.ID changes, callers in other assemblies must be rebuilt.
	/// </summary>
	public const int C_NGReqGetStarBattleReport = (int)NET_ID_DEFINE.ID.ReqGetStarBattleReport;
	public const int C_NGReqGetStarCommitFight = (int)NET_ID_DEFINE.ID.ReqGetStarCommitFight;
	public const int C_NGReqGetStarFight = (int)NET_ID_DEFINE.ID.ReqGetStarFight;
	public const int C_NGReqGetStarFightLog = (int)NET_ID_DEFINE.ID.ReqGetStarFightLog;
	public const int C_NGReqGetStarGift = (int)NET_ID_DEFINE.ID.ReqGetStarGift;
	public const int C_NGReqGetStarRank = (int)NET_ID_DEFINE.ID.ReqGetStarRank;
	public const int C_NGReqGetStarReset = (int)NET_ID_DEFINE.ID.ReqGetStarReset;
	public const int C_NGReqGetStarSweet = (int)NET_ID_DEFINE.ID.ReqGetStarSweet;
	public const int C_NGReqRoleFormsInfo = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo;
	/// <summary>
	/// The S_ prefix marks acknowledgement ids; the C_ ids above are requests.
	/// </summary>
	public const int S_NGAckGetStarBaseInfo = (int)NET_ID_DEFINE.ID.AckGetStarBaseInfo;
	public const int S_NGAckGetStarCommitFight = (int)NET_ID_DEFINE.ID.AckGetStarCommitFight;
	public const int S_NGAckGetStarFight = (int)NET_ID_DEFINE.ID.AckGetStarFight;
	public const int S_NGAckGetStarFightLog = (int)NET_ID_DEFINE.ID.AckGetStarFightLog;
	public const int S_NGAckGetStarGift = (int)NET_ID_DEFINE.ID.AckGetStarGift;
	public const int S_NGAckGetStarRank = (int)NET_ID_DEFINE.ID.AckGetStarRank;
	public const int S_NGAckGetStarSweet = (int)NET_ID_DEFINE.ID.AckGetStarSweet;
	/// <summary>
	/// Leaves eEvent at its type's default value and nParam at zero, so both must be set after
	/// construction.
	/// </summary>
	public NetEvent(){
	}
}
