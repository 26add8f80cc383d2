/*
 * One row of a friend list, drawn in one of five modes. Init sets the avatar icon, then either
 * shows the temporary-entry layout and stops, or fills name, power, level, league, id and camp and
 * picks buttons and texts by mode. The mode saved by Init decides what the add button sends. The
 * owning ApplyComponent or RefsComponent passed in is called back on temporary delete or invite.
 * Clicking the row opens the FriendDetailWnd panel with this row's data.
 */
using System;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;


public class FriendItem : MonoBehaviour
{
	public enum FriendListType
	{
		Friend,
		Refs,
		Apply,
		Detail,
		TempApply
	}
	public GameObject m_icon;
	public UILabel m_name;
	public UILabel m_power;
	public UILabel m_league;
	public UILabel m_leagueName;
	public UISprite m_leagueSpr;
	public GameObject m_leagueBg;
	public UILabel m_uid;
	public UILabel m_time;
	public UILabel m_level;
	public UISprite m_camp;
	public UISprite m_havaApply;
	public GameObject m_addBtn;
	public GameObject m_deleteBtn;
	public GameObject m_notTemp;
	public GameObject m_temp;

	public int m_index;

	private FriendListType m_type;
	private ApplyComponent m_appComp;
	private RefsComponent m_refComp;

	public NGTFriend friendData =new NGTFriend();

	private void Start()
	{
		UIEventListener.Get(m_addBtn).onClick = onClickAdd;
		UIEventListener.Get(m_deleteBtn).onClick = onClickDelet;
		UIEventListener.Get(gameObject).onClick = onClickOpen;
	}

	private void onClickOpen(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// The detail panel is looked up four parents up, so the row must sit at exactly that depth
		// below the object that holds FriendDetailWnd.
		if (PublicFunction.GetComponentByLocalPath<FriendDetailComponent>(transform.parent.parent.parent.parent.gameObject,"FriendDetailWnd") != null)
		{
			PublicFunction.GetComponentByLocalPath<FriendDetailComponent>(transform.parent.parent.parent.parent.gameObject,"FriendDetailWnd").Init(friendData);
		}
	}

	public void Init(FriendListType type, NGTFriend data, int index, ApplyComponent appComp = null, RefsComponent refComp = null)
	{
		m_index = index;
		// Both layouts are reset first, so a row last drawn as a temporary entry switches back to
		// the normal layout.
		if (m_notTemp != null)
		{
			m_notTemp.SetActive(true);
		}
		if (m_temp != null)
		{
			m_temp.SetActive(false);
		}
		m_refComp = refComp;
		m_type = type;
		friendData = data;
		ShowIcon(m_icon, (int)(data.avatar), IconType.HeroIcon, 0.8f,data.userLv);
		if (type == FriendListType.TempApply)
		{
			// Only temporary rows store the ApplyComponent; other modes leave whatever was stored
			// before.
			m_appComp = appComp;
			InitTemp();
			return;
		}
		m_name.text = string.Format("[b]{0}", data.idnm.name);//名字
		m_power.text = string.Format("[b]{0}", data.power);//战力
		m_level.text = string.Format("[b]{0}",data.userLv);//等级
		if (System.String.IsNullOrEmpty(data.leagueName))
		{
			m_league.gameObject.SetActive(false);
		}
		else
		{
			// The sprite name pads flag + 1 to three digits, so flag 0 gives Flag001 and flag 11
			// gives Flag012.
			m_leagueSpr.spriteName = string.Format("Flag{0:000}", (data.flag+1));
			m_league.text = string.Format("[b]{0}", data.leagueName);//联盟
			m_league.gameObject.SetActive(true);
		}
		
		m_uid.text = string.Format("[b]ID {0}", data.idnm.uid);
		m_time.text = string.Empty;
		m_havaApply.gameObject.SetActive(false);
		
		switch (data.campID)
		{
			case 1:
				m_camp.spriteName = "SG_UI_BCAMP_Flag_wei";
				break;
			case 2:
				m_camp.spriteName = "SG_UI_BCAMP_Flag_shu";
				break;
			case 3:
				m_camp.spriteName = "SG_UI_BCAMP_Flag_wu";
				break;
			case 4:
				m_camp.spriteName = "SG_UI_BCAMP_Flag_qun";
				break;
			default:
				m_camp.spriteName = "SG_UI_BCAMP_Flag";
				break;
		}

		switch (type)
		{
			case FriendListType.Friend:
				m_addBtn.SetActive(false);
				m_deleteBtn.SetActive(false);
				if (data.offline <= 0)
				{
					m_time.text = Game.GetLanguageByKey("GuildHallUI0065");
				}
				else
				{
					// Elapsed seconds pick days, hours or minutes. 90000 s gives 1 day
					// (Friend00003), 7200 s gives 2 hours (Friend00025) and 1500 s gives 25
					// minutes (Friend00026). Under 60 s shows 0 minutes, and a server time not
					// past the offline stamp shows nothing.
					int sec = (int)(Game.GetTimeManager().serverTime - data.offline);

					if(sec <= 0)
					{
						m_time.text = "";
					}
					else
					{
						int day = sec / (24 * 60 * 60);
						if(day >= 1)//超过1天显示几天前
						{
							m_time.text = String.Format(Game.GetLanguageByKey("Friend00003"),day );
						}
						else
						{
							if( sec / 3600 > 0 && day < 1)
							{
								m_time.text = String.Format(Game.GetLanguageByKey("Friend00025"),sec / 3600);
							}
							else if(sec / 3600 == 0)
							{
								m_time.text = String.Format(Game.GetLanguageByKey("Friend00026"),sec / 60);
							}
						}
					}
				}
				break;
			case FriendListType.Refs:
				m_addBtn.SetActive(true);
				m_deleteBtn.SetActive(false);
				// In this mode a nonzero flag shows m_havaApply and hides the add button.
				if (data.flag != 0)
				{
					m_havaApply.gameObject.SetActive(true);
					m_addBtn.SetActive(false);
				}
				break;
			case FriendListType.Apply:
				m_addBtn.SetActive(true);
				m_deleteBtn.SetActive(true);
				break;
			case FriendListType.Detail:
				m_addBtn.SetActive(false);
				m_deleteBtn.SetActive(false);
				break;
			default:
				break;
		}
	}

	private void InitTemp()
	{
		if (m_notTemp != null)
		{
			m_notTemp.SetActive(false);
		}
		if (m_temp != null)
		{
			m_temp.SetActive(true);
			// The temporary layout uses its children named name and deleteObj; a missing one is
			// skipped. Assigning onClick replaces any earlier handler, so redrawing the row does
			// not stack calls.
			GameObject tempName = PublicFunction.FindChildByNameInTager(m_temp, "name");
			if (tempName != null && tempName.GetComponent<UILabel>() != null)
			{
				tempName.GetComponent<UILabel>().text = String.Format(Game.GetLanguageByKey("Friend00027"), friendData.idnm.name);
			}
			GameObject deleteObj = PublicFunction.FindChildByNameInTager(m_temp, "deleteObj");
			if (deleteObj != null)
			{
				UIEventListener.Get(deleteObj).onClick = onClickDeletTemp;
			}

		}
	}

	private void onClickAdd(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// Only Refs and Apply rows send anything. A Refs row first calls the RefsComponent's
		// FocusIndex, then sends the invite. An Apply row answers with reply code 0; the delete
		// button below uses code 1.
		switch(m_type)
		{
			case FriendListType.Refs:
				if (m_refComp != null)
				{
					m_refComp.FocusIndex();
				}
				FriendProxy.SendReqFriendInvite(friendData.idnm.uid);
				break;
			case FriendListType.Apply:
				FriendProxy.SendReqFriendReply(friendData.idnm.uid, 0);
				break;
		}
	}

	private void onClickDelet(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		FriendProxy.SendReqFriendReply(friendData.idnm.uid, 1);
	}

	private void onClickDeletTemp(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// Removal happens in ApplyComponent, which rebuilds the whole list.
		if (m_appComp != null)
		{
			m_appComp.DeletTemp(friendData.idnm.uid);
		}
	}

	private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale, int count)
	{
		GameObject iconPrefab = null;
		Transform parTr = iconPar.transform;
		bool reUse = false;
		// Same reuse rule as the detail panel: a child named IconPrefab(Clone) is refilled, and
		// other children are destroyed.
		for (int i = parTr.childCount - 1; i >= 0; --i)
		{
			GameObject child = parTr.GetChild(i).gameObject;
			if (child.name == "IconPrefab(Clone)")
			{
				iconPrefab = Game.GetResourceManager().GetIconByKey(child,heroId, iconType, 10, IconSize.Fine);
				reUse = true;
			}
			else
			{
				NGUITools.Destroy(child);
			}
		}

		if (!reUse)
		{
			iconPrefab = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
		}

		if (iconPrefab != null)
		{
			BoxCollider iconCollider = iconPrefab.GetComponent<BoxCollider>();
			// The collider is turned off so the icon does not take the tap meant for the row's own
			// click handler.
			if (iconCollider != null)
				iconCollider.enabled = false;
			
			Transform tr = iconPrefab.transform;
			tr.parent = iconPar.transform;
			tr.localPosition = Vector3.zero;
			tr.localRotation = Quaternion.identity;
			tr.localScale = new Vector3(scale, scale, scale);
			iconPrefab.name = "IconPrefab(Clone)";
		}
	}
}
