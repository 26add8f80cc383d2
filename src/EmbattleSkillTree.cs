/*
 * Shows four skill slots, fills each from the skill-gift table in DBStore, and unlocks a slot once
 * the player's level reaches that entry's opening level. SelectSkill is the entry point. It
 * activates the panel, picks the background's close handler from its type argument, configures
 * each slot through SetSkill1 to SetSkill4, then highlights the requested slot through
 * SelectedSkill. Clicking an unlocked slot parses the slot object's name as an integer and passes
 * it back into SelectedSkill. Clicking the background hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class EmbattleSkillTree : MonoBehaviour
{
	
	/// <summary>
	/// The four slot objects. Each needs a UISprite on itself and children at the local paths
	/// "Name" (with a UILabel) and "NameSpr" (with a UISprite), which both the SetSkill and
	/// SelectedSkill methods look up.
	/// </summary>
	public GameObject skill1;
	public GameObject skill2;
	public GameObject skill3;
	public GameObject skill4;

	/// <summary>
	/// Its click handler is reassigned on every SelectSkill call, replacing whichever close handler
	/// an earlier call attached.
	/// </summary>
	public GameObject bg;

	/// <summary>
	/// Last value passed to SelectedSkill, stored even when it is outside 1 to 4 and highlights
	/// nothing.
	/// </summary>
	private int skillID;

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	/// <summary>
	/// Type 0, 1 and 2 attach MSGClose, MSGTopArenaCloss and MSGTowerClose to bg. Any other type
	/// leaves bg's previous handler in place. Skill is the slot number, 1 to 4, to highlight
	/// afterwards.
	/// </summary>
	public void SelectSkill(int skill,int type = 0)
	{
		gameObject.SetActive(true);

		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

		if(type == 1)
		{
			UIEventListener.Get(bg).onClick = MSGTopArenaCloss;
		}
		else if(type == 0)
		{
			UIEventListener.Get(bg).onClick = MSGClose;
		}
		else if(type == 2)
		{
			UIEventListener.Get(bg).onClick = MSGTowerClose;
		}

		// Only table keys 1 to 4 map to slots, and other keys are skipped. A slot with no matching
		// key keeps whatever it showed before. Example: with GiftOpenLv 10, a player at level 10
		// unlocks the slot because the test is <=, while a player at level 9 sees it locked.
		foreach(KeyValuePair<int,SanGuo.DB.SkillGift> kvp in SanGuo.DB.DBStore.instance.SkillGiftDic())
		{
			switch(kvp.Key)
			{
			case 1:
				if(kvp.Value.GiftOpenLv <= playerProxy.level)
				{
					SetSkill1(true,kvp.Value);
				}
				else
				{
					SetSkill1(false,kvp.Value);
				}

				break;
			case 2:
				if(kvp.Value.GiftOpenLv <= playerProxy.level)
				{
					SetSkill2(true,kvp.Value);
				}
				else
				{
					SetSkill2(false,kvp.Value);
				}
				break;
			case 3:
				if(kvp.Value.GiftOpenLv <= playerProxy.level)
				{
					SetSkill3(true,kvp.Value);
				}
				else
				{
					SetSkill3(false,kvp.Value);
				}
				break;
			case 4:
				if(kvp.Value.GiftOpenLv <= playerProxy.level)
				{
					SetSkill4(true,kvp.Value);
				}
				else
				{
					SetSkill4(false,kvp.Value);
				}
				break;
			default:
				break;
			}
		}

		// Runs after every slot is configured and does not check the lock, so a locked slot passed
		// in here is still drawn highlighted.
		SelectedSkill(skill);
	}

	private void SelectedSkill(int skill)
	{
		skillID = skill;
		// For 1 to 4, exactly one slot gets the highlighted style and the other three are reset.
		// Any other value, such as 0 from a failed name parse in MSGSkill, leaves all four slots
		// as they were.
		switch(skill)
		{
		case 1:
			SelectedSkill1(true);
			SelectedSkill2(false);
			SelectedSkill3(false);
			SelectedSkill4(false);
			break;
		case 2:
			SelectedSkill1(false);
			SelectedSkill2(true);
			SelectedSkill3(false);
			SelectedSkill4(false);
			break;
		case 3:
			SelectedSkill1(false);
			SelectedSkill2(false);
			SelectedSkill3(true);
			SelectedSkill4(false);
			break;
		case 4:
			SelectedSkill1(false);
			SelectedSkill2(false);
			SelectedSkill3(false);
			SelectedSkill4(true);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// 选中技能1
	/// </summary>
	private void SelectedSkill1(bool bl)
	{
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill1,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill1,"NameSpr").gameObject;

		// Highlighted means a white label and the ButtonO sprite. Otherwise the label takes the
		// fixed Color32 tint and the sprite switches to ButtonC.
		if(bl)
		{
			go_name.GetComponent<UILabel>().color = Color.white;
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			go_name.GetComponent<UILabel>().color = new Color32(242,209,148,255);
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}

	/// <summary>
	/// 选中技能2
	/// </summary>
	private void SelectedSkill2(bool bl)
	{
		// Same styling as SelectedSkill1, applied to skill2.
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill2,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill2,"NameSpr").gameObject;
		
		if(bl)
		{
			go_name.GetComponent<UILabel>().color = Color.white;
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			go_name.GetComponent<UILabel>().color = new Color32(242,209,148,255);
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}

	/// <summary>
	/// 选中技能3
	/// </summary>
	private void SelectedSkill3(bool bl)
	{
		// Same styling as SelectedSkill1, applied to skill3.
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill3,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill3,"NameSpr").gameObject;
		
		if(bl)
		{
			go_name.GetComponent<UILabel>().color = Color.white;
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			go_name.GetComponent<UILabel>().color = new Color32(242,209,148,255);
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}

	/// <summary>
	/// 选中技能4
	/// </summary>
	private void SelectedSkill4(bool bl)
	{
		// Same styling as SelectedSkill1, applied to skill4.
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill4,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill4,"NameSpr").gameObject;
		
		if(bl)
		{
			go_name.GetComponent<UILabel>().color = Color.white;
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			go_name.GetComponent<UILabel>().color = new Color32(242,209,148,255);
			go_namespr.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}
	
	/// <summary>
	/// Icon and localized name text are set in both branches, but a locked slot hides its label. It
	/// draws the icon and name sprite at half alpha and clears its click handler, so MSGSkill can
	/// never select it by click. An unlocked slot restores full alpha and attaches MSGSkill.
	/// </summary>
	private void SetSkill1(bool bl,SanGuo.DB.SkillGift info)
	{
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill1,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill1,"NameSpr").gameObject;
		
		skill1.GetComponent<UISprite>().spriteName = info.Icon;
		
		if(bl)
		{
			go_name.gameObject.SetActive(true);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill1.GetComponent<UISprite>().alpha = 1;
			go_namespr.GetComponent<UISprite>().alpha = 1;
			
			UIEventListener.Get (skill1).onClick = MSGSkill;
		}
		else
		{
			go_name.gameObject.SetActive(false);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill1.GetComponent<UISprite>().alpha = 0.5f;
			go_namespr.GetComponent<UISprite>().alpha = 0.5f;

			UIEventListener.Get (skill1).onClick = null;
		}
	}
	
	/// <summary>
	/// Same lock and unlock handling as SetSkill1, applied to skill2.
	/// </summary>
	private void SetSkill2(bool bl,SanGuo.DB.SkillGift info)
	{
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill2,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill2,"NameSpr").gameObject;
		
		skill2.GetComponent<UISprite>().spriteName = info.Icon;
		
		if(bl)
		{
			go_name.gameObject.SetActive(true);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill2.GetComponent<UISprite>().alpha = 1;
			go_namespr.GetComponent<UISprite>().alpha = 1;
			
			UIEventListener.Get (skill2).onClick = MSGSkill;
		}
		else
		{
			go_name.gameObject.SetActive(false);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill2.GetComponent<UISprite>().alpha = 0.5f;
			go_namespr.GetComponent<UISprite>().alpha = 0.5f;
			
			UIEventListener.Get (skill2).onClick = null;
		}
	}
	
	/// <summary>
	/// Same lock and unlock handling as SetSkill1, applied to skill3.
	/// </summary>
	private void SetSkill3(bool bl,SanGuo.DB.SkillGift info)
	{
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill3,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill3,"NameSpr").gameObject;
		
		skill3.GetComponent<UISprite>().spriteName = info.Icon;
		
		if(bl)
		{
			go_name.gameObject.SetActive(true);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill3.GetComponent<UISprite>().alpha = 1;
			go_namespr.GetComponent<UISprite>().alpha = 1;
			
			UIEventListener.Get (skill3).onClick = MSGSkill;
		}
		else
		{
			go_name.gameObject.SetActive(false);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill3.GetComponent<UISprite>().alpha = 0.5f;
			go_namespr.GetComponent<UISprite>().alpha = 0.5f;
			
			UIEventListener.Get (skill3).onClick = null;
		}
	}
	
	/// <summary>
	/// Same lock and unlock handling as SetSkill1, applied to skill4.
	/// </summary>
	private void SetSkill4(bool bl,SanGuo.DB.SkillGift info)
	{
		GameObject go_name = PublicFunction.GetComponentByLocalPath<Transform>(skill4,"Name").gameObject;
		GameObject go_namespr = PublicFunction.GetComponentByLocalPath<Transform>(skill4,"NameSpr").gameObject;
		
		skill4.GetComponent<UISprite>().spriteName = info.Icon;
		
		if(bl)
		{
			go_name.gameObject.SetActive(true);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill4.GetComponent<UISprite>().alpha = 1;
			go_namespr.GetComponent<UISprite>().alpha = 1;
			
			UIEventListener.Get (skill4).onClick = MSGSkill;
		}
		else
		{
			go_name.gameObject.SetActive(false);
			go_name.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill4.GetComponent<UISprite>().alpha = 0.5f;
			go_namespr.GetComponent<UISprite>().alpha = 0.5f;
			
			UIEventListener.Get (skill4).onClick = null;
		}
	}
	
	/// <summary>
	/// The clicked slot's GameObject name supplies the slot number. For example, an object named
	/// "3" selects slot 3.
	/// </summary>
	private void MSGSkill(GameObject go)
	{
		int id = 0;
		// TryParse leaves id at 0 when the name is not an integer, and SelectedSkill's default
		// case then changes no highlight.
		int.TryParse(go.name,out id);


		SelectedSkill(id);
	}

	/// <summary>
	/// Attached when SelectSkill gets type 0. It hides the panel, and the next SelectSkill call
	/// reactivates it.
	/// </summary>
	private void MSGClose(GameObject go)
	{
		NEWEmbattleWndComponent component = transform.parent.GetComponent<NEWEmbattleWndComponent>();

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Attached for type 1. It looks two parents up rather than one, then hides the panel.
	/// </summary>
	private void MSGTopArenaCloss(GameObject go)
	{
		TopArenaEmbattleWndComponent component = transform.parent.parent.GetComponent<TopArenaEmbattleWndComponent>();

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Attached for type 2. It looks one parent up, then hides the panel.
	/// </summary>
	private void MSGTowerClose(GameObject go)
	{
		TowerEmbattleWndComponent component = transform.parent.GetComponent<TowerEmbattleWndComponent>();

		gameObject.SetActive(false);
	}
}
