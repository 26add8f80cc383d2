/*
 * Fills one equipment slot in the hero screen. NewSetEquipItemInfo draws up to two gem sockets,
 * the equipment icon, a coloured name with its "+level", and a quality frame, all from a
 * HeroEquip. The older path, SetEquipItemInfo, shows an icon from EquipItemData, and LockSp later
 * hides that icon behind the lock sprite. Refresh spawns a copy of the "Eff" child.
 * ShowEquipGradeEff turns the grade effect on or off. Child widgets are found by local path names,
 * so the prefab must keep names such as "IconSpr", "Name", "Grade", "GradeSpr" and "Eff".
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UI_EquipItem : MonoBehaviour {
	//格子类型
	public UISprite equipSign;
	public UISprite bg;
	public UISprite loclSp;
	//品阶
	public UISprite gradeSpr;
	[HideInInspector]
	public int equipId;
	[HideInInspector]
	public HeroEquip equip;

	public GameObject gem;
	
	/// <summary>
	/// Icon object kept between calls so SetEquipItemInfo can hand it back to GetIconByKey and
	/// LockSp can hide it.
	/// </summary>
	GameObject equipIcon;
	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// 新的设置法宝信息
	/// </summary>
	/// <param name="equip"></param>
	public void NewSetEquipItemInfo(HeroEquip equip)
	{
		#region 宝石
		if(gem!=null)
		{
			// Only children "1" and "2" exist, so at most two gems are drawn; the
			// i<gemSprLit.Count check skips any gems past the second.
			List<UISprite> gemSprLit = new List<UISprite>();
			gemSprLit.Add(PublicFunction.GetComponentByLocalPath<UISprite>(gem,"1"));
			gemSprLit.Add(PublicFunction.GetComponentByLocalPath<UISprite>(gem,"2"));
			if(equip.GemList.Count>0)
			{
				
				for (int i = 0; i < equip.GemList.Count; i++) 
				{
					
					if(i<gemSprLit.Count)
					{
						
						UISprite addSpr = PublicFunction.GetComponentByLocalPath<UISprite>(gemSprLit[i].gameObject,"Add");
						
						GameObject iconSpr=null;
						
						// Looks for an icon named "IconBtn" left by an earlier call, so that icon
						// is passed back in rather than starting from null.
						for (int j = 0; j < gemSprLit[i].transform.childCount; j++) {
							if(gemSprLit[i].transform.GetChild(j).name.Equals("IconBtn"))
							{
								iconSpr = gemSprLit[i].transform.GetChild(j).gameObject;
							}
						}
						
						// A socket that is open but empty shows its cell-type sprite, with the
						// "Add" marker only when HaveGem is set; a filled socket hides its own
						// sprite and shows the gem icon instead.
						if(equip.GemList[i].OpenGem)
						{
							//开启
							gemSprLit[i].gameObject.SetActive(true);
							
							if(equip.GemList[i].GemID!=0)
							{
								// 设置 宝石 
								
								
								gemSprLit[i].enabled = false;
								
								if(addSpr!=null)
								{
									addSpr.gameObject.SetActive(false);
								}
								
								gemSprLit[i].color = Color.white;
								
								iconSpr= Game.GetResourceManager().GetIconByKey(iconSpr,equip.GemList[i].GemID,IconType.GemIcon,20,IconSize.Thick);
						
						iconSpr.transform.parent = gemSprLit[i].transform;
						iconSpr.transform.localPosition = Vector3.zero;
								// The gem icon is parented at 0.2 scale and renamed "IconBtn",
								// which is the name the search above matches on the next call.
								iconSpr.transform.localScale = Vector3.one*0.2f;
								iconSpr.name = "IconBtn";
								
								
								if(iconSpr!=null)
								{
									iconSpr.SetActive(true);
								}
								
								
							}
							else
							{
								//无宝石
								
								
								gemSprLit[i].enabled = true;
								
								if(addSpr!=null)
								{
									addSpr.gameObject.SetActive(equip.GemList[i].HaveGem);
								}
								
								gemSprLit[i].spriteName = equip.GemList[i].CellTypeDB.UIType;
								
								if(iconSpr!=null)
								{
									iconSpr.SetActive(false);
								}
								
							}
						}
						else
						{
							//未开启
							gemSprLit[i].gameObject.SetActive(false);
							if(addSpr!=null)
							{
								addSpr.gameObject.SetActive(false);
							}
							
							
							if(iconSpr!=null)
							{
								iconSpr.SetActive(false);
							}
						}
						#endregion
						
						
					}
				}
				
			}
			
		}
		
		this.equip = equip;
		
		// 法宝
		
		if(this.GetComponent<BoxCollider>()!=null)
		{
			this.GetComponent<BoxCollider>().enabled = true;
		}
		
		//显示装备icon
		
		UISprite iconBase = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"IconSpr");
		
		
		// The atlas and sprite change only when an atlas exists for the icon key; otherwise the
		// sprite keeps whatever it showed before.
		if(Game.GetResourceManager().GetIconAtlasByKey ( equip.EquipDB.Icon ) !=null)
		{
			iconBase.atlas = Game.GetResourceManager().GetIconAtlasByKey ( equip.EquipDB.Icon );
			iconBase.spriteName=equip.EquipDB.Icon;
		}
		
		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject,"Name");
		
		if(name!=null)
		{
			// With ShowLevel 3 the name becomes "[b]<name> +3" in the quality colour; with 0 no
			// suffix is added.
			if(equip.EquipDB.ShowLevel>0)
			{
				name.text = CommonDefine.NameColor( equip.EquipDB.Colour , "[b]"+Game.GetLanguageByKey ( equip.EquipDB.NameID ) +" +"+ equip.EquipDB.ShowLevel.ToString() );
			}
			else
			{
				name.text = CommonDefine.NameColor( equip.EquipDB.Colour , "[b]"+Game.GetLanguageByKey ( equip.EquipDB.NameID ));
			}
		}
		
		UILabel grade = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject,"Grade");
		
		if(grade!=null)
		{
			if(equip.EquipDB.ShowLevel>0)
			{
				grade.text = CommonDefine.NameColor( equip.EquipDB.Colour , string.Format("[b]+{0}",equip.EquipDB.ShowLevel) );

				grade.gameObject.SetActive(true);
			}
			else
			{
				grade.gameObject.SetActive(false);
			}
		}
		
		//品质底框
		
		UISprite gradeSpr = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"GradeSpr");
		
		if(gradeSpr!=null)
		{
			// Every quality uses the same frame sprite, tinted by HeroEquipColor, and the depth of
			// 14 fixes its draw order against the other widgets.
			gradeSpr.spriteName = "Sanguo_UI_BGeneral_PZ";
			gradeSpr.MakePixelPerfect();
			gradeSpr.depth = 14;
			gradeSpr.color =CommonDefine.HeroEquipColor( equip.EquipDB.Colour ).itemColor;
			gradeSpr.gameObject.SetActive(true);
		}
		
			equipId = equip.EquipDB.ID;
		
		
		if(equipSign!=null)
		{
			equipSign.gameObject.SetActive(equip.ShowPlateBl);
		}
		
		// Star 0 greys the icon to 150/150/150 and hides the quality frame, which overrides the
		// activation just above; any other star restores white and shows the frame.
		if(equip.EquipDB.Star == 0)
		{
			if(iconBase!=null)
			{
				iconBase.color = new Color32(150,150,150,255);	
			}
			
			if(gradeSpr!=null)
			{
				gradeSpr.gameObject.SetActive(false);
			}
		}
		else
		{
			if(iconBase!=null)
			{
				iconBase.color = Color.white;
			}
			
			if(gradeSpr!=null)
			{
				gradeSpr.gameObject.SetActive(true);
			}	
		}
		
	}
	
	public void Refresh()
	{
		UILabel eff = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject,"Eff");
		
		if(eff!=null)
		{
			// Each call clones the "Eff" child and activates the clone, so the child itself stays
			// unchanged and serves as the template for every call.
			GameObject del = GameObject.Instantiate(eff.gameObject);
			del.gameObject.SetActive(true);
			del.transform.parent  =this.transform;
			del.transform.localPosition = Vector3.zero;
			del.transform.localScale = Vector3.one;
			
			if(del.GetComponent<DestroyUIEff>()!=null)
						{
							del.GetComponent<DestroyUIEff>().DestroyEff();
						}
		}
	}
	
	/// <summary>
	/// Sets the equip item info.已装备装备显示
	/// </summary>
	/// <param name='itemData'>
	/// Item data.
	/// </param>
	public void SetEquipItemInfo(EquipItemData itemData)
	{
		
		this.GetComponent<BoxCollider>().enabled = true;
		
		loclSp.gameObject.SetActive(false);
		
		// equipIcon is passed back in so later calls get it again; its own collider is turned off
		// so only this slot's collider takes clicks.
		equipIcon = Game.GetResourceManager().GetIconByKey (equipIcon,itemData.tid,IconType.EquipIcon,10,IconSize.Thick);
		
		equipIcon.GetComponent<BoxCollider>().enabled = false;
		
				equipIcon.transform.localScale = Vector3.one;
		
				equipIcon.transform.localPosition = Vector3.zero;
		
				equipIcon.GetComponent<UIIconManager>().icon.gameObject.SetActive(true);
				
		equipSign.gameObject.SetActive(itemData.add);
		
		equipId = itemData.equipId;
		
	}

	private void SetSign(EquipItemSign type)
	{
		switch(type)
		{
		case EquipItemSign.none:
			break;
		case EquipItemSign.higherUp:
			break;
		case EquipItemSign.higherEquip:
			break;
		case EquipItemSign.lift:
			break;
		}
	}
	
	/// <summary>
	/// Uses equipIcon, so it needs SetEquipItemInfo to have run first.
	/// </summary>
	public void LockSp()
	{
		equipSign.gameObject.SetActive(false);
		equipIcon.gameObject.SetActive(false);
		
		loclSp.gameObject.SetActive(true);
		
		this.GetComponent<BoxCollider>().enabled = false;
				
	}
	/// <summary>
	/// 设置等级特效
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public void ShowEquipGradeEff(bool bl)
	{
		Transform eff = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"SG_Eft_UI_Tianming03");
		
		if(eff!=null)
		{
			if(bl)
			{
				// Switching the effect off and back on 0.05 s later sends it through a
				// deactivate/activate cycle, even when it was already showing.
				eff.gameObject.SetActive(false);
			
			Game.GetTimeManager().TimeDelay(0.05f,()=>{
				eff.gameObject.SetActive(true);
			});
			}
			else
			{
				eff.gameObject.SetActive(false);
			}
			
		}
	}
}
