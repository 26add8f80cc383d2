/*
 * Drives a tower-challenge formation window. TowerEmbattleData loads the tower row and marks
 * heroes from the star-tower proxy whose database Job is nonzero as unavailable. It then restores
 * the six-slot formation from PlayerPrefs or from the main formation, and draws the slots and a
 * paged hero list. The array embattleTid is the single record of which hero uid sits in each slot,
 * with 0 meaning empty; the slot objects in efp, the counters sum and totalForce, and the list
 * item states are kept in step with it by MSGUpBattle, MSGUnBattle and SetHeroEnterCamp. Each
 * change flies a temporary icon between list and slot with iTween and tweens the power label from
 * its last settled value to the new total, and MSGCombat sends the six slot uids to the battle
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TowerEmbattleWndComponent : MonoBehaviour
{
	/// <summary>
	/// Template cloned by EmbattleHeroItem for every slot icon and every flying icon; the clones
	/// are read for UI_EmbattleHeroItem with its bg and name members.
	/// </summary>
	public UI_EmbattleHeroItem heroItem;
	public GameObject close;
    /// <summary>
    /// Parent for the temporary icons that fly between the list and the slots; each is destroyed
    /// when its move ends.
    /// </summary>
    public GameObject movePar;
	/// <summary>
	/// Paged hero list; each wrap row holds EachTypeNum heroes and is filled through
	/// InitHeroItemDataMain.
	/// </summary>
	public PUIWrapContent wrap;
	/// <summary>
	/// Duration passed to EffOne when a slot gains a hero or takes part in a drag.
	/// </summary>
	private float oneTime = 1f;
	private float twoTime = 2f;
	/// <summary>
	/// Number of heroes in the list, used to hide row positions that fall past the end.
	/// </summary>
	public int num;
	protected int EachTypeNum;
	protected int EachTypeSpacing;
	/// <summary>
	/// The formation slots: efp[i] shows embattleTid[i]. Slot pos values are one-based, so handlers
	/// that start from a pos index efp[pos - 1]. At least six entries are needed because loops over
	/// embattleTid index efp with the same i.
	/// </summary>
	public EmbattleFormationPos[] efp;
	/// <summary>
	/// Hero list in display order; the list index drawn by InitHeroItemData points into it.
	/// </summary>
	List<RecruitHero> heroSortList = new List<RecruitHero>();
    /// <summary>
    /// Slot limit for this tower; TowerEmbattleData replaces it with tower.AvailableHeroNum, so the
    /// default 6 only holds before that call.
    /// </summary>
    private int MaxSum = 6;
	/// <summary>
	/// Number of filled slots; raised in MSGUpBattle, lowered in MSGUnBattle, and compared with
	/// MaxSum in MSGUpBattle and ShowNoIcon.
	/// </summary>
	private int sum;
	/// <summary>
	/// Sum of MaxFight over the slotted heroes; the value the power label tweens toward.
	/// </summary>
	private float totalForce;
	private int skill;
	SanGuo.DB.Tower tower;
    /// <summary>
    /// Uid in each of the six slots, 0 for empty; index i matches efp[i]. MSGCombat sends this
    /// array to the battle.
    /// </summary>
    private ulong[] embattleTid = new ulong[6];
    /// <summary>
    /// Ids of heroes that may not be placed; filled in TowerEmbattleData and checked when sorting,
    /// restoring and drawing the list.
    /// </summary>
    List<int> overdueTid = new List<int>();
	private HeroProxy heroProxy;
    /// <summary>
    /// Power value the label last settled on. SetEmbattleHeroIcon and FightMoveOver change it, so
    /// each tween runs from this value to the new total.
    /// </summary>
    private int originalFight = 0;

    public GameObject combatBtn;
    public UILabel fight;
    public UILabel tipsLb;
    /// <summary>
    /// Part of the PlayerPrefs key for the saved formation, and passed on to the fight.
    /// </summary>
    private uint monsterNum;

	/// <summary>
	/// Buttons are wired once here; the screen's data arrives later through TowerEmbattleData.
	/// </summary>
	void Start ()
	{
		UIEventListener.Get (close).onClick = MSGClose;
		UIEventListener.Get (combatBtn).onClick = MSGCombat;
	}
	
	void Update () 
	{
	}
	
	/// <summary>
	/// 初始化布阵界面数据
	/// </summary>
	public void TowerEmbattleData(uint fightsSetId,uint monsterNum)
	{
        // Rebuilt on every call so ids from an earlier tower do not linger. It must be filled
        // before sorting and before SetEmbattleHero, because both filter by it.
        overdueTid = new List<int>();
	    this.monsterNum = monsterNum;
	    var proxy = (GetStarProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GetStarProxy.NAME);
        for (int i = 0; i < proxy.mGetStarBaseInfo.vecHeros.Count; i++)
        {
            // Only heroes whose database Job is nonzero are recorded. Later checks match the list
            // against each hero's Uid cast to int.
            if (SanGuo.DB.DBStore.instance.getHero((int)proxy.mGetStarBaseInfo.vecHeros[i].unHeroID).Job!=0)
            {
                overdueTid.Add((int)proxy.mGetStarBaseInfo.vecHeros[i].unHeroID);
            }
        }

	    tower = SanGuo.DB.DBStore.instance.getTower((int)fightsSetId);
		heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME);
		// A new list is built because dictionary values cannot be sorted in place.
		heroSortList =new List<RecruitHero>(heroProxy.HeroDataDic.Values);//克隆hero的数据
        // SortHeroOverdue moves unavailable heroes behind available ones, and
        // CommonDefine.SortHeroList orders the heroes within each group.
        heroSortList.Sort((left, right) =>
        {
            int overdue = SortHeroOverdue(left, right);
            return overdue != 0 ? overdue : CommonDefine.SortHeroList(left, right);
        });//排序
		MaxSum= tower.AvailableHeroNum;

        // Must run before the two draw calls. It fills embattleTid, which SetEmbattleHeroIcon
        // turns into slot icons and InitHeroItemData checks to mark heroes already placed.
        SetEmbattleHero();

        // MaxSum has to be set before this call, because the ShowNoIcon call at its end compares
        // sum with it.
        SetEmbattleHeroIcon(embattleTid);
        ShowHeroIcon(heroSortList);
	    tipsLb.text = Game.GetLanguageByKey(tower.TeamLimitDesLanguage);
	}

	/// <summary>
	/// Sets the wrap's row count to the hero count divided by EachTypeNum, rounded up, and turns
	/// list scrolling off when there are four rows or fewer.
	/// </summary>
	void ShowHeroIcon(List<RecruitHero> hero)
	{
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		num = hero.Count;
		// With 5 per row, 13 heroes give 13 % 5 = 3, so (13 + 2) / 5 = 3 rows; 10 heroes give
		// exactly 2 rows; 0 heroes give 0 rows.
		if (num % EachTypeNum == 0)
			wrap.maxNum = num / EachTypeNum;
		else
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		// This gives the same result as the formula above for 1 to EachTypeNum heroes.
		if (num <= EachTypeNum && num > 0)
			wrap.maxNum = 1;
			
		wrap.first = 0;
		wrap.updateItemCallback = InitHeroItemDataMain;

		wrap.Reset(false);
		if (wrap.maxNum <= 4)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=false;
		}
		else{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=true;
		}
	}

	/// <summary>
	/// 循环刷新
	/// </summary>
	/// <param name="item"></param>
	/// <param name="index"></param>
	void InitHeroItemDataMain(GameObject item, int index)
	{
		List<bool> bools = new List<bool>();
		GameObject cloneObject = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
		List<GameObject> cloneList = new List<GameObject>();
		// One flag per extra position; a flag turns true once a sibling with that name exists.
		for (int i = 0; i < (EachTypeNum - 1); i++)
		{
			bools.Add(false);
		}

		Transform parent = cloneObject.transform.parent;
		for (int i = 0; i < parent.childCount; i++)
		{
			GameObject go =parent.GetChild(i).gameObject;
			for (int j = 0; j < EachTypeNum; j++)
			{
				// Matching is by substring of the child's name, so existing clones are collected
				// instead of duplicated.
				if (go.name.Contains("Item" + j))
				{
					bools[j] = true;
					cloneList.Add(go);
				}
			}
		}
		for (int i = 0; i < bools.Count; i++)
		{
			if (!bools[i])
			{
				var clone = GameObject.Instantiate(cloneObject);
				clone.transform.parent = cloneObject.transform.parent;
				// Clone i sits i + 1 spacings right of the template: with spacing 120, Item0 is
				// 120 from the template and Item3 is 480.
				clone.transform.localPosition = new Vector3(cloneObject.transform.localPosition.x + (i + 1) * EachTypeSpacing,
					cloneObject.transform.localPosition.y, cloneObject.transform.localPosition.z);
				clone.transform.localScale = Vector3.one;//把克隆出来的Item调整一个正常的放缩值
				clone.name = "Item" + i;
				bools[i] = true;
				cloneList.Add(clone);
			}
		}
		// The row index becomes the list index of its first hero. With 5 per row, row 2 starts at
		// hero 10, and Item0 to Item3 show heroes 11 to 14.
		index = index * EachTypeNum;
		InitHeroItemData(cloneObject, index);
		for (int i = 0; i < cloneList.Count; i++)
		{
			// Positions past the last hero are hidden. With 13 heroes, row 2 shows heroes 10 to 12
			// and hides the clones meant for 13 and 14.
			if (index + i + 1 >= num)
			{
				cloneList[i].SetActive(false);
			}
			else
			{
				cloneList[i].SetActive(true);
				InitHeroItemData(cloneList[i], index + i + 1);
			}
		}
	}
	/// <summary>
	/// 单个填充
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="index">Index.</param>
	private void InitHeroItemData(GameObject item, int index)
	{
		item.GetComponent<UILabel>().text = index.ToString();
		bool iconFound = false;
		GameObject heroIcon = null;
		var itemTransform = item.transform;
		var heroinfo = new RecruitHero();
		heroinfo = heroSortList[index];
		// Reuses the item's existing BtnIcon child when there is one, so repeated fills by the
		// wrap do not stack new icons; otherwise GetIconByKey is given null.
		for (int i = 0; i < itemTransform.childCount; i++)
		{
			GameObject child = itemTransform.GetChild(i).gameObject;
			if (child.name.Contains("BtnIcon"))
			{
				heroIcon = Game.GetResourceManager().GetIconByKey(child, (int)heroinfo.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				iconFound = true;
			}
		}
		if (iconFound != true)
		{
			heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)heroinfo.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}

		GameObject restMark = PublicFunction.GetComponentByLocalPath<Transform>(item, "Rest").gameObject;
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)heroinfo.SkinID, CampProxy.mLastSelfRank);
		heroIcon.transform.parent =item.transform;
		heroIcon.transform.localPosition = Vector3.zero;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.name = "BtnIcon";
		// The icon's collider is disabled so that clicks go to the item, whose listener holds the
		// state handler.
		heroIcon.GetComponent<BoxCollider>().enabled = false;
		heroIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)heroinfo.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroinfo.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(heroinfo.HeroTalentData.AwakeLevel);
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroinfo.Uid, heroinfo.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetStar((int)heroinfo.Star, false);
		heroIcon.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", (Game.GetLanguageByKey(heroinfo.NAMEID))));
		heroIcon.GetComponent<UIIconManager>().ActiveIconName(true);
		restMark.SetActive(false);
		var embattleProxy = (EmbattleProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(EmbattleProxy.NAME);
	    // Placed heroes are checked first, so a hero that is both placed and listed in overdueTid
	    // shows as placed and can still be removed.
	    if (Array.IndexOf(embattleTid, heroinfo.Uid) != -1)
        {
            UIEventListener.Get(item).onClick = MSGUnBattle;
            heroIcon.GetComponent<UIIconManager>().EmbattleCover(true);
			heroIcon.GetComponent<UIIconManager>().ShowIfBattle(false);
            // pos records the zero-based slot index here; MSGUnBattle uses it directly as an index
            // into efp.
            for (int i = 0; i < embattleTid.Length; i++)
            {
                if (embattleTid[i] == heroinfo.Uid)
                {
                    item.GetComponent<UI_EmbattleHeroItem>().pos = i;
                }
            }
        }
        else if (overdueTid.Contains((int)heroinfo.Uid))
        {
            restMark.SetActive(true);
            // The handler is cleared because wrap items are refilled with other heroes and would
            // otherwise keep their previous handler.
            UIEventListener.Get(item).onClick = null;
            heroIcon.GetComponent<UIIconManager>().EmbattleCover(true);
			heroIcon.GetComponent<UIIconManager>().ShowIfBattle(false);
        }
        else
	    {
			UIEventListener.Get(item).onClick = MSGUpBattle;
			heroIcon.GetComponent<UIIconManager>().EmbattleCover(false);
			heroIcon.GetComponent<UIIconManager>().ShowIfBattle(false);
		}
		item.GetComponent<UI_EmbattleHeroItem>().uid = heroinfo.Uid;
		item.GetComponent<UI_EmbattleHeroItem>().tid = heroinfo.HeroDB.HeroID;
	    
	}
	/// <summary>
	/// 更新布阵阵型图标
	/// </summary>
	/// <param name="embattleTid">Embattle uids.</param>
    void SetEmbattleHeroIcon(ulong[] embattleTid)
    {
        sum = 0;
        totalForce = 0;
        for (int i = 0; i < embattleTid.Length; i++)
        {
            // Every slot gets a back reference to this window and the MSGUnBattle click, even an
            // empty one.
            efp[i].GetComponent<TowerEmbattleItemMove>().ebsWCom = this;
            UIEventListener.Get (efp [i].gameObject).onClick = MSGUnBattle;
			if (embattleTid [i] != 0) 
			{
				sum+=1;
				SetEmbattlePosData (i, heroProxy.GetRecruitHero (embattleTid[i]));
				totalForce += heroProxy.GetRecruitHero (embattleTid[i]).MaxFight;
			} 
		}
		// The label is set directly here with no tween, and originalFight takes the shown total.
		fight.text = string.Format ("[b]{0}[-]", totalForce);
		originalFight = (int)totalForce;
		ShowNoIcon();
	}

    /// <summary>
    /// 布阵上阵武将
    /// </summary>
    void SetEmbattleHero()
    {
        var playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        // The key is the three values joined with no separator: monsterNum 3, AvailableHeroNum 6
        // and userID 1001 give "361001".
        string prefsKey = string.Format("{0}{1}{2}", monsterNum, tower.AvailableHeroNum, playerProxy.playerBaseInfo.userID);
        var toweremba = PlayerPrefs.GetString(prefsKey);
        // A saved string takes priority. Without one, the main formation is copied only when this
        // tower allows all six slots; for any smaller limit the formation starts from embattleTid
        // as it already is.
        if (toweremba != string.Empty)
        {
            embattleTid = CEmbattlePos(toweremba);
        }
        else
        {
            if (tower.AvailableHeroNum == 6)
            {
                for (int i = 0; i < heroProxy.EmbattleHero.Count; i++)
                {
                    if (!overdueTid.Contains((int)heroProxy.EmbattleHero[i].Uid))
                    {
                        // MainEmbattlePos is one-based, so a hero at main position 4 lands in
                        // embattleTid[3]. Unavailable heroes leave their slot at 0.
                        embattleTid[heroProxy.EmbattleHero[i].MainEmbattlePos - 1] = heroProxy.EmbattleHero[i].Uid;
                    }
                    else
                    {
                        embattleTid[heroProxy.EmbattleHero[i].MainEmbattlePos - 1] = 0;
                    }
                }
            }
        }
    }
	//英雄排序
    int SortHeroOverdue(RecruitHero left, RecruitHero right)
    {
        if (overdueTid.Contains((int)left.Uid) && overdueTid.Contains((int)right.Uid))
        {
            return 0;
        }
        if (!overdueTid.Contains((int)left.Uid) && !overdueTid.Contains((int)right.Uid))
        {
            return 0;
        }
        if (overdueTid.Contains((int)left.Uid))
        {
            return 1;
        }
        return -1;
    }
	//格式化布阵信息
    ulong[] CEmbattlePos(string cemba)
    {
        ulong[] embattleTid = new ulong[6];
        bool is_true = false;
        if (cemba != string.Empty)
        {
            string[] savedUids = cemba.Split(',');
            for (int i = 0; i < savedUids.Length; i++)
            {
                if (!overdueTid.Contains(int.Parse(savedUids[i])) && heroProxy.HeroDataDic.ContainsKey(ulong.Parse(savedUids[i])))
                {
                    embattleTid[i] = ulong.Parse(savedUids[i]);
                }
            }
        }
        return embattleTid;
    }
    void SetEmbattlePosData(int i,RecruitHero info)
    {
        efp [i].mtid = (int)info.Uid;
        efp [i].muid = info.Uid;
        if (efp [i].item != null)
            GameObject.DestroyImmediate (efp [i].item);
        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        // The collider and drag script are removed from the copy so the slot icon does not take
        // list drags or clicks itself.
        GameObject.Destroy(item.GetComponent<BoxCollider>());
        GameObject.Destroy(item.GetComponent<UIDragScrollView>());
        GameObject heroIcon = null;
        var itemTransform = item.GetComponent<Transform>();
        bool iconFound = false;
        // Uses the same reuse-or-create pattern as InitHeroItemData, here keyed on a child whose
        // name contains Btn.
        for (int childIndex = 0; childIndex < itemTransform.childCount; childIndex++)
        {
            GameObject child = itemTransform.GetChild(childIndex).gameObject;
            if (child.name.Contains("Btn"))
            {
                heroIcon = Game.GetResourceManager().GetIconByKey(child, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                iconFound = true;

            }
        }
        if (iconFound != true)
        {
            heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        heroIcon.name = "Btn";
        heroIcon.transform.parent = item.transform;
        heroIcon.transform.localScale = Vector3.one;
        heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        heroIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        heroIcon.GetComponent<BoxCollider>().enabled = false;
        heroIcon.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        heroIcon.transform.localPosition = new Vector3(0, 4, 0);
        item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        efp [i].GetComponent<TowerEmbattleItemMove>().uid = info.Uid;
        efp[i].GetComponent<TowerEmbattleItemMove>().tid = (int)info.Uid;
        // The pos copied from the slot is one-based, matching the pos - 1 indexing in MSGUnBattle.
        efp[i].GetComponent<TowerEmbattleItemMove>().pos = efp[i].pos;
        item.transform.parent = efp[i].transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        efp[i].item = item;
	}
	/// <summary>
	/// 从预制件创建一个显示布阵信息 itme
	/// </summary>
	/// <returns>The hero item.</returns>
	GameObject EmbattleHeroItem(int tid)
	{
		GameObject itemCopy = null;
		itemCopy = GameObject.Instantiate(heroItem.gameObject);
		itemCopy.SetActive(true);
		return itemCopy;
	}

	void MSGUnBattle(GameObject go)
	{
        int force = 0;
	    // Tapping an empty slot (muid 0) skips this branch and only triggers the redraw below.
	    if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0)
        {
			Game.GetAudioManager().PlayUIAudio(700014);
			// The flying copy is built from the hero data before the slot icon is destroyed.
			SetMoveEmbattleOver (efp[go.GetComponent<EmbattleFormationPos>().pos-1].transform.position,heroProxy.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid));
			GameObject.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
			go.GetComponent<EmbattleFormationPos>().item = null;
			var id =go.GetComponent<EmbattleFormationPos>().muid;
			go.GetComponent<EmbattleFormationPos>().muid = 0;
			go.GetComponent<EmbattleFormationPos>().mtid = 0;
			efp[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<TowerEmbattleItemMove>().uid=0;
			efp[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<TowerEmbattleItemMove>().tid=0;
			sum -= 1;
			totalForce -= heroProxy.GetRecruitHero (id).MaxFight;
            force = (int)(totalForce - originalFight);
            // A running power tween is stopped so that only one tween writes the label. Because
            // originalFight only moves when a tween completes, force is measured from it. Start at
            // 1000, add 500 and interrupt the tween, then remove 300: totalForce is 1200 and force
            // is 200, so the label runs from 1000 to 1200.
            Component[] comp = gameObject.GetComponents(typeof(iTween));
            if (comp.Length != 0)
            {
                iTween.StopByName(gameObject,"MoveMaxFightValue");
            }
            // oncompleteparams passes the new total, which FightMoveOver stores as the start value
            // for the next tween.
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", force, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
			embattleTid [go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
			fight.text = string.Format ("[b]{0}[-]", totalForce);
		}

		if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
	        Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().uid);
			Game.GetAudioManager().PlayUIAudio(1001);
            Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().pos + ">>>>>>>>>>>>>" + go.GetComponent<UI_EmbattleHeroItem>().uid);
            SetMoveEmbattleOver(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].transform.position,heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
		    GameObject.DestroyImmediate(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item);
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item = null;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].muid = 0;
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].mtid = 0;
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].EffOne(oneTime);
		    sum -= 1;
		    totalForce -= heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
		    embattleTid[go.GetComponent<UI_EmbattleHeroItem>().pos] = 0;
			fight.text=string.Format("[b]{0}[-]",totalForce);
            force = (int)(totalForce - originalFight);
            Component[] asd = gameObject.GetComponents(typeof(iTween));
            if (asd.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", force, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
        }
		
        ShowNoIcon();
		// Redraws the list so the removed hero's item switches back to MSGUpBattle.
		wrap.RefreshList();
	}
    /// <summary>
    /// 单个英雄布阵
    /// </summary>
    /// <param name="go"></param>
    void MSGUpBattle(GameObject go)
    {
        int force = 0;
        // With AvailableHeroNum 3 and three heroes placed, a fourth tap plays the error sound and
        // shows the TowerTitle00021 text.
        if(sum >= MaxSum)
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            sum = MaxSum;
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(WndMsgID.WND_MSG_CLIENT_POP_TEXT, Game.GetLanguageByKey("TowerTitle00021"));
            return;
        }
	    Game.GetAudioManager().PlayUIAudio(700013);
		SanGuo.DB.Hero _heroDB = SanGuo.DB.DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
        HeroProxy _heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        // The check is given the HeroID stored in the item's tid.
        if (embattleHeroCountMeet(_heroDB.HeroID))
        {
            switch (_heroDB.Job)
            {
                // Jobs 1 and 2 take the first empty slot, scanning from index 0.
                case 1:
                case 2:
                    for (int i = 0; i < 6; i++)
                    {
                        if (embattleTid[i] == 0)
                        {
                            // SetEmbattlePosData must come before SetMoveEmbattlePos. The latter
                            // hides efp[i].item, which only exists after the former runs, and
                            // MoveOverItem shows it again when the flying copy lands.
                            SetEmbattlePosData(i, _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, i, _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum += 1;
                            totalForce += _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                            force = (int)(totalForce - originalFight);
                            Component[] comp = gameObject.GetComponents(typeof(iTween));
                            if (comp.Length != 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                            }
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", force, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                            embattleTid[i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                            efp[i].EffOne(oneTime);
                            go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                            fight.text = string.Format("[b]{0}[-]", totalForce);
                            break;
                        }
                    }
                    break;
                // Jobs 3 to 5 try indices 3 to 5 first and fall back to 0 to 2. With indices 3 and
                // 4 taken the hero goes to 5; with all three taken it goes to the first empty
                // index of 0 to 2.
                case 3:
                case 4:
                case 5:
                    bool done = false;
                    for (int i = 3; i < 6; i++)
                    {
                        if (embattleTid[i] == 0)
                        {
                            done = true;
                            SetEmbattlePosData(i, _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, i, _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum += 1;
                            totalForce += _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                            force = (int)(totalForce - originalFight);
                            Component[] comp = gameObject.GetComponents(typeof(iTween));
                            if (comp.Length != 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                            }
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", force, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                            embattleTid[i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                            go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                            efp[i].EffOne(oneTime);
                            fight.text = string.Format("[b]{0}[-]", totalForce);
                            break;
                        }
                    }
                    if (!done)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (embattleTid[i] == 0)
                            {
                                SetEmbattlePosData(i, _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                SetMoveEmbattlePos(go.transform.position, i, _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                sum += 1;
                                totalForce += _heroProxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                                force = (int)(totalForce - originalFight);
                                Component[] comp = gameObject.GetComponents(typeof(iTween));
                                if (comp.Length != 0)
                                {
                                    iTween.StopByName(gameObject, "MoveMaxFightValue");
                                }
                                iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", force, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                                efp[i].EffOne(oneTime);
                                go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                                embattleTid[i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                fight.text = string.Format("[b]{0}[-]", totalForce);
                                break;
                            }
                        }
                    }
                    break;
                // Heroes of any other job are placed in no slot.
                default:
                    break;
            }
            // The item switches to the removal handler straight away, so a second tap takes the
            // hero out.
            UIEventListener.Get(go).onClick = MSGUnBattle;
        }
        else
        {
            ShowEmbattleCountTips(_heroDB.HeroID);
            return;
        }
		ShowNoIcon();
		wrap.RefreshList();
	}
    /// <summary>
    /// 布阵数量限制提示
    /// </summary>
    public void ShowEmbattleCountTips(int uid)
    {
        SanGuo.DB.Hero _heroDB = SanGuo.DB.DBStore.instance.getHero(uid);
        var fr = SanGuo.DB.DBStore.instance.getFormRestrict(31);

        ((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(WndMsgID.WND_MSG_CLIENT_POP_TEXT, Game.GetLanguageByKey("FormRestrict100001",
        Game.GetLanguageByKey(fr.Langrage),
        heroCountMeet(_heroDB.HeroID).count,
        Game.GetLanguageByKey(CommonDefine.SetJobTips(_heroDB.Job))));
    }

    /// <summary>
    /// 查询英雄职业限制数据
    /// </summary>
    public SanGuo.DB.IDCount heroCountMeet(int uid)
    {
        SanGuo.DB.IDCount _idCount = new SanGuo.DB.IDCount();
        SanGuo.DB.Hero _heroDB = SanGuo.DB.DBStore.instance.getHero(uid);
        SanGuo.DB.FormRestrict fr = SanGuo.DB.DBStore.instance.getFormRestrict(31);
        for (int i = 0; i < fr.Restrict.Count; i++)
        {
            if (fr.Restrict[i].id == _heroDB.Job)
            {
                _idCount = fr.Restrict[i];
            }
        }
        return _idCount;
    }

    /// <summary>
    /// 布阵职业数量的检查
    /// </summary>
    /// <returns><c>true</c>, if hero count meet was embattleed, <c>false</c> otherwise.</returns>
    /// <param name="uid">Uid.</param>
    public bool embattleHeroCountMeet(int uid)
    {
        bool _tougle = true;
        SanGuo.DB.Hero _heroDB = SanGuo.DB.DBStore.instance.getHero(uid);
        SanGuo.DB.FormRestrict fr = SanGuo.DB.DBStore.instance.getFormRestrict(31);
        for (int i = 0; i < fr.Restrict.Count; i++)
        {
            if (fr.Restrict[i].id == _heroDB.Job)
            {
                if (fr.Restrict[i].count > calculateEmbattleHeroCount(_heroDB.Job, _heroDB.HeroID))
                {
                    _tougle = true;
                }
                else
                {
                    _tougle = false;
                }
            }
        }
        return _tougle;
    }

    /// <summary>
    /// 计算当前布阵中指定类型英雄的数量
    /// </summary>
    public int calculateEmbattleHeroCount(int type ,int tid)
    {
        int _embattleCount =0;
        switch (type)
        {

             //骑兵
            case (int)SanGuo.DB.HeroType.Cavalry:
                for (int i = 0; i < embattleTid.Length; i++)
                {
                    if (embattleTid[i] != 0 &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]) != null &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]).Job == (int)SanGuo.DB.HeroType.Cavalry&&(int)embattleTid[i]!=tid)
                    {
                        _embattleCount++;
                    }
                }
                break;

            //射手
            case (int)SanGuo.DB.HeroType.Shooter:
                for (int i = 0; i < embattleTid.Length; i++)
                {
                    if (embattleTid[i] != 0 &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]) != null &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]).Job == (int)SanGuo.DB.HeroType.Shooter&&(int)embattleTid[i] != tid)
                    {
                        _embattleCount++;
                    }
                }
                break;

              //步兵
            case (int)SanGuo.DB.HeroType.Infantry:
                for (int i = 0; i < embattleTid.Length; i++)
                {
                    if (embattleTid[i] != 0 &&
                               SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]) != null &&
                               SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]).Job == (int)SanGuo.DB.HeroType.Infantry&&(int)embattleTid[i] != tid)
                    {
                        _embattleCount++;
                    }
                }
                break;

                //弓兵
            case (int)SanGuo.DB.HeroType.Archer:
                for (int i = 0; i < embattleTid.Length; i++)
                {
                    if (embattleTid[i] != 0 &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]) != null &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]).Job == (int)SanGuo.DB.HeroType.Archer&&(int)embattleTid[i] != tid)
                    {
                        _embattleCount++;
                    }
                }
                break;

                //枪兵
            case (int)SanGuo.DB.HeroType.JavelEers:
                for (int i = 0; i < embattleTid.Length; i++)
                {
                    if (embattleTid[i] != 0 &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]) != null &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]).Job == (int)SanGuo.DB.HeroType.JavelEers&&(int)embattleTid[i] != tid)
                    {
                        _embattleCount++;
                    }
                }
                break;

                //盾兵
            case (int)SanGuo.DB.HeroType.Spearman:
                for (int i = 0; i < embattleTid.Length; i++)
                {
                    if (embattleTid[i] != 0 &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]) != null &&
                        SanGuo.DB.DBStore.instance.getHero((int)embattleTid[i]).Job == (int)SanGuo.DB.HeroType.Spearman&&(int)embattleTid[i] != tid)
                    {
                        _embattleCount++;
                    }
                }
                break;

                //other
            default:
                break;
        }
        return _embattleCount;
    }
    void ShowNoIcon()
    {
        if (sum < MaxSum)
        {
            for (int i = 0; i < efp.Length; i++)
            {
                if (efp[i].item == null)
                {
                    efp[i].noIcon.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < efp.Length; i++)
            {
                efp[i].noIcon.gameObject.SetActive(false);
            }
        }
    }
	/// <summary>
	/// 删除英雄布阵效果
	/// </summary>
	/// <param name="oright">起始位置</param>
	/// <param name="info">Info.</param>
	void SetMoveEmbattleOver(Vector3 oright,RecruitHero info)
	{
		GameObject item = EmbattleHeroItem((int)info.SkinID);
		item.gameObject.SetActive(true);
		GameObject heroIcon = null;
		bool is_true = false;
		heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		heroIcon.transform.parent = item.transform;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
		heroIcon.GetComponent<BoxCollider>().enabled = false;
		heroIcon.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
		item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		heroIcon.transform.localPosition = new Vector3(0, 4, 0);
		item.transform.parent = movePar.transform;
		item.transform.localScale = Vector3.one;
		item.transform.position = oright;
        var label = item.GetComponentsInChildren<Transform>();
        for (int i = 0; i < label.Length; i++)
        {
            if (label[i].GetComponent<UIWidget>() != null)
                TweenAlpha.Begin(label[i].gameObject, 0.3f, 0);
        }
        TweenScale.Begin(item, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
		Hashtable itearg=new Hashtable();
        // The target is the world point (0, oright.y, 0) converted into this window's local space;
        // islocal makes iTween treat it as a local position.
        itearg.Add("position", this.transform.InverseTransformPoint(new Vector3(0, oright.y, 0)));
		itearg.Add("time", 0.3f);
		itearg.Add("islocal", true);
		itearg.Add("oncomplete", "MoveOverItemOver");
		// Callbacks go to this window, where the handlers live, and the moving copy is passed to
		// them as the parameter.
		itearg.Add("oncompletetarget", gameObject);
		itearg.Add("oncompleteparams", item);
		iTween.MoveTo(item, itearg);
	}

	void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info)
	{
		GameObject item = EmbattleHeroItem((int)info.SkinID);
		item.gameObject.SetActive(true);
		GameObject heroIcon = null;
		var itemTransform = item.GetComponent<Transform>();
		bool is_true = false;
		heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		heroIcon.transform.parent = item.transform;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		heroIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
		heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
		heroIcon.GetComponent<BoxCollider>().enabled = false;
		heroIcon.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
		// pos on the copy is the zero-based slot index that MoveOverItem uses to find the slot.
		item.GetComponent<UI_EmbattleHeroItem>().pos = i;
		item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		heroIcon.transform.localPosition = new Vector3(0, 4, 0);
		item.transform.parent = movePar.transform;
		item.transform.localScale = Vector3.one;
		item.transform.position = oright;
	    // efp[i].item must already exist, so the caller has to create the slot icon first.
	    efp[i].item.gameObject.SetActive(false);
		Hashtable itearg=new Hashtable();
        itearg.Add("position", this.transform.InverseTransformPoint(efp[i].transform.position));
		itearg.Add("time", 0.3f);
		itearg.Add("islocal", true);
		itearg.Add("oncomplete", "MoveOverItem");
		itearg.Add("oncompletetarget", gameObject);
		itearg.Add("oncompleteparams", item);
		iTween.MoveTo(item, itearg);
		Debug.Log ("Oright>>>>"+oright+"Pos>>>>>>>>>>"+efp[i].transform.localPosition);
	}

    void MoveOverItemOver(GameObject go)
    {
        Debug.Log(">>>>>>>>>>>>>>"+go.name);
        Destroy(go);
    }

    void MoveOverItem(GameObject go)
    {
        if (efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
        {
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
        }
        Destroy(go);
    }
	/// <summary>
	/// 显示布阵上下交换英雄使用的特效以及动态增减
	/// </summary>
	/// <param name="fid">英雄上阵的UIDId</param>
	/// <param name="fpos">Fpos.被移动的pos</param>
	/// <param name="ftid">替换的oldTid</param>
	/// <param name="tid">上阵的TId</param>
	/// <param name="tpos">英雄上阵的pos</param>
	/// <param name="ttid">被替换的Tid</param>
	public void SetHeroEnterCamp(ulong fid,int fpos,int ftid,ulong tid,int tpos,int ttid)
	{
		HeroProxy proxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME);
	    if (tid != 0)
	    {
	        efp[fpos - 1].EffOne(oneTime);
	    }
		efp [tpos - 1].EffOne (oneTime);
	    RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
	    ShowNoIcon();
		wrap.RefreshList();
	}

	private void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        // Both old icons are destroyed first, since SetEmbattlePosData only replaces the icon of
        // the slot it builds.
        if (efp[fpos - 1].item != null)
        {
            GameObject.DestroyImmediate(efp[fpos - 1].item);
            efp[fpos - 1].item = null;
        }
        if (efp[tpos - 1].item != null)
        {
            GameObject.DestroyImmediate(efp[tpos - 1].item);
            efp[tpos - 1].item = null;
        }
		if (fid != 0)
        {
            SetEmbattlePosData(tpos - 1, heroProxy.GetRecruitHero(fid));
            embattleTid[tpos - 1] = fid;
        }
        if (tid != 0)
        {
            SetEmbattlePosData(fpos - 1, heroProxy.GetRecruitHero(tid));
            embattleTid[fpos - 1] = tid;
        }
        else
        {
            efp[fpos - 1].mtid = 0;
            efp[fpos - 1].muid = 0;
            efp[fpos - 1].GetComponent<TowerEmbattleItemMove>().tid = 0;
            efp[fpos - 1].GetComponent<TowerEmbattleItemMove>().uid = 0;
            embattleTid[fpos - 1] = 0;
        }
	    Game.GetAudioManager().PlayUIAudio(1001);
	}

    void FightMoveOver(object value)
    {
        originalFight = Convert.ToInt32(value);
    }

    void MoveMaxFightValue(float value)
    {
        int delta=(int)value;
        fight.text = string.Format("[b]{0}[-]", originalFight + delta);
    }
	public void MSGSelectItem(UInt64 uid)
	{
        for (int i = 0; i < embattleTid.Length; i++)
        {
            if (embattleTid[i] == uid)
            {
                efp[i].item.SetActive(false);
            }
        }
	}

	public void MSGCloseItem(UInt64 uid)
	{
        for (int i = 0; i < embattleTid.Length; i++)
        {
            if (embattleTid[i] == uid)
            {
				efp[i].item.SetActive(true);
            }
        }
	}
    void MSGClose(GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TowerEmbattleWnd.NAME);
    }
    /// <summary>
    /// 闯塔指定开始
    /// </summary>
    void MSGCombat(GameObject go)
    {
        var proxy = (GetStarProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GetStarProxy.NAME);
        List<uint> heros;
        // Each ulong uid is cast to uint for the battle call.
        heros = new List<uint>()
        {
            (uint)embattleTid[0],
            (uint)embattleTid[1], 
            (uint)embattleTid[2],
            (uint)embattleTid[3],
            (uint)embattleTid[4],
            (uint)embattleTid[5]
        };
        //加载显示战斗界面
        bool tougle = false;
        for (int i = 0; i < heros.Count; i++)
        {
            if(heros[i]!=0)
                tougle = true;
        }
        if (tougle)//添加武将不为空时进入战斗	
        {
            // The call also passes the current layer from the star-tower proxy, the tower's
            // FightsSetId and monsterNum.
            BattleScene bs = Game.GetScenesManager().GetBattleScene();
            //队伍不能为空
            bs.EnterStarFight(proxy.mGetStarBaseInfo.unCurLayer, (uint)tower.FightsSetId, (uint)skill, heros, monsterNum);
        }
        else
        {
            ((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(WndMsgID.WND_MSG_CLIENT_POP_TEXT, Game.GetLanguageByKey("Des0xDC15"));
        }
    }
}
