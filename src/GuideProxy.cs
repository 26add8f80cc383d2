/*
 * Tracks which tutorial guides the current player has seen, keeps that progress in one table, and
 * syncs it between local storage and the game server under a single buffer key. The flow starts
 * with SendReqGetGuideBuffByKey. When the server's answer arrives, HandleMSG passes it to
 * HandleAckGetGuideData, which rebuilds guideDataTable from the server data and the local copy,
 * then picks the next compulsory step. Every change to the table goes through SaveGuideStepInfo,
 * which writes it locally and uploads it again. Methods that read the table expect the server
 * answer to have arrived first, because that is where the table gets its keys.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GuideProxy : NetProxy
{
	public new const string NAME = "GuideProxy";
	// Sent to start the guide once its window can show it: the same notification the proxy sends
	// when a guide step arrives.
	public const int LodingGuide = 1310729;

	/// <summary>
	/// When the compulsory step with this ID is recorded as progress, the "ForceGuideEnd" flag is
	/// set to true.
	/// </summary>
	private static int FORCE_GUIDE_END_ID = 101143;

	/// <summary>
	/// If the player's level is above this value when guide data loads, compulsory guides are
	/// marked as ended.
	/// </summary>
	private static int FORCE_GUIDE_LEVEL = 60;

	/// <summary>
	/// Optional tips still waiting to be shown, keyed by guide ID. This dictionary, the hand and
	/// the function dictionaries below are all cleared once by _readyForGuide, and entries are
	/// removed as they are shown or recorded.
	/// </summary>
	public Dictionary<int, GuideSubStep> nonForceTipsDic;

	public Dictionary<int, GuideSubStep> nonForceHandDic;

	public Dictionary<int, GuideSubStep> nonForceFuncDic;

    public bool guidePath;

	/// <summary>
	/// The compulsory step the player is on now; null when no step is active.
	/// </summary>
	public GuideProxy.CurGuideStep topForceGuideStep;

	private bool guideInit;

	/// <summary>
	/// Holds all saved progress: "ForceGuideID" (a step ID stored as a string), "ForceGuideEnd"
	/// (bool), and ArrayLists of ID strings for tips, hands, functions and fight skills. It is this
	/// table that is serialized to JSON locally and to NGTGuideData for the server.
	/// </summary>
	private Hashtable guideDataTable;

	private string mGuideFilePath;

	/// <summary>
	/// Key used both to request and to record the guide buffer, and to pick out the matching
	/// acknowledgement in HandleMSG.
	/// </summary>
	private static uint GUIDE_DATA_ID = 10000u;

	public static bool inHeroGuide = false;

	private bool guideBack;

	private string forceGuideEndStrKey;

	private string forceGuideIDStrKey;

	private string nf_TipsStrKey;

	private string nf_HandsStrKey;

	private string nf_FuncsStrKey;

	private string fightSkillsGuideStrKey;

	/// <summary>
	/// When true at the time the server answer arrives, the server data is ignored and the local
	/// copy is deleted, so the player starts from an empty table; it is then reset to false.
	/// </summary>
	public bool isNewUserGuide;

	/// <summary>
	/// Message IDs returned by ListMSGInterests; HandleMSG only acts on AckGetBuffByKey.
	/// </summary>
	private List<int> mListMSGInterests;

	public GuideProxy() : base(NAME)
	{
		this.nonForceTipsDic = new Dictionary<int, GuideSubStep>();
		this.nonForceHandDic = new Dictionary<int, GuideSubStep>();
		this.nonForceFuncDic = new Dictionary<int, GuideSubStep>();
		this.guideDataTable = new Hashtable();
		this.mGuideFilePath = string.Empty;
		this.forceGuideEndStrKey = "ForceGuideEnd";
		this.forceGuideIDStrKey = "ForceGuideID";
		this.nf_TipsStrKey = "NF_Tips";
		this.nf_HandsStrKey = "NF_Hand";
		this.nf_FuncsStrKey = "NF_FUNC";
		this.fightSkillsGuideStrKey = "FightSkillsGuide";
		List<int> list = new List<int>();
		list.Add((int)NET_ID_DEFINE.ID.AckRecordBuffByKey);
		list.Add((int)NET_ID_DEFINE.ID.AckGetBuffByKey);
		this.mListMSGInterests = list;
	}

	/// <summary>
	/// Runs its body only once, and only after the server answer has set guideBack; guideInit stops
	/// it from running again.
	/// </summary>
	private void _readyForGuide()
	{
		if (this.guideBack && !this.guideInit)
		{
            nonForceTipsDic.Clear();
            nonForceHandDic.Clear();
            nonForceFuncDic.Clear();
            this.guideInit = true;
		}
	}

	/// <summary>
	/// Picks the tip with the highest OpenLV that is not above the player's level; on a tie the
	/// first one enumerated wins. For example, at level 20 with tips at OpenLV 5, 18 and 25, the
	/// tip at 18 is returned. The chosen tip is removed from the dictionary, so each call returns a
	/// different tip or null.
	/// </summary>
	public GuideSubStep PopTopLevelNFTips()
	{
		int playerLevel = (this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy).level;
		GuideSubStep result = null;
		foreach (GuideSubStep tip in this.nonForceTipsDic.Values)
		{
			if (result == null)
			{
				if (tip.OpenLV <= playerLevel)
				{
					result = tip;
				}
			}
			else if (tip.OpenLV <= playerLevel && tip.OpenLV > result.OpenLV)
			{
				result = tip;
			}
		}
		if (result != null)
		{
			// The ID is stored as a string so it matches the entries loaded from JSON and from the
			// server. It is saved only if not already listed, but it is removed from the
			// dictionary in either case.
			ArrayList arrayList = this.guideDataTable[this.nf_TipsStrKey] as ArrayList;
			if (arrayList != null && !arrayList.Contains(result.ID.ToString()))
			{
				arrayList.Add(result.ID.ToString());
				this.SaveGuideStepInfo();
			}
			this.nonForceTipsDic.Remove(result.ID);
        }
        return result;
	}

	/// <summary>
	/// Records a hand pointer as seen and saves the table. If the ID is already recorded, or the
	/// list is missing, nothing changes, and the dictionary entry is left as it is.
	/// </summary>
	public void RemenberNFHand(int guideID)
	{
		ArrayList arrayList = this.guideDataTable[this.nf_HandsStrKey] as ArrayList;
		if (arrayList != null && !arrayList.Contains(guideID.ToString()))
		{
			if (this.nonForceHandDic.ContainsKey(guideID))
			{
				this.nonForceHandDic.Remove(guideID);
			}
			arrayList.Add(guideID.ToString());
			this.SaveGuideStepInfo();
		}
	}

	public void RemenberNFFunc(int guideID)
	{
		ArrayList arrayList = this.guideDataTable[this.nf_FuncsStrKey] as ArrayList;
		if (arrayList != null && !arrayList.Contains(guideID.ToString()))
		{
			if (this.nonForceFuncDic.ContainsKey(guideID))
			{
				this.nonForceFuncDic.Remove(guideID);
			}
			arrayList.Add(guideID.ToString());
			this.SaveGuideStepInfo();
		}
	}

	/// <summary>
	/// Same selection as PopTopLevelNFTips, but it neither removes the entry nor records it, so
	/// repeated calls return the same pointer until RemenberNFHand is called.
	/// </summary>
	public GuideSubStep GetTopLevelNFHand()
	{
		int playerLevel = (this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy).level;
		GuideSubStep result = null;
		foreach (GuideSubStep hand in this.nonForceHandDic.Values)
		{
			if (result == null)
			{
				if (hand.OpenLV <= playerLevel)
				{
					result = hand;
				}
			}
			else if (hand.OpenLV <= playerLevel && hand.OpenLV > result.OpenLV)
			{
				result = hand;
			}
		}
		return result;
	}

	public bool TopHandAndTipsIsNull()
	{
		// Any tip at or below the player's level makes the result false straight away, before the
		// hand dictionary is checked.
		int playerLevel = (this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy).level;
		GuideSubStep guideSubStep = null;
		GuideSubStep guideSubStep2 = null;
		foreach (GuideSubStep tip in this.nonForceTipsDic.Values)
		{
			if (guideSubStep == null)
			{
				if (tip.OpenLV <= playerLevel)
				{
					guideSubStep = tip;
				}
			}
			else if (tip.OpenLV <= playerLevel && tip.OpenLV > guideSubStep.OpenLV)
			{
				guideSubStep = tip;
			}
		}
		if (guideSubStep != null)
		{
			return false;
		}
		foreach (GuideSubStep hand in this.nonForceHandDic.Values)
		{
			if (guideSubStep2 == null)
			{
				if (hand.OpenLV <= playerLevel)
				{
					guideSubStep = hand;
				}
			}
			else if (hand.OpenLV <= playerLevel && hand.OpenLV > guideSubStep2.OpenLV)
			{
				guideSubStep = hand;
			}
		}
		return guideSubStep == null;
	}

	/// <summary>
	/// Searches the step table for a step that has sub-steps, an ID above the saved "ForceGuideID"
	/// and an OpenLV exactly equal to the given level. It returns the first such step found while
	/// enumerating, positioned at sub-step index 0, or null if none matches.
	/// </summary>
	private GuideProxy.CurGuideStep _GetWillForceGuide(int level)
	{
		GuideProxy.CurGuideStep curGuideStep = null;
		foreach (GuideStep step in DBStore.instance.GuideStepDic().Values)
		{
			// Convert.ToInt32 accepts the ID whether it is stored as a string or as a number after
			// a JSON round trip.
			if (step.SubStep != null && step.SubStep.Count > 0 && step.ID > Convert.ToInt32(this.guideDataTable[this.forceGuideIDStrKey]) && level == step.OpenLV)
			{
				if (curGuideStep == null)
				{
					curGuideStep = new GuideProxy.CurGuideStep();
					curGuideStep.guideID = step.ID;
					curGuideStep.guideStep = step;
					curGuideStep.force = true;
					curGuideStep.curSubGuideIndex = 0;
					curGuideStep.curSubGuideID = step.SubStep[curGuideStep.curSubGuideIndex];
					return curGuideStep;
				}
				if (curGuideStep.guideID > step.ID)
				{
					curGuideStep = new GuideProxy.CurGuideStep();
					curGuideStep.guideID = step.ID;
					curGuideStep.guideStep = step;
					curGuideStep.force = true;
					curGuideStep.curSubGuideIndex = 0;
					curGuideStep.curSubGuideID = step.SubStep[curGuideStep.curSubGuideIndex];
					return curGuideStep;
				}
			}
		}
		return curGuideStep;
	}

	/// <summary>
	/// An active compulsory step is kept. Only when there is none is a new one searched for at the
	/// player's current level.
	/// </summary>
	public void ReadyForGuide()
	{
		this._readyForGuide();
		if (this.topForceGuideStep == null || !this.topForceGuideStep.force)
		{
			int playerLevel = (this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy).level;
			GuideProxy.CurGuideStep curGuideStep = this._GetWillForceGuide(playerLevel);
			if (curGuideStep != null)
			{
				this.topForceGuideStep = curGuideStep;
			}
		}
	}

	/// <summary>
	/// Moves the cursor forward one sub-step. For example, with SubStep [a,b,c] and index 0, the
	/// index becomes 1 and the Remember flag of sub-step a (the one just finished) is checked. If
	/// it is 1, the step ID is recorded. The cursor then moves to b. Going from index 2 to 3 passes
	/// the end, so the step ID is recorded and topForceGuideStep becomes null.
	/// </summary>
	public void ToNextForceSubGuide(bool showNext = true)
	{
        if (topForceGuideStep != null)
        {
            topForceGuideStep.curSubGuideIndex++;
            if (topForceGuideStep.curSubGuideIndex < topForceGuideStep.guideStep.SubStep.Count)
            {
                // curSubGuideID still points at the sub-step being left, because it is only
                // updated further down.
                GuideSubStep guideSubStep = DBStore.instance.getGuideSubStep(topForceGuideStep.curSubGuideID);
                if (guideSubStep.Remember == 1)
                {
                    this.guideDataTable[this.forceGuideIDStrKey] = this.topForceGuideStep.guideID.ToString();
                    if (this.topForceGuideStep.guideID == GuideProxy.FORCE_GUIDE_END_ID)
                    {
                        this.guideDataTable[this.forceGuideEndStrKey] = true;
                    }
                    // Progress is only saved and uploaded for steps with Force == 1. For other
                    // steps the change stays in memory until the next save.
                    if (this.topForceGuideStep.guideStep.Force == 1)
                    {
                        this.SaveGuideStepInfo();
                    }
                }
                this.topForceGuideStep.curSubGuideID = this.topForceGuideStep.guideStep.SubStep[this.topForceGuideStep.curSubGuideIndex];
                if (showNext)
                {
                    SendNotification(LodingGuide);
                }
            }
            else
            {
                this.guideDataTable[this.forceGuideIDStrKey] = this.topForceGuideStep.guideID.ToString();
                if (this.topForceGuideStep.guideID == GuideProxy.FORCE_GUIDE_END_ID)
                {
                    this.guideDataTable[this.forceGuideEndStrKey] = true;
                }
                if (this.topForceGuideStep.guideStep.Force == 1)
                {
                    this.SaveGuideStepInfo();
                }
                this.topForceGuideStep = null;
            }
        }
	}

	public bool IsForeceEnd()
	{
		// Returns false when the key is absent, that is, before the table has been filled.
		return this.guideDataTable.ContainsKey(this.forceGuideEndStrKey) && (bool)this.guideDataTable[this.forceGuideEndStrKey];
	}

	public bool IsNonForceEnd()
	{
		return false;
	}

	/// <summary>
	/// Serializes the table to JSON. On Android and iOS it goes into PlayerPrefs under "GuideData"
	/// plus the user ID. On other platforms it goes into a file in Application.dataPath named with
	/// the user ID followed by "GuideData". The same data is then uploaded to the server, so every
	/// local save also sends a request.
	/// </summary>
	public void SaveGuideStepInfo()
	{
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		string userId = playerProxy.playerBaseInfo.userID.ToString();
		string json = this.guideDataTable.toJson();
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			PlayerPrefs.SetString("GuideData" + userId, json);
		}
		else
		{
			this.mGuideFilePath = Application.dataPath + "/" + userId + "GuideData";
			Debug.Log("mGuideFilePath " + this.mGuideFilePath);
			File.WriteAllText(this.mGuideFilePath, json);
		}
		this.SendReqRecordGuideBuffByKey();
		Debug.Log("jsonStr --->" + json);
	}

	public override IList<int> ListMSGInterests()
	{
		return this.mListMSGInterests;
	}

	public override void HandleMSG(INotification notification)
	{
		NetEventData netEventData = notification.Body as NetEventData;
		// Only acknowledgements with no error code and the guide key are used; buffers stored
		// under other keys are ignored.
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetBuffByKey && netEventData.head.uMsgErrno == 0u)
		{
			NGAckKeyBuff nGAckKeyBuff = new NGAckKeyBuff();
			CommonFunc.ReadMSGByStream<NGAckKeyBuff>(nGAckKeyBuff, netEventData.buf);
			if (nGAckKeyBuff.key == GuideProxy.GUIDE_DATA_ID)
			{
				this.HandleAckGetGuideData(nGAckKeyBuff);
			}
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckRecordBuffByKey && netEventData.head.uMsgErrno == 0u)
		{
		}
	}

	/// <summary>
	/// Rebuilds the table from an empty state. Server data is merged in only if the player is not
	/// new, the buffer is non-empty, the saved step ID is known, and that step's OpenLV is not
	/// above the player's level. Next the local copy is read. If its "ForceGuideID" is greater than
	/// the merged one, the whole local table replaces it and is saved. For example, a server ID of
	/// 101050 against a local ID of 101100 keeps the local table.
	/// </summary>
	public void HandleAckGetGuideData(NGAckKeyBuff keyBuff)
	{
		this.guideBack = true;
		this.InitGuideDataTable();
		PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if (keyBuff.buff.Length > 0 && !this.isNewUserGuide)
		{
			NGTGuideData nGTGuideData = new NGTGuideData();
			CommonFunc.ReadMSGByStream<NGTGuideData>(nGTGuideData, keyBuff.buff);
			if (DBStore.instance.GuideStepDic().ContainsKey((int)nGTGuideData.forceID))
			{
				GuideStep guideStep = DBStore.instance.getGuideStep((int)nGTGuideData.forceID);
				if (guideStep.OpenLV <= playerProxy.level)
				{
					this.guideDataTable[this.forceGuideEndStrKey] = (nGTGuideData.forceEnd == 1);
					this.guideDataTable[this.forceGuideIDStrKey] = nGTGuideData.forceID.ToString();
					// The fight-skill list is replaced, not merged, so only the server's skill IDs
					// remain.
					this.guideDataTable[this.fightSkillsGuideStrKey] = new ArrayList();
					ArrayList funcIds = this.guideDataTable[this.nf_FuncsStrKey] as ArrayList;
					ArrayList handIds = this.guideDataTable[this.nf_HandsStrKey] as ArrayList;
					ArrayList tipIds = this.guideDataTable[this.nf_TipsStrKey] as ArrayList;
					for (int i = 0; i < nGTGuideData.nf_tips.Count; i++)
					{
						if (!tipIds.Contains(nGTGuideData.nf_tips[i].ToString()))
						{
							tipIds.Add(nGTGuideData.nf_tips[i].ToString());
						}
					}
					for (int j = 0; j < nGTGuideData.nf_hands.Count; j++)
					{
						if (!handIds.Contains(nGTGuideData.nf_hands[j].ToString()))
						{
							handIds.Add(nGTGuideData.nf_hands[j].ToString());
						}
					}
					for (int k = 0; k < nGTGuideData.nf_funcs.Count; k++)
					{
						if (!funcIds.Contains(nGTGuideData.nf_funcs[k].ToString()))
						{
							funcIds.Add(nGTGuideData.nf_funcs[k].ToString());
						}
					}
					for (int l = 0; l < nGTGuideData.fightSkills.Count; l++)
					{
						(this.guideDataTable[this.fightSkillsGuideStrKey] as ArrayList).Add(nGTGuideData.fightSkills[l].ToString());
					}
				}
			}
		}
		string userId = playerProxy.playerBaseInfo.userID.ToString();
		Hashtable localTable = null;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (this.isNewUserGuide)
			{
				if (PlayerPrefs.HasKey("GuideData" + userId))
				{
					PlayerPrefs.DeleteKey("GuideData" + userId);
				}
				this.InitGuideDataTable();
				this.isNewUserGuide = false;
			}
			if (PlayerPrefs.HasKey("GuideData" + userId))
			{
				string json = PlayerPrefs.GetString("GuideData" + userId);
				localTable = json.hashtableFromJson();
			}
		}
		else
		{
			this.mGuideFilePath = Application.dataPath + "/" + userId + "GuideData";
			if (this.isNewUserGuide)
			{
				if (File.Exists(this.mGuideFilePath))
				{
					File.Delete(this.mGuideFilePath);
				}
				this.InitGuideDataTable();
				this.isNewUserGuide = false;
			}
			if (File.Exists(this.mGuideFilePath))
			{
				string json = File.ReadAllText(this.mGuideFilePath);
				localTable = json.hashtableFromJson();
			}
		}
		if (localTable != null && Convert.ToUInt32(localTable[this.forceGuideIDStrKey]) > Convert.ToUInt32(this.guideDataTable[this.forceGuideIDStrKey]))
		{
			this.guideDataTable = localTable;
			this.SaveGuideStepInfo();
		}
		// This runs after the local comparison, so it applies to whichever table is kept.
		if (playerProxy.level > GuideProxy.FORCE_GUIDE_LEVEL)
		{
			this.guideDataTable[this.forceGuideEndStrKey] = true;
		}
		// With no active step, a compulsory guide is chosen now and LodingGuide is sent.
		if (this.topForceGuideStep == null)
		{
			this.ReadyForGuide();
			SendNotification(LodingGuide);
		}
	}

	/// <summary>
	/// Every key is added with a value of the type the other methods cast to, so the casts to bool
	/// and ArrayList work as soon as the table is filled.
	/// </summary>
	private void InitGuideDataTable()
	{
		this.guideDataTable.Clear();
		this.guideDataTable.Add(this.forceGuideIDStrKey, "0");
		this.guideDataTable.Add(this.forceGuideEndStrKey, false);
		this.guideDataTable.Add(this.nf_TipsStrKey, new ArrayList());
		this.guideDataTable.Add(this.nf_HandsStrKey, new ArrayList());
		this.guideDataTable.Add(this.nf_FuncsStrKey, new ArrayList());
		this.guideDataTable.Add(this.fightSkillsGuideStrKey, new ArrayList());
	}

	public void SendReqGetGuideBuffByKey()
	{
        SendReqGetBuffByKey(GUIDE_DATA_ID);
	}

	/// <summary>
	/// Converts the table into an NGTGuideData message. forceEnd defaults to 1 when the key is
	/// missing. The string IDs are parsed back to uint, and duplicates are dropped.
	/// </summary>
	public void SendReqRecordGuideBuffByKey()
	{
		NGTGuideData nGTGuideData = new NGTGuideData();
		if (this.guideDataTable.ContainsKey(this.forceGuideEndStrKey))
		{
			nGTGuideData.forceEnd = (byte)(((bool)this.guideDataTable[this.forceGuideEndStrKey]) ? 1 : 0);
		}
		else
		{
			nGTGuideData.forceEnd = 1;
		}
		nGTGuideData.forceID = Convert.ToUInt32(this.guideDataTable[this.forceGuideIDStrKey]);
		ArrayList funcIds = this.guideDataTable[this.nf_FuncsStrKey] as ArrayList;
		ArrayList handIds = this.guideDataTable[this.nf_HandsStrKey] as ArrayList;
		ArrayList tipIds = this.guideDataTable[this.nf_TipsStrKey] as ArrayList;
		if (tipIds != null)
		{
			foreach (string tipText in tipIds)
			{
				uint tipId = Convert.ToUInt32(tipText);
				if (!nGTGuideData.nf_tips.Contains(tipId))
				{
					nGTGuideData.nf_tips.Add(tipId);
				}
			}
		}
		if (handIds != null)
		{
			foreach (string handText in handIds)
			{
				uint handId = Convert.ToUInt32(handText);
				if (!nGTGuideData.nf_hands.Contains(handId))
				{
					nGTGuideData.nf_hands.Add(handId);
				}
			}
		}
		if (funcIds != null)
		{
			foreach (string funcText in funcIds)
			{
				uint funcId = Convert.ToUInt32(funcText);
				if (!nGTGuideData.nf_funcs.Contains(funcId))
				{
					nGTGuideData.nf_funcs.Add(funcId);
				}
			}
		}
		ArrayList fightSkillIds = this.guideDataTable[this.fightSkillsGuideStrKey] as ArrayList;
		if (fightSkillIds != null)
		{
			foreach (string skillText in fightSkillIds)
			{
				uint skillId = Convert.ToUInt32(skillText);
				if (!nGTGuideData.fightSkills.Contains(skillId))
				{
					nGTGuideData.fightSkills.Add(skillId);
				}
			}
		}
		// The serialized stream is copied into a byte array from position 0, because the record
		// request carries the raw bytes.
		MemoryStream mSGStream = CommonFunc.GetMSGStream<NGTGuideData>(nGTGuideData);
		byte[] buff = new byte[mSGStream.Length];
		mSGStream.Seek(0L, SeekOrigin.Begin);
		mSGStream.Read(buff, 0, buff.Length);
		this.SendReqRecordBuffByKey(GuideProxy.GUIDE_DATA_ID, buff);
	}

	private void SendReqGetBuffByKey(uint key)
	{
		NGReqAckKey request = new NGReqAckKey();
		request.key = key;
		MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqAckKey>(request);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqGetBuffByKey, (ushort)eMsgType.NETMSG_COMMON);
		mSGStream = null;
	}

	private void SendReqRecordBuffByKey(uint key, byte[] buff)
	{
		NGReqKeyBuff request = new NGReqKeyBuff();
		request.key = key;
		request.buffLen = (ushort)buff.Length;
		request.buff = buff;
		MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqKeyBuff>(request);
		Game.GetNetManager().SendProtocolToGS(mSGStream, (ushort)NET_ID_DEFINE.ID.ReqRecordBuffByKey, (ushort)eMsgType.NETMSG_COMMON);
		mSGStream = null;
	}

	/// <summary>
	/// Expects the table to be filled already; before the server answer the skill list does not
	/// exist.
	/// </summary>
	public bool isSkillIDGuide(int skillID)
	{
		return (this.guideDataTable[this.fightSkillsGuideStrKey] as ArrayList).Contains(skillID.ToString());
	}

	/// <summary>
	/// Adds the skill only once and saves only when it is newly added.
	/// </summary>
	public void SaveSkillIDGuide(int skillID)
	{
		if (!(this.guideDataTable[this.fightSkillsGuideStrKey] as ArrayList).Contains(skillID.ToString()))
		{
			(this.guideDataTable[this.fightSkillsGuideStrKey] as ArrayList).Add(skillID.ToString());
			this.SaveGuideStepInfo();
		}
	}

    /// <summary>
    /// Guide milestones the guide window reports through GameServerProxy.SendRecordGuidePoint; their
    /// ids are ones the other record calls leave free.
    /// </summary>
    public enum ERecordStepPoint
    {
        ERSP_CONFIRM_NAME = 3,
        ERSP_MAXHERO_LEVEL = 11,
        ERSP_FINISH_ARMS_GUIDE = 43,
    }

    /// <summary>
    /// Sub-step ids (GuideSubStep.ID) that screens outside the guide window test the current step
    /// against: GUID_CHANGE_NAME is the rename guide's first sub-step, while the rename window is up.
    /// </summary>
    public enum GUID_STEPS
    {
        GUID_CHANGE_NAME = 1,
    }

    /// <summary>
    /// Cursor into a compulsory GuideStep: which step it is, and which sub-step by index and by ID.
    /// Clone copies the fields, but the copy shares the same guideStep object.
    /// </summary>
    public class CurGuideStep
    {
        public int guideID;
        public GuideStep guideStep;
        public bool force;
        public int curSubGuideID;
        public int curSubGuideIndex;

        public CurGuideStep()
        {
        }

        public CurGuideStep Clone()
        {
            return new CurGuideStep()
            {
                guideID = this.guideID,
                guideStep = this.guideStep,
                force = this.force,
                curSubGuideID = this.curSubGuideID,
                curSubGuideIndex = this.curSubGuideIndex
            };
        }
    }
}
