/*
 * Drives the hero awakening dialog. InitAwake stores the hero ID and talent data and reads the
 * table row for the next awakening level. From that row it fills the description, talent-level
 * limit, material icons with held/needed counts, coin cost, skill type, icon, name and stars, then
 * wires the buttons. RefreshAwake reloads the talent data from the hero proxy and redraws the
 * parts that change. The awake button sends a request only when the talent data reports ready and
 * not maxed. Otherwise it checks materials, then coin, then talent level, and stops at the first
 * failure.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.View.UI;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using Assets.Scripts.View.UI.Hero;
using SanGuo.DB;

public class HeroAwakeWndComponent : MonoBehaviour
{
	UILabel nameLab = null;
	UILabel descLab = null;
	UILabel descNameLab = null;
	Transform levelLimit = null;
	UILabel limitLabel = null;
	UIGrid consumeItemPar = null;
	UILabel consumeNum = null;
	Transform awakeBtn = null;
	Transform closeBtn = null;
	UISprite star = null;
	UISprite icon = null;
	UILabel title = null;
	UISprite bg = null;
	Transform eff = null;
	/// <summary>
	/// Only InitAwake sets this; RefreshAwake and the click handlers read it, so InitAwake must run
	/// first.
	/// </summary>
	int heroID = 0;
	TalentData talentData = null;

	void Start()
	{
	}

	void Update()
	{
	}

	/// <summary>
	/// Both entry points call this before touching any widget, because every widget is resolved by
	/// a fixed child path.
	/// </summary>
	void InitObj()
	{
		descLab = gameObject.GetComponentByLocalPath<UILabel>("Desc/Desc");
		descNameLab = gameObject.GetComponentByLocalPath<UILabel>("Desc/Type");
		nameLab = gameObject.GetComponentByLocalPath<UILabel>("Desc/Name");
		levelLimit = gameObject.GetComponentByLocalPath<Transform>("Limit");
		limitLabel = gameObject.GetComponentByLocalPath<UILabel>("Limit/LimitLabel");
		consumeItemPar = gameObject.GetComponentByLocalPath<UIGrid>("ConsumeItemPar/Grid");
		consumeNum = gameObject.GetComponentByLocalPath<UILabel>("ConsumeNum/Consume");
		awakeBtn = gameObject.GetComponentByLocalPath<Transform>("ConsumeNum/AwakeBtn");
		closeBtn = gameObject.GetComponentByLocalPath<Transform>("BG/Close");
		title = gameObject.GetComponentByLocalPath<UILabel>("BG/Title");
		icon = gameObject.GetComponentByLocalPath<UISprite>("IconPar/Icon");
		star = gameObject.GetComponentByLocalPath<UISprite>("Desc/Star");
		eff = gameObject.GetComponentByLocalPath<Transform>("ConsumeNum/AwakeBtn/SG_Eft_UI_UpStar");
		bg = gameObject.GetComponentByLocalPath<UISprite>("BG/BG");
	}

	void MSGClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		Game.GetUIManager().CloseWnd(HeroAwakeWnd.NAME, false);
	}

	public void RefreshAwake()
	{
		HeroProxy Proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		RecruitHero hero = Proxy.GetRecruitHero((ulong)heroID);
		talentData = hero.HeroTalentData;
		
		InitObj();
		// Always reads the row for AwakeLevel + 1, the level the next awakening would reach; e.g.
		// at awake level 2 the dialog shows level 3 costs.
		Awake awakeDB = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(talentData.AwakeID, talentData.AwakeLevel + 1);
		InitDesc(awakeDB.SkillDes, awakeDB.Effect);
		InitLimit(awakeDB.TalentLv);
		InitConsumeItem(awakeDB.Material);
		InitConsumeNum(awakeDB.Coin);
		// Unlike InitAwake, this title appends the target level. Icon, name, stars and button
		// handlers keep what InitAwake set.
		title.text = "[b]" + Game.GetLanguageByKey("TalentShow002") + " " + (talentData.AwakeLevel + 1);
		ShowAwakeEff(talentData.IsAwakeUpgrade);
	}

	public void InitAwake(TalentData data, int heroID)
	{
		this.heroID = heroID;
		talentData = data;

		InitObj();
		Awake awakeDB = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(data.AwakeID, data.AwakeLevel + 1);
		InitDesc(awakeDB.SkillDes, awakeDB.Effect);
		InitLimit(awakeDB.TalentLv);
		InitConsumeItem(awakeDB.Material);
		InitConsumeNum(awakeDB.Coin);
		InitDescName(awakeDB.SkillType);
		InitAwakeIcon(awakeDB);
		InitAwakeName(awakeDB.SkillType, awakeDB);
		ShowAwakeStar(awakeDB.AwakeLv);
		title.text = "[b]"+Game.GetLanguageByKey("TalentShow002");
		ShowAwakeEff(talentData.IsAwakeUpgrade);
		// Assigning onClick replaces the earlier handler, so calling InitAwake again does not
		// stack handlers.
		UIEventListener.Get(awakeBtn.gameObject).onClick = MSGAwake;
		UIEventListener.Get(closeBtn.gameObject).onClick = MSGClose;
		UIEventListener.Get(bg.gameObject).onClick = MSGClose;
	}

	void ShowAwakeEff(bool bl)
	{
		eff.gameObject.SetActive(bl);
	}

	void ShowAwakeStar(int awakeLv)
	{
		// Only levels 0 to 5 have a sprite; any other value keeps the current sprite.
		switch (awakeLv)
		{
		case 0:
			star.spriteName = "SG_UI_ACustomsPass_Star";
			break;
		case 1:
			star.spriteName = "SG_UI_ACustomsPass_Star1";
			break;
		case 2:
			star.spriteName = "SG_UI_ACustomsPass_Star2";
			break;
		case 3:
			star.spriteName = "SG_UI_ACustomsPass_Star3";
			break;
		case 4:
			star.spriteName = "SG_UI_ACustomsPass_Star4";
			break;
		case 5:
			star.spriteName = "SG_UI_ACustomsPass_Star5";
			break;
		}
	}

	/// <summary>
	/// The caller passes the awake row's SkillType as the gift ID. The label joins the gift's
	/// translated skill name with the level's translated name.
	/// </summary>
	void InitAwakeName(int giftID, Awake awake)
	{
		HeroGift heroGiftDB = DBStore.instance.getHeroGift(giftID);
		if(heroGiftDB != null)
		{
			nameLab.text = "[b]" + Game.GetLanguageByKey(heroGiftDB.SkillName) + " " + Game.GetLanguageByKey(awake.SkillNameLv);
		}
	}

	void InitAwakeIcon(Awake awake)
	{
		if (Game.GetResourceManager().GetIconAtlasByKey(awake.AwakeIcon) != null)
		{
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(awake.AwakeIcon);
			icon.spriteName = awake.AwakeIcon;
			icon.MakePixelPerfect();
		}
	}

	void InitDescName(int giftID)
	{
		HeroGift heroGiftDB = DBStore.instance.getHeroGift(giftID);
		if (heroGiftDB != null)
		{
			// A gift of any other type leaves the label unchanged.
			if (heroGiftDB.GiftType == (uint)HeroDB.GiftType.SPECIAL)
			{
				descNameLab.text = Game.GetLanguageByKey("TalentShow034");
			}

			if (heroGiftDB.GiftType == (uint)HeroDB.GiftType.NOMAL)
			{
				descNameLab.text = Game.GetLanguageByKey("TalentShow035");
			}
		}
	}

	void InitDesc(string desc, List<string> eff)
	{
		// The effect strings become format arguments of the translated description.
		object[] pars = eff.ToArray();
		descLab.text = Game.GetLanguageByKey(desc, pars);
	}

	void InitLimit(int level)
	{
		// A required talent level of 0 hides the limit row entirely.
		if (level == 0)
		{
			levelLimit.gameObject.SetActive(false);
		}
		else
		{
			levelLimit.gameObject.SetActive(true);
			limitLabel.text = Game.GetLanguageByKey("TalentShow009",level);
		}
	}

	void InitConsumeItem(List<IDCount> item)
	{
		// Old icon cells are detached, and those not reused below are destroyed. Destroy is deferred
		// to the end of the frame, so detaching keeps them out of the grid's Reposition below.
		List<Transform> itemCellLis = consumeItemPar.GetChildList();
		if (itemCellLis.Count > 0)
		{
			for (int i = 0; i < itemCellLis.Count; i++)
			{
				itemCellLis[i].parent = null;
				if (i >= item.Count || i >= itemCellLis.Count - 1)
				{
					Destroy(itemCellLis[i].gameObject);
				}
			}
		}

		PlayerBagProxy playBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

		for (int i = 0; i < item.Count; i++)
		{
			if (i < itemCellLis.Count - 1)
			{
				Game.GetResourceManager().GetIconByKey(itemCellLis[i].gameObject, item[i].id, IconType.ItemIcon, 10, IconSize.Thick);
				itemCellLis[i].transform.parent = consumeItemPar.transform;
				itemCellLis[i].transform.localPosition = Vector3.zero;
				itemCellLis[i].transform.localScale = Vector3.one * 0.8f;
				itemCellLis[i].name = i.ToString();
				// The count shows as held/needed, with one color tag for a shortfall and the other
				// when enough is held; e.g. 3 held of 5 shows "3/5" in the shortfall color.
				if (playBagProxy.GetItemCountByID(item[i].id) < item[i].count)
				{
					itemCellLis[i].GetComponent<UIIconManager>().SetIconCount(string.Format("[b][dc3c00]{0}/{1}"
						, playBagProxy.GetItemCountByID(item[i].id), item[i].count));
				}
				else
				{
					itemCellLis[i].GetComponent<UIIconManager>().SetIconCount(string.Format("[b][17861f]{0}/{1}"
						, playBagProxy.GetItemCountByID(item[i].id), item[i].count));
				}
				UIEventListener.Get(itemCellLis[i].gameObject).onClick = MSGItem;
			}
			else
			{
				// Each new material cell is scaled to 0.8 and named by its index, so MSGItem can
				// map a click back to the material list.
				GameObject itemCell = Game.GetResourceManager().GetIconByKey(null, item[i].id, IconType.ItemIcon, 10, IconSize.Thick);
				itemCell.transform.parent = consumeItemPar.transform;
				itemCell.transform.localPosition = Vector3.zero;
				itemCell.transform.localScale = Vector3.one * 0.8f;
				itemCell.name = i.ToString();
				if (playBagProxy.GetItemCountByID(item[i].id) < item[i].count)
				{
					itemCell.GetComponent<UIIconManager>().SetIconCount(string.Format("[b][dc3c00]{0}/{1}"
						, playBagProxy.GetItemCountByID(item[i].id), item[i].count));
				}
				else
				{
					itemCell.GetComponent<UIIconManager>().SetIconCount(string.Format("[b][17861f]{0}/{1}"
						, playBagProxy.GetItemCountByID(item[i].id), item[i].count));
				}
				UIEventListener.Get(itemCell).onClick = MSGItem;
			}
		}
		// Lays out the newly added cells in the grid.
		consumeItemPar.Reposition();
	}

	void InitConsumeNum(List<IDCount> count)
	{
		if (count.Count > 0)
		{
			// The color is set once per coin entry, so only the last entry decides it, while the
			// text shows the first entry's count.
			for (int i = 0; i < count.Count; i++)
			{
				if (ErrorCodeWnd.PlayerInfoCoin(count[i].id, count[i].count, true))
				{
					consumeNum.color = new Color32(139, 97, 66, 255);
				}
				else
				{
					consumeNum.color = new Color32(223, 25, 6, 255);
				}
			}
			consumeNum.text = string.Format("[b]{0}", count[0].count);
		}
		else
		{
			// With no coin entries the cost shows 0.
			consumeNum.text = string.Format("[b]0");
		}
	}

	void MSGAwake(GameObject go)
	{
		// The request carries only the hero ID.
		if (talentData.IsAwakeUpgrade && !talentData.IsAwakeMax)
		{
			Game.GetAudioManager().PlayUIAudio(700039);
			HeroProxy.SendReqHeroAwake((uint)heroID);
		}
		else
		{
			Game.GetAudioManager().PlayUIAudio(700039);

			// The checks run in the order materials, coin, talent level. The first failing check
			// returns, and only the material and talent checks send a message from here.
			Awake awakeDB = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(talentData.AwakeID, talentData.AwakeLevel + 1);
			if (awakeDB != null)
			{
				if (awakeDB.Material.Count > 0)
				{
					for (var i=0; i<awakeDB.Material.Count; i++)
					{
						if (!ErrorCodeWnd.playerBagCheckJudge(awakeDB.Material[i].id,awakeDB.Material[i].count))
						{
							Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TalentShow026"));//"材料不足"
							return;
						}
					}
				}
				
				if (awakeDB.Coin.Count > 0)
				{
					for (var i=0; i<awakeDB.Coin.Count; i++)
					{
						if (!ErrorCodeWnd.PlayerInfoCoin(awakeDB.Coin[i].id,awakeDB.Coin[i].count, false))
						{
							return;
						}
					}
				}

				// E.g. a required talent level of 5 with the hero at talent level 4 blocks the
				// awakening.
				if (awakeDB.TalentLv > talentData.TalentLevel)
				{
					Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TalentShow025"));//"觉醒等级不满足"
					return;
				}
			}
		}
	}

	void MSGItem(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039);
		Awake awakeDB = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(talentData.AwakeID, talentData.AwakeLevel + 1);
		// The icon's name is the material index set in InitConsumeItem; e.g. "1" maps to the
		// second material.
		int i = int.Parse(go.name);
		ErrorCodeWnd.ItemAndHeroFragGet(awakeDB.Material[i].id, awakeDB.Material[i].count);
	}
}
