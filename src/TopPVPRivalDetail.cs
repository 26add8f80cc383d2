/*
 * Shows a top-arena rival card: portrait, name, rank, wins, level, motto, guild and team lineups
 * laid out by arena format type. InitDetail stores the zone and rank, reads the format's hero and
 * win counts, then clones the m_team template. Type 3 gets one clone; types 1 and 2 get one clone
 * per lineup. Each clone goes to teamHandle, which passes it to OneHero, ThreeHero or SixHero.
 * Each lineup is checked with TopArenaProxy.TopArenaTroopsHide using zone, rank and the 1-based
 * team number. Hidden lineups get masks and "? ? ?" stats. onClickClose destroys the clones kept
 * in cloneObjList.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;

public class TopPVPRivalDetail : MonoBehaviour {
 
	public GameObject m_close;
	public UISprite m_background;
	public GameObject m_icon;
	public UILabel m_name;
	public UILabel m_rank;
	public UILabel m_wins;
	public UILabel m_motto;
	public UILabel m_guild;
	public UILabel m_level;
	public GameObject m_team;
	/// <summary>
	/// Holds every m_team clone made by InitDetail; onClickClose destroys them.
	/// </summary>
	private List<GameObject> cloneObjList = new List<GameObject>();
	private List<RoleFormInfoWithPowerStar> embattleData = new List<RoleFormInfoWithPowerStar>();
	/// <summary>
	/// zoneID and rank are set by InitDetail and passed to TroopsHide to decide whether each lineup
	/// is masked.
	/// </summary>
	private int zoneID = 0;
	private int rank = 0;
	/// <summary>
	/// Comes from MatchHeroNum. ThreeHero pads lineups up to this many slots, and ShowIcon masks
	/// only slot indices below it.
	/// </summary>
	private int typeHeroCount;  //英雄需要显示的数量
	/// <summary>
	/// Comes from WinTimes. OneHero masks only lineups whose index is below it.
	/// </summary>
	private int typeWinCount;  //获胜士兵数量
	
	private void Start () {}
	
	//初始化数据
	public void InitDetail(TopArenaProxy.TopArenaTargetData data,int type,int zoneId) 
	{
		zoneID = zoneId;
		ShowIcon(m_icon, (int)data.showInfo.avatarId, IconType.HeroIcon, 1, 0.85f, null, data.showInfo.campTitle);
		m_name.text ="[b]"+data.showInfo.roleName;
		m_rank.text = "[b]" + data.targetInfo.dwRank;
		m_wins.text = "[b]" + data.targetInfo.dwVictoryNum;
		m_level.text = string.Format("[b]{0}",data.showInfo.level);
		rank = (int)data.targetInfo.dwRank;
		m_motto.text = "[b]"+data.targetInfo.strSelfNotify;
		// An empty league name shows the localized no-guild text instead.
		if (data.showInfo.leagueName == string.Empty)
		{
			m_guild.text = "[b]" +Game.GetLanguageByKey("IngameUI0024");
		}
		else
		{
			m_guild.text = "[b]" +data.showInfo.leagueName;
		}
		// Clearing the list only drops its references; old clones are destroyed only by
		// onClickClose. That must therefore run before InitDetail is called again.
		cloneObjList.Clear();
		embattleData.Clear();
		embattleData.AddRange(data.targetEmbattleList);
		
		//设置竞技场比武类型展示信息
		PeakArenaFormat typeData = DBStore.instance.getPeakArenaFormat(type);
		typeWinCount = typeData.WinTimes;
		typeHeroCount = typeData.MatchHeroNum;
		 
		// The "Item" and "Interval" children are moved to fit each format's layout.
		Transform iconPos = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Item");
		UISprite interval= PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Interval");
		switch (type)
		{
		// Type 3 builds a single team clone with dataID -1, and OneHero places one icon per lineup
		// inside it.
		case 3:
			{
				m_background.transform.localPosition = new Vector3(9f,60f);
 				m_background.SetDimensions(477,276);
			iconPos.localPosition =new Vector3(62,-37f);
			interval.transform.localPosition=new Vector3(0,40);
			
			GameObject onteam = NGUITools.AddChild(gameObject, m_team);
			onteam.SetActive(true);
			onteam.transform.localPosition = new Vector3(-100, -32, 0);
			cloneObjList.Add(onteam);
			teamHandle(-1, type, onteam);
			}
			break;
		case 1:
			{
				m_background.transform.localPosition=new Vector3(0,31);
				iconPos.localPosition=new Vector3(50,26);
				m_background.SetDimensions(485,460); 
				// Lineups stack downward 80 units apart from the template's y. For example, with
				// the template at y = 0, the clones sit at 0, -80 and -160.
				for(int i=0;i<embattleData.Count;i++)
				{
					GameObject dsTeam=NGUITools.AddChild(gameObject,m_team);
					dsTeam.SetActive(true);
					dsTeam.transform.localPosition=new Vector3(37,m_team.transform.localPosition.y-80*i,0);
					cloneObjList.Add(dsTeam);
					teamHandle(i,type,dsTeam);
				}
			}
			break;
		case 2:
			{
				m_background.transform.localPosition=new Vector3(18,13);
				m_background.SetDimensions(667,410);
				iconPos.localPosition =new Vector3(0,-6);
				for(int i=0;i<embattleData.Count;i++)
				{
					GameObject shTeam=NGUITools.AddChild(gameObject,m_team);
					shTeam.SetActive(true);
					shTeam.transform.localPosition=new Vector3(0,m_team.transform.localPosition.y-80*i,0);
					cloneObjList.Add(shTeam);
					teamHandle(i,type,shTeam);
				}
			}
			break;
		// Any other type leaves the layout as it is and builds no teams.
		default:
			break;
		}
	}
	
	
	/// <summary>
	/// 头像通用展示
	/// </summary>
    /// <param name="iconPar">按字段层次父物体.</param>
	/// <param name="heroId">Hero identifier.</param>
	/// <param name="iconType">Icon type.</param>
	/// <param name="count">Count.</param>
	private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, float scale,HeroShowInfo heroinfo,int camptitle = -1)
	{
		// Reuses a child named "IconPrefab(Clone)" and destroys the other children, then parents
		// the icon at scale. The collider is turned off, so these icons ignore clicks. A heroinfo
		// with a non-zero dwFashionId reloads the icon with that ID. heroinfo also supplies stars,
		// frame, awakening, arms and level. The default camptitle of -1 skips SetPlayerIcon, which
		// only the portrait call uses.
		GameObject icon = null;		
		Transform iconTransform = iconPar.transform;
		bool isExist = false;
		for (int j = iconTransform.childCount - 1; j >= 0; j--)
		{
			GameObject child = iconTransform.GetChild(j).gameObject; 
			if (child.name == "IconPrefab(Clone)")
			{
				icon = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Fine);
				isExist = true;
			} 
			else
			{
				NGUITools.Destroy(child);
			}
		}
		
		if(!isExist)
		{
			icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10,IconSize.Fine);
		}
		
		if (heroinfo != null && heroinfo.dwFashionId != 0)
		{
			icon=Game.GetResourceManager().GetIconByKey(icon, (int)heroinfo.dwFashionId, iconType, 10, IconSize.Fine);
		}

		if (icon != null)
		{
			BoxCollider box = icon.GetComponent<BoxCollider>();
			if (box != null)
			{
				box.enabled = false;
			}
			Transform iconNGUI = icon.transform;
			iconNGUI.parent = iconPar.transform;
			iconNGUI.localPosition = Vector3.zero;
			iconNGUI.localRotation = Quaternion.identity;
			iconNGUI.localScale = new Vector3(scale,scale,scale);
			icon.name = "IconPrefab(Clone)";
			if (heroinfo != null)
			{
				iconNGUI.GetComponent<UIIconManager>().SetStar(heroinfo.star, false);
			    iconNGUI.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroinfo.evolveid);
				iconNGUI.GetComponent<UIIconManager>().SetHeroAwake((int)heroinfo.awakeLv);
				iconNGUI.GetComponent<UIIconManager>().SetArmsIcon((int)heroinfo.tid,(int)heroinfo.armsLv);
				iconNGUI.GetComponent<UIIconManager>().SetNewHeroLv(heroinfo.level);
			}
			if (camptitle != -1)
			{
				iconNGUI.GetComponent<UIIconManager>().SetPlayerIcon(heroId, camptitle);
			}
		}
	}
	
	
    /// <summary>
    /// 关闭.
    /// </summary>
    /// <param name="obj">Object.</param>
    public void onClickClose(GameObject obj)
    {  
		// The clones are destroyed here but the list keeps its references until the next
		// InitDetail clears it.
		foreach(GameObject item in cloneObjList)//销毁克隆体
       	{
			Destroy(item);
		}
		gameObject.SetActive (false);
    }

	/// <summary>
	/// 每个队伍显示
	/// </summary>
	/// <param name="dataID">Data identifier.</param>
	/// <param name="type">Type.</param>
	/// <param name="itemClone">Item clone.</param>
	private void teamHandle(int dataID, int type, GameObject itemClone)
	{
		Transform property = PublicFunction.GetComponentByLocalPath<Transform>(itemClone, "Property");
		GameObject iconList = PublicFunction.FindChildByNameInTager(itemClone, "IconList");
		Transform iconObj = PublicFunction.GetComponentByLocalPath<Transform>(iconList, "Icon");
 
		// Type 3 is handled only with dataID -1, and types 1 and 2 by lineup index. Any other
		// pairing draws nothing.
		if (type == 3 && dataID == -1)//豪华版独立判断
		{
 			OneHero(property, iconList, iconObj);
		}
		else if (type == 1)
		{
 		 	ThreeHero(dataID, property, iconList, iconObj);
		}
		else if (type == 2)
		{
			SixHero(dataID, property, iconList, iconObj);
		}
	}
	
	/// <summary>
	/// 普通竞技场类型显示
	/// </summary>
	/// <param name="dataID">Data identifier.</param>
	/// <param name="property">Property.</param>
	/// <param name="iconList">Icon list.</param>
	/// <param name="iconObj">Icon object.</param>
	private void ThreeHero(int dataID, Transform property, GameObject iconList, Transform iconObj)
	{
 		// Lineups are numbered from 1 for the hide check and the rank sprite, hence dataID+1.
 		bool ishide=TopArenaProxy.TopArenaTroopsHide(zoneID,rank,dataID+1);
		HeroProperty(dataID, property,ishide);
		int itemcount=0;
		// Only non-zero form entries get an icon, at consecutive x positions of itemcount*85. For
		// example, form [0,5,0,7] places icons at x = 0 and x = 85.
		for (int i = 0; i < embattleData[dataID].form.Count; i++)
		{
			if (embattleData[dataID].form[i]!=0)
			{
 				GameObject icon;
				Transform hideObj;
				int sum=0;
				sum=85;
				ShowIcon(dataID,iconList,iconObj,ishide,itemcount,i,out icon, out hideObj,sum);
				itemcount++;
			}
		}
		// The remaining positions, from itemcount up to typeHeroCount-1, are cloned at i*85 with
		// the empty-slot background on their Hide child. For example, with 2 heroes and
		// typeHeroCount 3, one filler sits at x = 170.
		if(itemcount<typeHeroCount)
		{
			for (int i = itemcount; i < typeHeroCount;i++ )
			{
				GameObject icon;
				Transform iconHideObj;
				int sum=0;
				sum=85;
				InstanIcon(iconList, iconObj, out icon, out iconHideObj, i, sum);
				UISprite heroIcon=PublicFunction.GetComponentByLocalPath<UISprite>(iconHideObj.gameObject,"Icon");
				UISprite bg=PublicFunction.GetComponentByLocalPath<UISprite> (iconHideObj.gameObject, "BG");
				heroIcon.gameObject.SetActive(false);
				bg.spriteName="SG2_UI_Meiwujiang";
				iconHideObj.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// 豪华类型显示
	/// </summary>
	/// <param name="dataID">Data identifier.</param>
	/// <param name="property">Property.</param>
	/// <param name="iconList">Icon list.</param>
	/// <param name="iconObj">Icon object.</param>
	private void SixHero(int dataID, Transform property, GameObject iconList, Transform iconObj)
	{
		
		// Unlike ThreeHero, every form entry, zeros included, takes the position i*70, so empty
		// slots keep their gap.
		bool ishide=TopArenaProxy.TopArenaTroopsHide(zoneID,rank,dataID+1);
 		HeroProperty(dataID, property,ishide);
		for (int i = 0; i < embattleData[dataID].form.Count; i++)
		{
			GameObject icon;
			Transform hideObj;
			int sum = 0;
			sum=70;
			ShowIcon(dataID,iconList,iconObj,ishide,i,i,out icon, out hideObj,sum);
 		}
	}
	
	/// <summary>
	/// 共同容器
	/// </summary>
	/// <param name="dataID">Data identifier.</param>
	/// <param name="iconList">Icon list.</param>
	/// <param name="iconObj">Icon object.</param>
	/// <param name="ishide">If set to <c>true</c> ishide.</param>
	/// <param name="iconcount">Iconcount.</param>
	/// <param name="i">The index.</param>
	/// <param name="sum">Sum.</param>
	private void ShowIcon(int dataID, GameObject iconList, Transform iconObj,bool ishide, int iconcount, int i, out GameObject icon, out Transform hideObj, int sum)
	{
		// The slot is cloned at iconcount*sum, while i indexes the form. In ThreeHero these
		// differ, because zero entries are skipped.
		InstanIcon(iconList, iconObj, out icon, out hideObj, iconcount, sum);
		if(ishide==false)//判断队伍战报是否开放
		{
			if(embattleData[dataID].form.Count>0 && embattleData[dataID].form[i]!=0)
			{
				// The hero whose tid matches the form entry supplies the stars, level and other
				// details drawn on the icon.
				foreach (HeroShowInfo itemHero in embattleData[dataID].heros)
				{
					if (itemHero.tid == embattleData[dataID].form[i])
					{
						ShowIcon(icon, (int)embattleData[dataID].form[i], IconType.HeroIcon, 1, 0.6f,itemHero);
					}
				}
			}
		}
		else
		{
			// The mask is shown only for slot indices below typeHeroCount.
			if(iconcount < typeHeroCount)
			{
				UISprite heroIcon=PublicFunction.GetComponentByLocalPath<UISprite>(hideObj.gameObject,"Icon");
				UISprite bg=PublicFunction.GetComponentByLocalPath<UISprite> (hideObj.gameObject, "BG");
				heroIcon.gameObject.SetActive(true);
				bg.spriteName = "Sanguo_UI_BFuben_bzbk";
				hideObj.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// 队伍属性
	/// </summary>
	/// <param name="dataID">Data identifier.</param>
	/// <param name="property">Property.</param>
	/// <param name="ishide">If set to <c>true</c> ishide.</param>
	private void HeroProperty(int dataID, Transform property, bool ishide)
	{
		property.gameObject.SetActive(true);
		UILabel damage = PublicFunction.GetComponentByLocalPath<UILabel>(property.gameObject, "BattlePower");
		UILabel line = PublicFunction.GetComponentByLocalPath<UILabel>(property.gameObject, "BattleSpeed");
		// A hidden lineup shows "? ? ?" in place of its power and speed.
		if (!ishide)
		{
			damage.GetComponent<UILabel>().text ="[b]" + embattleData[dataID].dwFormPower;
			line.GetComponent<UILabel>().text ="[b]" + embattleData[dataID].dwFormSpeed;
		}
		else
		{
			damage.GetComponent<UILabel>().text = "[b] ? ? ?";
			line.GetComponent<UILabel>().text = "[b] ? ? ?";
		}
		UISprite totalRank = PublicFunction.GetComponentByLocalPath<UISprite>(property.gameObject, "RankSprite");
		// The rank sprite follows the team number, so dataID 0 uses "SG_UI_BTOPPVP_1".
		totalRank.spriteName = "SG_UI_BTOPPVP_" + (dataID + 1).ToString();
	}
	
	/// <summary>
	/// 一队显示
	/// </summary>
	/// <param name="property">Property.</param>
	/// <param name="iconList">Icon list.</param>
	/// <param name="iconObj">Icon object.</param>
	private void OneHero(Transform property, GameObject iconList, Transform iconObj)
	{
		// The stats panel is hidden in this layout. Each lineup gets one icon at x = i*85 with a
		// troops badge numbered i+1.
		property.gameObject.SetActive(false);
		for(int i =0;i<embattleData.Count;i++)
		{
			GameObject iconClone;
			Transform hideObj;
			InstanIcon(iconList, iconObj, out iconClone, out hideObj, i, 85);
			UISprite troops=PublicFunction.GetComponentByLocalPath<UISprite>(iconClone,"troops");
			troops.spriteName="SG_UI_BTOPPVP_"+(i+1).ToString();
			troops.gameObject.SetActive(true);
			if(!TopArenaProxy.TopArenaTroopsHide(zoneID,rank,i+1))
			{
				// A visible lineup draws its form[1] entry with the details of heros[0], and only
				// when form has more than two entries.
				if (embattleData[i].form.Count>2&&embattleData[i].form[1] != 0)
				{
					ShowIcon(iconClone.gameObject, (int)embattleData[i].form[1], IconType.HeroIcon, 1, 0.7f,embattleData[i].heros[0]);
				}
			}
			else if(i<typeWinCount)
			{
				hideObj.gameObject.SetActive(true);
				hideObj.transform.localScale = Vector3.one * 0.75f;
			}
		}
	}
	
	/// <summary>
	/// 克隆英雄
	/// </summary>
	/// <param name="iconList">Icon list.</param>
	/// <param name="iconObj">Icon object.</param>
	/// <param name="icon">Icon.</param>
	/// <param name="hideObj">Hide object.</param>
	/// <param name="i">The index.</param>
	/// <param name="sum">Sum.</param>
	private void InstanIcon(GameObject iconList, Transform iconObj, out GameObject icon, out Transform hideObj, int i, int sum)
	{
		// Clones the slot template under iconList at x = i*sum with unit scale. Its "Hide" child
		// starts inactive, so callers turn it on only for masked or empty slots.
		icon = Instantiate(iconObj.gameObject);
		hideObj = PublicFunction.GetComponentByLocalPath<Transform>(icon, "Hide");
		icon.transform.parent = iconList.transform;
		icon.transform.localPosition = Vector3.zero + new Vector3((float)(i * sum), 0, 0);
		icon.transform.localScale = Vector3.one;
		icon.SetActive(true);
		hideObj.gameObject.SetActive(false);
	}
}
