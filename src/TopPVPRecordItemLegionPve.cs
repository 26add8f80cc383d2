/*
 * Displays one guild-dungeon record row: the player portrait, name, level, the challenged spot and
 * a five-star rating. Init fills the row from a TLPVESPOTRecord and keeps its uid. Clicking the
 * portrait opens the player info window and asks ChatProxy for that uid's info. ShowItemLoad
 * blanks the labels and destroys the portrait's children so the row can be reused.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;
using SanGuo.Protocol;

public class TopPVPRecordItemLegionPve : MonoBehaviour {
	public GameObject m_icon;//玩家头像
	public UILabel m_name;//玩家名字
	public UILabel m_nodeName;//挑战节点
	public UILabel m_level;//玩家等级
	public UILabel m_damTimes;//天剩余奖励次数
	public System.Collections.Generic.List<UISprite> m_starList;//星级显示
	private int limit;//次数上限
	/// <summary>
	/// Set by Init and sent by onClickIcon when the portrait is clicked.
	/// </summary>
	private uint roleID;
	
	public void Init(TLPVESPOTRecord data)
	{
		roleID=data.uid;
		m_name.text="[b]"+data.name;
		m_level.text="[b]"+data.level;
		m_damTimes.text=Game.GetLanguageByKey("GuildDungeonRule0011");
		
		GuildDungeonSpot spot=DBStore.instance.getGuildDungeonSpot(data.spotid);
		if(spot!=null)
		{
			m_nodeName.text=Game.GetLanguageByKey(spot.SpotName);
		}

		ShowIcon(m_icon, data.picid, IconType.HeroIcon, 1, data.camptitleid, 0.55f);
		
		// The first loop fills stars 0 to stars-1 and the second empties stars 4 down to stars, so
		// m_starList needs five sprites. For example, with stars = 3, indices 0 to 2 are filled
		// and indices 4 and 3 are empty.
		for (int i = 0; i < data.stars; i++) 
		{   
			m_starList[i].spriteName = "SG_UI_ACustomsPass_Star";
		} 
		for (int i = 4; i >= data.stars;i--)
		{
			m_starList[i].spriteName = "SG_UI_ACustomsPass_StarB";
		}
	}
	
	/// <summary>
	/// 清空数据
	/// </summary>
	public void ShowItemLoad()
	{
		m_name.text=string.Empty;
		m_level.text=string.Empty;
		m_nodeName.text=string.Empty;
		m_damTimes.text=string.Empty;
		// Unity's Destroy takes effect at the end of the frame, so childCount stays stable while
		// this loop walks the children by index.
		for (int i = 0; i < m_icon.transform.childCount; i++)
		{
			Destroy(m_icon.transform.GetChild(i).gameObject);
		}
	}
	
	//显示头像
	private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, int camptitle, float scale)
	{
		GameObject icon = null;		
		Transform iconTransform = iconPar.transform;
		bool isExist = false;
		for (int j = iconTransform.childCount - 1; j >= 0; j--)
		{
			GameObject child = iconTransform.GetChild(j).gameObject; 
			// An existing icon child with this name is refilled in place. Every other child under
			// the portrait slot is destroyed.
			if (child.name == "IconPrefab(Clone)")
			{
				icon = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Thick);
				isExist = true;
			} 
			else
			{
				NGUITools.Destroy(child);
			}
		}
		
		if(!isExist)
		{
			icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Thick);
		}

		if (icon != null)
		{
			BoxCollider box = icon.GetComponent<BoxCollider>();
			if (box != null)
			{
				// The collider is enabled so the portrait can receive the click that opens the
				// player window.
				box.enabled = true;
			}
			UIEventListener.Get(icon).onClick = onClickIcon;
		    
			Transform iconNGUI = icon.transform;
			iconNGUI.parent = iconPar.transform;
			iconNGUI.localPosition = Vector3.zero;
			iconNGUI.localRotation = Quaternion.identity;
			iconNGUI.localScale = new Vector3(scale,scale,scale);
			// The icon is renamed so that the next ShowIcon call recognizes it and reuses it
			// instead of creating a new one.
			icon.name = "IconPrefab(Clone)";
			iconNGUI.GetComponent<UIIconManager>().SetPlayerIcon(heroId, camptitle);
		}
	}
	
	
	
	/// <summary>
	/// 点击查看玩家信息
	/// 
	/// </summary>
	/// <param name="obj">Object.</param>
    private void onClickIcon(GameObject obj)
	{
		Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
		ChatProxy chatProxy = (ChatProxy)Facade.Instance.RetrieveProxy(ChatProxy.NAME);
		chatProxy.SendReqChatInfo(roleID);
	}
}
