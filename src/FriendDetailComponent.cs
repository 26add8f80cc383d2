/*
 * Detail panel for one friend: a header row, the friend's hero icon and power, and buttons to
 * whisper, write a mail, delete after confirmation, view the player's info, or close. Init keeps the
 * friend's uid and name for the buttons. It picks the hero from the friend proxy's FrEmployHero list
 * by matching uid. The mail, delete, look and close buttons hide the panel after acting (mail opens
 * the compose popup addressed to the friend); chat closes the friend window instead.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class FriendDetailComponent : MonoBehaviour
{
	public FriendItem m_friendItem;
	public GameObject m_icon;
	public UILabel m_power;
	public GameObject m_deleteBtn;
	public GameObject m_chatBtn;
	public GameObject m_closeBtn;
	public GameObject m_lookBtn;//查看战力
	public GameObject m_mailBtn;
	public WriteMailWndComponent m_writeMail;
	private uint friendUid = 0;
	private string friendName = string.Empty;

	private void Start()
	{
		UIEventListener.Get(m_chatBtn).onClick = OnClickChat;     //聊天
		UIEventListener.Get(m_deleteBtn).onClick = OnClickDelete; //删除
		UIEventListener.Get(m_closeBtn).onClick = OnClickClose;  //关闭
		UIEventListener.Get(m_lookBtn).onClick = OnClickLook;
		UIEventListener.Get(m_mailBtn).onClick = OnClickMail;
	}

	public void Init(NGTFriend data)
	{
		gameObject.SetActive(!(data == null));
		FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		friendUid = data.idnm.uid;
		friendName = data.idnm.name;
		// Detail mode hides the header's add and delete buttons.
		m_friendItem.Init(FriendItem.FriendListType.Detail,data,0);
		if (proxy.FrEmployHero != null)
		{
			if (proxy.FrEmployHero.Count > 0)
			{
				// The loop does not stop at a match, so the last hero with this uid wins. With no
				// match, the icon and power stay as they were.
				for (int i = 0; i < proxy.FrEmployHero.Count; i++)
				{
					if (proxy.FrEmployHero[i].heroData.uid == data.idnm.uid)
					{
						ShowIcon(m_icon, proxy.FrEmployHero[i].heroData, IconType.HeroIcon, 1, (int)(proxy.FrEmployHero[i].heroData.herolv));
						m_power.text = "[b]"+proxy.FrEmployHero[i].heroData.power;
					}

				}
			}
		}
	}

	private void OnClickChat(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// The whisper target is set on the main scene's chat window, then the friend window is
		// closed through its own close handler. If the main scene component is missing, nothing
		// happens.
		GameObject mainRoot = Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject;
		if (mainRoot != null && mainRoot.GetComponent<MainSceneWndComponent>() != null)
		{
			//开启私聊
			mainRoot.GetComponent<MainSceneWndComponent>().ChatWndComponent.SetWhisperGoal((int)friendUid, friendName);
			GameObject friendRoot = Game.GetUIManager().GetWnd(FriendWnd.NAME).WndRootGameobject;
			if (friendRoot != null && friendRoot.GetComponent<FriendWndComponent>() != null)
			{
				friendRoot.GetComponent<FriendWndComponent>().OnClickCloseBtn(null);
			}
		}
	}

	private void OnClickMail(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		m_writeMail.gameObject.SetActive(true);
		m_writeMail.ShowWithID(friendUid);
		gameObject.SetActive(false);
	}

	private void OnClickDelete(GameObject obj) //删除好友
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// HandleTwoSure runs only when the player confirms.
		ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Friend00024"),HandleTwoSure,null,null);
	}

	private void OnClickClose(GameObject obj)//关闭
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		gameObject.SetActive(false);
	}

	private void OnClickLook(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// The player window opens on the top layer, and the chat info request for the uid is sent
		// after it.
		Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME,true,false,null,EUILayer.MaxLayer);
		ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
		chatProxy.SendReqChatInfo(friendUid);
		gameObject.SetActive(false);
	}

	void HandleTwoSure()
	{
		FriendProxy.SendReqFriendDelete(friendUid);
		gameObject.SetActive(false);
	}


	private void ShowIcon(GameObject iconPar, NGTEmployHero hero, IconType iconType, float scale, int count)
	{
		GameObject iconPrefab = null;
		Transform parTr = iconPar.transform;
		bool reUse = false;
		// A child already named IconPrefab(Clone) is refilled for the new hero, and every other
		// child is destroyed. If several such children exist, the last one refilled is used.
		for (int i = parTr.childCount - 1; i >= 0; --i)
		{
			GameObject child = parTr.GetChild(i).gameObject;
			if (child.name == "IconPrefab(Clone)")
			{
				iconPrefab = Game.GetResourceManager().GetIconByKey(child,(int)hero.heroid, iconType, 10, IconSize.Fine);
				reUse = true;
			}
			else
			{
				NGUITools.Destroy(child);
			}
		}

		if (!reUse)
		{
			iconPrefab = Game.GetResourceManager().GetIconByKey(null, (int)hero.heroid, iconType, 10, IconSize.Fine);
		}

		if (iconPrefab != null)
		{

			BoxCollider iconCollider = iconPrefab.GetComponent<BoxCollider>();
			// The collider is turned on here, unlike in the list rows, so the hero icon takes
			// clicks.
			if(iconCollider!=null)
				iconCollider.enabled = true;

			Transform tr = iconPrefab.transform;
			tr.parent = iconPar.transform;
			tr.localPosition = Vector3.zero;
			tr.localRotation = Quaternion.identity;
			tr.localScale = new Vector3(scale, scale, scale);
			// Renaming keeps the name that the reuse check above looks for.
			iconPrefab.name = "IconPrefab(Clone)";

			UIIconManager iconManager = iconPrefab.GetComponent<UIIconManager>();
			if (iconManager != null)
			{
				iconManager.SetNewHeroLv((int)hero.herolv);
				iconManager.ShowIconHeroFrameSprite((int)hero.evolveid);
				iconManager.SetHeroAwake((int)hero.awakeLv);
				iconManager.SetArmsIcon((int)hero.uid,(int)hero.armsLv);
				iconManager.SetStar((int)hero.star,false);
			}
		}
	}
}
