/*
 * Holds the role's skill tree as the game server reports it: the level of each tree position
 * (roleSkillDic, keyed by the SkillTree row's PositionID), the equipped skill slots
 * (roleEqSkillDic and eqSkillList, a position per slot, 0 for an empty one), the slot opening
 * levels, the unspent points and the chosen talent (giftType). The reply to SendReqRoleSkills, to
 * an update and to a reset all carry the whole tree; each replaces the state and tells the skill
 * window it can show it.
 */
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class SkillTreeProxy : NetProxy
{
	public static new string NAME = "SkillTreeProxy";

	/// <summary>The talents, by SkillGift row id.</summary>
	public enum GiftType
	{
		ERLANG = 1,
		BAOZI = 2,
		NIUMA = 3,
		WUCHANG = 4,
	}

	/// <summary>Indexes of the skill window's items; BACKSKILL is the first, where removed skills fly back.</summary>
	public enum skillgift
	{
		BACKSKILL = 0,
	}

	public class RoleSkill
	{
		public enum OpenSate
		{
			CLOSE,
			OPEN,
			ACTIVE,
			FULL,
		}

		public int level;
		public OpenSate openSate;
		public SkillTree skilltree;
	}

	public class RoleEqSkill
	{
		public enum OpenSate
		{
			CLOSE,
			OPEN,
			FILL,
		}

		/// <summary>Tree position of the equipped skill; 0 when the slot is empty.</summary>
		public int skillPos;
		public OpenSate openSate;
	}

	private const ushort MSG_TYPE = (ushort)eMsgType.NETMSG_COMMON;

	/// <summary>The chosen talent; the formation reply also sets it.</summary>
	public static int giftType = 0;

	public bool isRecvData = false;
	public int giftPointCount = 0;
	public Dictionary<int, RoleSkill> roleSkillDic = new Dictionary<int, RoleSkill>();
	public Dictionary<int, RoleEqSkill> roleEqSkillDic = new Dictionary<int, RoleEqSkill>();
	public List<byte> eqSkillList = new List<byte>();
	public List<int> eqskillOpenLevel = new List<int>();

	private List<int> mListMSGInterests;

	public override void InitMSGInterests()
	{
		mListMSGInterests = new List<int>()
		{
			(int)NET_ID_DEFINE.ID.AckGetRoleSkills,
			(int)NET_ID_DEFINE.ID.AckUpdateRoleSkills,
			(int)NET_ID_DEFINE.ID.AckResetRoleSkills,
		};
	}

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	public override void HandleMSG(INotification notification)
	{
		NetEventData data = notification.Body as NetEventData;
		if (data == null || data.head.uMsgErrno != 0)
		{
			return;
		}
		NGAckGetRoleSkills ack = new NGAckGetRoleSkills();
		CommonFunc.ReadMSGByStream(ack, data.buf);
		SetSkills(ack);
		isRecvData = true;
		SendNotification(WndMsgID.WND_MSG_GET_CURSKILL_COMPLETE);
	}

	private void SetSkills(NGAckGetRoleSkills ack)
	{
		giftType = (int)ack.giftId;
		giftPointCount = (int)ack.giftPoint;

		Dictionary<int, int> levels = new Dictionary<int, int>();
		for (int i = 0; i < ack.skills.Count; i++)
		{
			levels[ack.skills[i].pos] = ack.skills[i].level;
		}
		roleSkillDic.Clear();
		foreach (SkillTree tree in DBStore.instance.SkillTreeDic().Values)
		{
			if (roleSkillDic.ContainsKey(tree.PositionID))
			{
				continue;
			}
			RoleSkill skill = new RoleSkill();
			skill.skilltree = tree;
			levels.TryGetValue(tree.PositionID, out skill.level);
			roleSkillDic[tree.PositionID] = skill;
		}
		foreach (RoleSkill skill in roleSkillDic.Values)
		{
			skill.openSate = GetOpenState(skill, levels);
		}

		eqskillOpenLevel.Clear();
		for (int i = 0; i < ack.eqSkillOpenLevel.Count; i++)
		{
			eqskillOpenLevel.Add((int)ack.eqSkillOpenLevel[i]);
		}
		eqSkillList.Clear();
		for (int i = 0; i < ack.eqSkills.Count; i++)
		{
			eqSkillList.Add((byte)ack.eqSkills[i]);
		}
		PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int roleLevel = player != null ? player.level : 0;
		roleEqSkillDic.Clear();
		for (int i = 0; i < eqskillOpenLevel.Count; i++)
		{
			RoleEqSkill eq = new RoleEqSkill();
			eq.skillPos = i < eqSkillList.Count ? eqSkillList[i] : 0;
			if (roleLevel < eqskillOpenLevel[i])
			{
				eq.openSate = RoleEqSkill.OpenSate.CLOSE;
			}
			else
			{
				eq.openSate = eq.skillPos != 0 ? RoleEqSkill.OpenSate.FILL : RoleEqSkill.OpenSate.OPEN;
			}
			roleEqSkillDic[i + 1] = eq;
		}
	}

	/// <summary>
	/// FULL at the tree's last level, ACTIVE once learnt, OPEN when it has no prerequisite or the
	/// prerequisite is learnt, else CLOSE.
	/// </summary>
	private static RoleSkill.OpenSate GetOpenState(RoleSkill skill, Dictionary<int, int> levels)
	{
		if (skill.skilltree.SkillId != null && skill.level >= skill.skilltree.SkillId.Count && skill.level > 0)
		{
			return RoleSkill.OpenSate.FULL;
		}
		if (skill.level > 0)
		{
			return RoleSkill.OpenSate.ACTIVE;
		}
		int preLevel;
		if (skill.skilltree.PrePositionID == 0 || (levels.TryGetValue(skill.skilltree.PrePositionID, out preLevel) && preLevel > 0))
		{
			return RoleSkill.OpenSate.OPEN;
		}
		return RoleSkill.OpenSate.CLOSE;
	}

	public bool IsOpen()
	{
		return CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_SKILL);
	}

	/// <summary>1 when points are left and some skill can still take them, else 0.</summary>
	public int CheckSkillUpdate()
	{
		if (giftPointCount <= 0)
		{
			return 0;
		}
		foreach (RoleSkill skill in roleSkillDic.Values)
		{
			if (skill.openSate == RoleSkill.OpenSate.OPEN || skill.openSate == RoleSkill.OpenSate.ACTIVE)
			{
				return 1;
			}
		}
		return 0;
	}

	public void SendReqRoleSkills(int giftId)
	{
		NGReqGetRoleSkills req = new NGReqGetRoleSkills();
		req.giftId = (uint)giftId;
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqGetRoleSkills, MSG_TYPE);
	}

	public static void SendResetRoleSkills()
	{
		Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqResetRoleSkills, MSG_TYPE);
	}

	/// <summary>Sends the learnt upgrades, the slot layout and the points left, with the talent.</summary>
	public static void SendUpdateRoleSkills(List<NGTRoleSkill> upSkills, List<byte> eqSkills, int pointLeft)
	{
		NGReqUpdateRoleSkills req = new NGReqUpdateRoleSkills();
		req.giftId = (uint)giftType;
		req.giftPoint = (uint)pointLeft;
		req.skills.AddRange(upSkills);
		for (int i = 0; i < eqSkills.Count; i++)
		{
			req.eqSkills.Add(eqSkills[i]);
		}
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqUpdateRoleSkills, MSG_TYPE);
	}
}
