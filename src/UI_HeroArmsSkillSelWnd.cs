/*
 * Shows a hero's troop-skill picker. InitHeroArmsSkill finds the hero's arms data, and maxSkill
 * chooses which skills to list. ShowSkill lays each one out as a copy of the "Item" template,
 * marked current, selectable or locked. Pressing select sends the chosen skill id with the stored
 * heroid. Widgets are found only in InitObj, so InitHeroArmsSkill must run before anything else.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SanGuo.DB;

public class UI_HeroArmsSkillSelWnd : MonoBehaviour {
	//技能面板
	private UIScrollView skillScroll;
	//技能项
	private Transform skillItem;
	//关闭
	private UISprite close;
	
	private int heroid;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	private void InitObj()
	{
		skillScroll = PublicFunction.GetComponentByLocalPath<UIScrollView>(this.gameObject,"SkillPar/SkillScroll");
		
		skillItem = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"Item");
		
		close = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"BG/Close");
		
		UIEventListener.Get(close.gameObject).onClick = MSGClose;
	}
	
	private void MSGClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007,0);
		Game.GetUIManager().CloseWnd(HeroArmsSkillSelWnd.NAME);
	}
	
	public void InitHeroArmsSkill(int heroid)
	{
		InitObj();
		
		this.heroid = heroid;
		HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		
		if(heroProxy.GetRecruitHero((ulong)heroid)!=null)
		{
			// A recruited hero is checked first; otherwise the other hero lookup is used with dBl
			// true, marking that display path.
			ShowSkill(heroProxy.GetRecruitHero((ulong)heroid).GetHeroArms.GetArmsSkillID,heroProxy.GetRecruitHero((ulong)heroid).GetHeroArms.GetArmsPropDB,heroProxy.GetRecruitHero((ulong)heroid).GetHeroArms.GetArmsDB.Type);
		}
		else if(heroProxy.GetDRectuitHeroID(heroid)!=null)
		{
		ShowSkill(heroProxy.GetDRectuitHeroID(heroid).GetHeroArms.GetArmsSkillID,heroProxy.GetDRectuitHeroID(heroid).GetHeroArms.GetArmsPropDB,heroProxy.GetDRectuitHeroID(heroid).GetHeroArms.GetArmsDB.Type,true);
		}
	}
	
	private void ShowSkill(int skillId,ArmsProp prop,int type,bool dBl = false)
	{
		#region 初始化
		// Destroy runs at the end of the frame, so childCount stays fixed while this loop removes
		// the old rows.
		if(skillScroll.transform.childCount>0)
		{
			for (int i = 0; i < skillScroll.transform.childCount; i++) {
				GameObject.Destroy(skillScroll.transform.GetChild(i).gameObject);
			}
		}
		#endregion
		
		// 需要显示的技能列表
		List<int> needShowSkill = maxSkill(prop);
		
		// Rows are stacked downward from y=196. A row whose description prints 40 high takes 100,
		// so the next row sits at 96.
		float needHeight = 196;
		
		if(needShowSkill.Count>0)
		{
			for (int i = 0; i < needShowSkill.Count; i++) {
				
				ArmsSkill skill = DBStore.instance.getArmsSkill(needShowSkill[i]);
				
				if(skill!=null)
				{
					// Skills in the hero's current level list are unlocked, and the one matching
					// skillId is the current choice. Skills absent from that list are shown
					// locked.
					if(prop.ArmsSkill.Contains(needShowSkill[i]))
					{
						if(needShowSkill[i] == skillId)
						{
						needHeight-=ShowSkillItem(skill,true,true,needHeight,type,dBl);
						}
						else
						{
						needHeight-=ShowSkillItem(skill,true,false,needHeight,type,dBl);
						}
					}
					else
					{
					needHeight-=ShowSkillItem(skill,false,false,needHeight,type,dBl);
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// 获得能显示的最大等级的技能
	/// </summary>
	/// <returns>The skill.</returns>
	/// <param name="prop">Prop.</param>
	private List<int> maxSkill(ArmsProp prop)
	{
		List<int> moxSkill = new List<int>();
		
		// The number of entries for this PropID is taken as the top level, so the top-level
		// entry's skill list is the full set of candidates.
		int maxLevel = DBStore.instance.getArmsPropDicByPropID(prop.PropID).Count;
		
		ArmsProp maxProp = DBStore.instance.getArmsPropbyPropIDAndLevel(prop.PropID,maxLevel);
		
		if(maxProp!=null)
		{
			if(maxProp.ArmsSkill.Count>0)
			{
				for (int i = 0; i < maxProp.ArmsSkill.Count; i++) {
				ArmsSkill skill = DBStore.instance.getArmsSkill(maxProp.ArmsSkill[i]);
				
				bool ifHave=  false;
					// Only skills with UnlockLevel at or below the hero's level are merged by
					// ArmType, keeping the highest Level of each type. Skills above that level
					// leave ifHave false, so each is added as its own entry.
					if(skill.UnlockLevel<=prop.Level)
					{
				if( moxSkill.Count>0)
				{
					// 以前是否有这个类型的激发
					for (int k = 0; k < moxSkill.Count; k++) {
						ArmsSkill sameSkill = DBStore.instance.getArmsSkill(moxSkill[k]);
						if(sameSkill.ArmType == skill.ArmType)
						{
							ifHave = true;
							
							// 对比等级
							if(sameSkill.Level<skill.Level)
							{
								moxSkill[k] = skill.ArmSkillId;
							}
						} // 有相同类型的技能
					} // 目前取出的技能列表
				} // 取出的技能列表中有
					}
				if(!ifHave)
				{
					moxSkill.Add(skill.ArmSkillId);
				}
					
				} // 技能列表中的技能
			} // 配置中存在这个值
		}
		
		return moxSkill;
	}
	
	/// <summary>
	/// width is the row's y position. The return value is the printed description height plus 60,
	/// which ShowSkill subtracts to place the next row.
	/// </summary>
	private float ShowSkillItem(ArmsSkill skill,bool bl,bool curr,float width,int type,bool dBl = false)
	{
		float height = 0;
		
		GameObject item = GameObject.Instantiate(skillItem.gameObject);
		
		item.transform.parent = skillScroll.transform;
		
		item.transform.localPosition = new Vector3(0,width);
		
		item.transform.localScale = Vector3.one;
		
		item.gameObject.SetActive(true);
		
		item.name = skill.ArmSkillId.ToString();
		
		UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(item,"IconBG/Icon");
		UISprite iconLock = PublicFunction.GetComponentByLocalPath<UISprite>(item,"IconBG/LockSpr");
		
		UILabel skillName = PublicFunction.GetComponentByLocalPath<UILabel>(item,"Name");
		
		UILabel skillDesc = PublicFunction.GetComponentByLocalPath<UILabel>(item,"Desc");
		
		UISprite selBtn = PublicFunction.GetComponentByLocalPath<UISprite>(item,"SelBtn");
		
		UILabel currOn =PublicFunction.GetComponentByLocalPath<UILabel>(item,"Curr");
		
		
		if(!dBl)
		{
			// When dBl is false, the handler reads the heroid field at click time and sends the
			// selection request for this row's skill id.
			UIEventListener.Get(selBtn.gameObject).onClick = (obj)=>{
					
				// 放技能
				Game.GetAudioManager().PlayUIAudio(700013,0);
				HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				heroProxy.SendReqHeroArmsSkillSel((uint)heroid,(uint)skill.ArmSkillId);
			};
		}
		
		// icon;
		if(Game.GetResourceManager().GetIconAtlasByKey(skill.Icon)!=null)
		{
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(skill.Icon);
			
			icon.spriteName = skill.Icon;
			
			icon.MakePixelPerfect();
		}
		// name 
		skillName.text = Game.GetLanguageByKey(skill.Name);
		
		// desc;
		string descStr = string.Empty;
		
		descStr+=string.Format("[6e4628]{0} \n",Game.GetLanguageByKey(skill.SkillDes));
		
		skillDesc.text = descStr;
		// 解锁
		
		if(curr)
		{
			selBtn.gameObject.SetActive(false);
			currOn.gameObject.SetActive(true);
			currOn.text = Game.GetLanguageByKey("Arms0009");
			currOn.color = new Color32(200,93,47,255);	
		}
		else
		{
			if(dBl)
			{
				selBtn.gameObject.SetActive(false);
			}
			else
			{
			selBtn.gameObject.SetActive(true);
			}
			currOn.gameObject.SetActive(false);
		}
		if(bl)
		{
			iconLock.gameObject.SetActive(false);
			icon.color = Color.white;
		}
		else
		{
			// The locked branch runs after the current/selectable branch and overrides it. It
			// hides select, shows the lock and a black icon, and names the troop of this type at
			// the skill's UnlockLevel.
			iconLock.gameObject.SetActive(true);
			selBtn.gameObject.SetActive(false);
			currOn.gameObject.SetActive(true);
			
			Arms unlockArms=DBStore.instance.getArmsbyTypeAndLevel(type,skill.UnlockLevel);
						
			currOn.text = Game.GetLanguageByKey("Arms0010",Game.GetLanguageByKey(unlockArms.ArmName));
			
			icon.color = Color.black;
			
			currOn.color = new Color32(144,102,71,255);
		}
		
		height = skillDesc.printedSize.y;
		
		return height+60;
	}
}
