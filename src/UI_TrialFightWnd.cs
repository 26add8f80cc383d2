/*
 * Runs the lineup window for a trial fight. The window fills six formation slots with the player's
 * own trial heroes and at most one hired friend hero, shows the opponent's six slots with health
 * and rage, and sends the chosen lineup to the server. GainHeroTrialsEmbattle is the entry point:
 * it sorts the player's heroes, rebuilds the slots and the hero list, sets the slot cap, then
 * draws the enemy side. Every click handler reads and updates the same shared state: the two
 * six-entry lists mineEmbattleHeros and friendEmbattleHeros, the slot objects in efp and the
 * counter sum. Any placement or removal must change all of them together. Moves are shown by a
 * temporary card that iTween flies between list and slot, and a completion callback destroys it.
 * Revives, saves and challenges go out as HeroTrialProxy and FriendProxy requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// Attached to the window root. base.transform.Find("MyHeroInfo/MovePart") is looked up under this
/// object for every flying card, so that child path must exist or the move animations throw.
/// </summary>
public class UI_TrialFightWnd : MonoBehaviour
{
	public UILabel myName;

	public UILabel myRank;

	public UILabel myFight;

	public UILabel enemyName;

	public UILabel enemyRank;

	public UILabel enemyFight;

	public GameObject challengeBtn;

	public UILabel reviveSum;

	public GameObject close;

	public GameObject addReviveBtn;

	/// <summary>
	/// The owning trial window. ShowBattleWnd calls its MoveEnemy and CloseBoxCollider after hiding
	/// this window.
	/// </summary>
	public UI_HeroTrailWndComponent heroTrailWnd;

	/// <summary>
	/// Scrolling list of hireable friend heroes, filled from friendHeroList through the InitFriend
	/// callback.
	/// </summary>
	public PUIWrapContent friendWrap;

	public UISprite friendBtn;

	public UISprite friendBG;

	/// <summary>
	/// Its enabled flag decides whether the place, remove and swap handlers also refresh friendWrap
	/// after a lineup change.
	/// </summary>
	public UIPanel friendPan;

	public UISprite friendShar;

	public UILabel friendCount;

	public GameObject friendObj;

	/// <summary>
	/// Scrolling list of the player's own heroes. Item index maps straight into heroSortList
	/// through InitHeroData.
	/// </summary>
	public PUIWrapContent wrapContent;

	/// <summary>
	/// Template cloned by EmbattleHeroItem for every slot card and every flying card. It must carry
	/// a TrialHeroItem with hp, die, name and clone references and a BoxCollider, because the
	/// clones use all of them.
	/// </summary>
	public TrialHeroItem heroItem;

	/// <summary>
	/// The player's trial heroes keyed by heroData.Uid, rebuilt on every ShowMyembattle. Add throws
	/// if two heroes share a Uid, and placement, removal and the fight total index it directly, so
	/// a uid missing from it makes those lookups throw.
	/// </summary>
	private Dictionary<ulong, HeroTrialProxy.TrialOneselfHero> heroSortDic = new Dictionary<ulong, HeroTrialProxy.TrialOneselfHero>();

	/// <summary>
	/// The same heroes in display order, highest MaxFight first. InitHeroData reads it by list
	/// index, so its length must match wrapContent.maxNum.
	/// </summary>
	private List<HeroTrialProxy.TrialOneselfHero> heroSortList = new List<HeroTrialProxy.TrialOneselfHero>();

	private float totalForce;

	/// <summary>
	/// The player's six formation slots, indexed 0 to 5 in step with the two lineup lists. Each
	/// slot's own pos field is one-based, which is why every lookup from EmbattleFormationPos.pos
	/// subtracts 1.
	/// </summary>
	public EmbattleFormationPos[] efp;

	/// <summary>
	/// Opponent's six slots, filled by SetEnemyEmbattlePosData at index npos - 1.
	/// </summary>
	public EmbattleFormationPos[] enemyEFP;

	private HeroTrialProxy trialProxy;

	/// <summary>
	/// Cap on occupied slots. It starts at 6 and is overwritten from the form table in
	/// GainHeroTrialsEmbattle.
	/// </summary>
	private int MaxSum = 6;

	/// <summary>
	/// Count of occupied slots, own and friend together. Every place and remove path changes it by
	/// one, and MSGUpBattle refuses new heroes once it reaches MaxSum.
	/// </summary>
	private int sum;

	/// <summary>
	/// Opponent's user id, copied from the proxy when the enemy side is drawn.
	/// </summary>
	private ulong enemyUid;

	/// <summary>
	/// Durations passed to the slot flash EffOne: oneTime after a normal place, remove or swap, and
	/// twoTime when a full lineup rejects a hero.
	/// </summary>
	private float oneTime = 1f;

	private float twoTime = 2f;

	/// <summary>
	/// Slot i (0 to 5) holds the heroData.Uid of the player's hero there, or 0 when the slot is
	/// empty or held by a friend. The placement methods keep at most one of this list and
	/// friendEmbattleHeros non-zero per index. Its array form is what gets sent as the saved camp.
	/// </summary>
	private List<ulong> mineEmbattleHeros = new List<ulong>
	{
		0uL,
		0uL,
		0uL,
		0uL,
		0uL,
		0uL
	};

	/// <summary>
	/// Slot i holds the hiring player's uid for the friend hero there, not the hero id, or 0.
	/// GainFriendHero turns that value back into the NGTEmployHero.
	/// </summary>
	private List<ulong> friendEmbattleHeros = new List<ulong>
	{
		0uL,
		0uL,
		0uL,
		0uL,
		0uL,
		0uL
	};

	/// <summary>
	/// Hireable friend heroes whose use flag is false, in FriendProxy order. friendWrap indexes
	/// this list and GainFriendHero searches it.
	/// </summary>
	private List<NGTEmployHero> friendHeroList = new List<NGTEmployHero>();

	/// <summary>
	/// Target slot index of the latest move animation, written by SetMoveEmbattlePos and
	/// SetMoveFriendEmbattlePos; itemInfo holds the own hero of that move.
	/// </summary>
	private int heroNum;

	private HeroTrialProxy.TrialOneselfHero itemInfo;

	/// <summary>
	/// Set when a challenge goes out, so repeated clicks do nothing. RefreshFriendHero clears it
	/// again.
	/// </summary>
	private bool bl;

	/// <summary>
	/// Binds the challenge, close and friend-list buttons. The friend button's handler is later
	/// swapped between MSGFeiend and MSGCloseFriend, which makes it a toggle.
	/// </summary>
	private void Start()
	{
		UIEventListener.Get(this.challengeBtn).onClick = new UIEventListener.VoidDelegate(this.MSGChallenge);
		UIEventListener.Get(this.close).onClick = new UIEventListener.VoidDelegate(this.MSGEnemyInfoWndClose);
		UIEventListener.Get(this.friendBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGFeiend);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Shows the window and rebuilds both sides. ShowMyembattle must run before CalculateFight,
	/// because the fight total reads heroSortDic and mineEmbattleHeros, which ShowMyembattle
	/// rebuilds.
	/// </summary>
	public void GainHeroTrialsEmbattle()
	{
		base.gameObject.SetActive(true);
		HeroTrialProxy heroTrialProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
		Dictionary<int, Form> forms = DBStore.instance.FormDic();
		this.heroSortList = new List<HeroTrialProxy.TrialOneselfHero>(heroTrialProxy.trialOneselfHeroList.Values);
		// Sorted descending by MaxFight. For a = 5000 and b = 3000 the comparison returns -2000,
		// so a comes first.
		this.heroSortList.Sort(new Comparison<HeroTrialProxy.TrialOneselfHero>(this.SortHeroList));
		this.ShowMyembattle(this.heroSortList);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// Every form row whose RoleLevel the player has reached overwrites MaxSum, so the last
		// qualifying row in enumeration order wins. With rows (RoleLevel 1, FormNum 2), (10, 4),
		// (20, 6) enumerated in that order and player level 15, MaxSum ends at 4. If no row
		// qualifies, the previous value stays.
		using (Dictionary<int, Form>.Enumerator enumerator = forms.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, Form> current = enumerator.Current;
				if (current.Value.RoleLevel <= playerProxy.level)
				{
					this.MaxSum = current.Value.FormNum;
				}
			}
		}
		this.myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		this.CalculateFight();
		// This call also assigns trialProxy, which UpEmbattle, ShowFriend and
		// MSGReqTrialsReliveHero read, so those handlers depend on it having run first.
		this.GainEnemyTrialsEmbattle();
	}

	/// <summary>
	/// Resizes friendWrap to the list's count and binds InitFriend as its per-item callback.
	/// </summary>
	private void ShowFriendHero(List<NGTEmployHero> friend)
	{
		PublicFunction.SetPUIWrapContent(this.friendWrap, false, friend.Count, 9, null, new PUIWrapContent.Callback(this.InitFriend), 0f);
	}

	/// <summary>
	/// Rebuilds friendHeroList from scratch with only the friend heroes not marked in use, then
	/// redraws the friend list.
	/// </summary>
	public void SetFriendHero()
	{
		FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		this.friendHeroList.Clear();
		if (friendProxy.FrEmployHero.Count > 0)
		{
			for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
			{
				if (!friendProxy.FrEmployHero[i].use)
				{
					this.friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		this.ShowFriendHero(this.friendHeroList);
	}

	/// <summary>
	/// Re-reads the hireable friend heroes, rebuilding friendHeroList, and reconciles the
	/// lineup with that list. It also clears bl, so the challenge button works again.
	/// </summary>
	public void RefreshFriendHero()
	{
		this.bl = false;
		FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		this.friendHeroList.Clear();
		if (friendProxy.FrEmployHero.Count > 0)
		{
			for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
			{
				if (!friendProxy.FrEmployHero[i].use)
				{
					this.friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		// A slotted friend whose hiring player no longer appears in friendHeroList is taken out of
		// its slot and out of sum. One that still appears is redrawn, unless the player's own
		// lineup already holds the same hero id.
		for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
		{
			if (this.friendEmbattleHeros[i] != 0uL)
			{
				if (this.GainFriendHero((uint)this.friendEmbattleHeros[i]) == null)
				{
					this.friendEmbattleHeros[i] = 0uL;
					this.efp[i].mtid = 0;
					this.efp[i].muid = 0uL;
					this.efp[i].heroType = EmbattleProxy.HeroType.Friend;
					this.efp[i].playerID = 0u;
					this.sum--;
					if (this.efp[i].item != null)
					{
						UnityEngine.Object.DestroyImmediate(this.efp[i].item);
					}
				}
				else if (!this.FriendRepeatHero((uint)this.friendEmbattleHeros[i]))
				{
					this.SetFriendEmbattlePosData(i, this.GainFriendHero((uint)this.friendEmbattleHeros[i]));
				}
			}
		}
		this.ShowFriendHero(this.friendHeroList);
	}

	/// <summary>
	/// Per-item callback of friendWrap. It reuses the child whose name contains Btn, or gets a new
	/// hero icon, and labels it with the friend's name when FriendProxy knows that player. The
	/// TrialHeroItem gets uid and tid from the hero id and playerID from the hiring player, and the
	/// placement code reads those values later.
	/// </summary>
	private void InitFriend(GameObject item, int index)
	{
		FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		NGTEmployHero nGTEmployHero = this.friendHeroList[index];
		GameObject icon = null;
		for (int i = 0; i < item.transform.childCount; i++)
		{
			if (item.transform.GetChild(i).name.Contains("Btn"))
			{
				icon = item.transform.GetChild(i).gameObject;
			}
		}
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)nGTEmployHero.heroid, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = item.transform;
		icon.name = "Btn";
		icon.transform.localPosition = new Vector3(0f, 17f, 0f);
		icon.transform.localScale = Vector3.one;
		UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item, "GameObject/Name");
		if (friendProxy.FriendDic.ContainsKey(nGTEmployHero.uid))
		{
			nameLabel.text = string.Format("[b]{0}", friendProxy.FriendDic[nGTEmployHero.uid].idnm.name);
		}
		// The friend hero is already slotted, so a click removes it. pos is set to the slot where
		// friendEmbattleHeros holds this player's uid, which tells UnFriendEmbattleItem which slot
		// to clear.
		if (this.friendEmbattleHeros.Contains(nGTEmployHero.uid))
		{
			UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
			icon.GetComponent<UIIconManager>().EmbattleCover(true);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			for (int j = 0; j < this.mineEmbattleHeros.Count; j++)
			{
				if (this.friendEmbattleHeros[j] == nGTEmployHero.uid)
				{
					item.GetComponent<TrialHeroItem>().pos = j;
				}
			}
		}
		else
		{
			UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUpBattle);
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
		}
		icon.GetComponent<UIIconManager>().SetStar(nGTEmployHero.star, false);
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)nGTEmployHero.herolv);
		icon.GetComponent<BoxCollider>().enabled = false;
		item.GetComponent<TrialHeroItem>().uid = nGTEmployHero.heroid;
		item.GetComponent<TrialHeroItem>().tid = (int)nGTEmployHero.heroid;
		item.GetComponent<TrialHeroItem>().playerID = nGTEmployHero.uid;
		item.GetComponent<TrialHeroItem>().heroType = EmbattleProxy.HeroType.Friend;
		item.transform.localScale = Vector3.one * 0.6f;
	}

	/// <summary>
	/// Shows the lineup's total power: MaxFight of each slotted own hero found in heroSortDic plus
	/// power of each slotted friend still in friendHeroList. Entries that are not found add
	/// nothing. For example, own heroes of 5200 and 4800 plus a friend of 3000 show 13000.
	/// </summary>
	private void CalculateFight()
	{
		int totalFight = 0;
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL)
			{
				if (this.heroSortDic.ContainsKey(this.mineEmbattleHeros[i]))
				{
					totalFight += this.heroSortDic[this.mineEmbattleHeros[i]].heroData.MaxFight;
				}
			}
		}
		for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
		{
			if (this.friendEmbattleHeros[i] != 0uL)
			{
				if (this.GainFriendHero((uint)this.friendEmbattleHeros[i]) != null)
				{
					totalFight += this.GainFriendHero((uint)this.friendEmbattleHeros[i]).power;
				}
			}
		}
		this.myFight.text = string.Format("[b]{0}[-]", totalFight);
	}

	/// <summary>
	/// Clears all six slots, then rebuilds heroSortDic and sum from info, placing every hero
	/// flagged isBattle at slot npos - 1. Unlike ShowMyembattle it places dead heroes too, and it
	/// does not first reset mineEmbattleHeros or rebind the hero list.
	/// </summary>
	private void WhetherBattle(List<HeroTrialProxy.TrialOneselfHero> info)
	{
		this.sum = 0;
		this.heroSortDic.Clear();
		this.totalForce = 0f;
		for (int i = 0; i < this.efp.Length; i++)
		{
			// Each slot's TrialEmbattleItemMove gets its tfw pointed at this window before the
			// slot is reused.
			this.efp[i].GetComponent<TrialEmbattleItemMove>().tfw = this;
			if (this.efp[i].item != null)
			{
				UnityEngine.Object.DestroyImmediate(this.efp[i].item);
			}
			this.efp[i].mtid = 0;
			this.efp[i].muid = 0uL;
			UIEventListener.Get(this.efp[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
		}
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].isBattle)
			{
				this.sum++;
				this.SetEmbattlePosData(info[i].tTrialsAttr.npos - 1, info[i]);
			}
			this.heroSortDic.Add(info[i].heroData.Uid, info[i]);
		}
	}

	/// <summary>
	/// Resets the lineup and redraws the player's side from info. The six slots are emptied, heroes
	/// flagged isBattle and not isDie go back into slot npos - 1, and the hero list is rebound to
	/// the new data.
	/// </summary>
	private void ShowMyembattle(List<HeroTrialProxy.TrialOneselfHero> info)
	{
		// Both lineup lists are reset here.
		this.friendEmbattleHeros = new List<ulong>
		{
			0uL,
			0uL,
			0uL,
			0uL,
			0uL,
			0uL
		};
		this.mineEmbattleHeros = new List<ulong>
		{
			0uL,
			0uL,
			0uL,
			0uL,
			0uL,
			0uL
		};
		this.heroSortDic.Clear();
		this.sum = 0;
		this.totalForce = 0f;
		for (int i = 0; i < this.efp.Length; i++)
		{
			this.efp[i].GetComponent<TrialEmbattleItemMove>().tfw = this;
			if (this.efp[i].item != null)
			{
				UnityEngine.Object.DestroyImmediate(this.efp[i].item);
			}
			this.efp[i].mtid = 0;
			this.efp[i].muid = 0uL;
			UIEventListener.Get(this.efp[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
		}
		for (int i = 0; i < info.Count; i++)
		{
			// A dead hero keeps its isBattle flag but gets no slot and does not count toward sum.
			// npos is one-based, so npos 1 fills slot 0.
			if (info[i].isBattle && !info[i].isDie)
			{
				this.sum++;
				this.SetEmbattlePosData(info[i].tTrialsAttr.npos - 1, info[i]);
			}
			this.heroSortDic.Add(info[i].heroData.Uid, info[i]);
		}
		this.wrapContent.maxNum = info.Count;
		this.wrapContent.first = 0f;
		this.wrapContent.updateItemCallback = new PUIWrapContent.Callback(this.InitHeroData);
		this.wrapContent.Reset(false);
		// Six or fewer items fit without scrolling, so the scroll view is turned off. For example,
		// 6 heroes disable it and 7 enable it.
		if (this.wrapContent.maxNum <= 6)
		{
			this.wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			this.wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}

	/// <summary>
	/// Per-item callback of wrapContent for heroSortList[index]. It reuses the BtnIcon child when
	/// there is one, otherwise it requests a new icon, then fills in level, frame, awakening, arms
	/// and star. Dead heroes are grayed with empty health and rage, and clicking one opens the
	/// revive prompt. Living heroes show their health ratio, and a click puts them in or takes them
	/// out of the lineup.
	/// </summary>
	private void InitHeroData(GameObject item, int index)
	{
		item.name = index.ToString();
		Transform itemTransform = item.GetComponent<Transform>();
		GameObject icon = null;
		bool iconReused = false;
		HeroTrialProxy.TrialOneselfHero trialOneselfHero = this.heroSortList[index];
		for (int i = 0; i < itemTransform.childCount; i++)
		{
			GameObject child = itemTransform.GetChild(i).gameObject;
			if (child.name == "BtnIcon")
			{
				icon = Game.GetResourceManager().GetIconByKey(child, (int)trialOneselfHero.heroData.SkinID, IconType.HeroIcon, 10, IconSize.Fine);
				iconReused = true;
			}
		}
		if (!iconReused)
		{
			icon = Game.GetResourceManager().GetIconByKey(icon, (int)trialOneselfHero.heroData.SkinID, IconType.HeroIcon, 10, IconSize.Fine);
		}
		icon.transform.parent = item.transform;
		icon.transform.localPosition = Vector3.zero + new Vector3(8f, 0f);
		icon.name = "BtnIcon";
		icon.transform.localScale = Vector3.one;
		UIIconManager iconManager = icon.GetComponent<UIIconManager>();
		iconManager.ShowCheckedFrame(false);
		iconManager.SetNewHeroLv((int)trialOneselfHero.heroData.Level);
		iconManager.ShowIconHeroFrameSprite((int)trialOneselfHero.heroData.EvolutionID);
		iconManager.SetHeroAwake(trialOneselfHero.heroData.HeroTalentData.AwakeLevel);
		iconManager.SetArmsIcon((int)trialOneselfHero.heroData.Uid, trialOneselfHero.heroData.GetHeroArms.GetLevel);
		iconManager.SetStar((int)trialOneselfHero.heroData.Star, false);
		icon.GetComponent<BoxCollider>().enabled = false;
		item.GetComponent<TrialHeroItem>().tid = (int)trialOneselfHero.heroData.Uid;
		item.GetComponent<TrialHeroItem>().uid = trialOneselfHero.heroData.Uid;
		item.GetComponent<TrialHeroItem>().heroType = EmbattleProxy.HeroType.Mine;
		item.transform.localScale = Vector3.one * 0.7f;
		if (trialOneselfHero.isDie)
		{
			iconManager.ShowIfBattle(false);
			item.GetComponent<TrialHeroItem>().AngerValue(0, (int)trialOneselfHero.heroData.Uid);
			(item.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = 0f;
			item.GetComponent<BoxCollider>().enabled = true;
			iconManager.AllIconGray(true, trialOneselfHero.heroData.HeroDB.ItemColor);
			item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
			UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGReqTrialsReliveHero);
		}
		else
		{
			iconManager.AllIconGray(false, trialOneselfHero.heroData.HeroDB.ItemColor);
			iconManager.ShowIfBattle(trialOneselfHero.isBattle);
			// Health bar is nCurHp / nOriHp; for example, 300 of 1200 gives 0.25.
			item.GetComponent<TrialHeroItem>().AngerValue(trialOneselfHero.tTrialsAttr.nAnger, (int)trialOneselfHero.heroData.Uid);
			(item.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = (float)trialOneselfHero.tTrialsAttr.nCurHp / (float)trialOneselfHero.tTrialsAttr.nOriHp;
			item.GetComponent<BoxCollider>().enabled = true;
			item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
			icon.GetComponent<BoxCollider>().enabled = false;
			// An already slotted hero gets a remove click, and pos records its slot index so
			// UnMineEmbattleItem can find the slot. Otherwise the click places the hero and pos is
			// reset to 0.
			if (this.mineEmbattleHeros.Contains(trialOneselfHero.heroData.Uid))
			{
				UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
				iconManager.TrialEmbattleCover(true);
				for (int j = 0; j < this.mineEmbattleHeros.Count; j++)
				{
					if (this.mineEmbattleHeros[j] == trialOneselfHero.heroData.Uid)
					{
						item.GetComponent<TrialHeroItem>().pos = j;
					}
				}
			}
			else
			{
				UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUpBattle);
				iconManager.TrialEmbattleCover(false);
				item.GetComponent<TrialHeroItem>().pos = 0;
			}
		}
	}

	private int SortHeroList(HeroTrialProxy.TrialOneselfHero a, HeroTrialProxy.TrialOneselfHero b)
	{
		return b.heroData.MaxFight - a.heroData.MaxFight;
	}

	/// <summary>
	/// Plays the removal animation for one of the player's heroes. A fresh card is built at the
	/// slot's world position; over 0.3 s it fades to transparent and shrinks to 0.8 while iTween
	/// moves it to the same x at world y -0.8. MoveOverItemOver then destroys it. No lineup state
	/// changes here.
	/// </summary>
	private void SetMoveEmbattleOver(Vector3 oright, HeroTrialProxy.TrialOneselfHero info)
	{
		GameObject card = this.EmbattleHeroItem((int)info.heroData.SkinID);
		card.gameObject.SetActive(true);
		GameObject icon = null;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroData.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = card.transform;
		icon.transform.localScale = Vector3.one;
		UIIconManager iconManager = icon.GetComponent<UIIconManager>();
		iconManager.SetNewHeroLv((int)info.heroData.Level);
		iconManager.ShowIconHeroFrameSprite((int)info.heroData.EvolutionID);
		iconManager.SetHeroAwake(info.heroData.HeroTalentData.AwakeLevel);
		iconManager.SetArmsIcon((int)info.heroData.Uid, info.heroData.GetHeroArms.GetLevel);
		iconManager.SetPlayerIcon((int)info.heroData.SkinID, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		iconManager.AllIconGray(false, info.heroData.HeroDB.ItemColor);
		iconManager.ShowIfBattle(info.isBattle);
		card.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger, (int)info.heroData.Uid);
		(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = (float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		card.GetComponent<TrialHeroItem>().tid = (int)info.heroData.Uid;
		card.GetComponent<TrialHeroItem>().uid = info.heroData.Uid;
		card.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(info.heroData.HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.heroData.SkinID).NameID));
		card.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
		card.transform.parent = base.transform.Find("MyHeroInfo/MovePart").transform;
		card.transform.localScale = Vector3.one;
		card.transform.position = oright;
		UIWidget[] widgets = card.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; i++)
		{
			if (widgets[i].gameObject != null)
			{
				TweenAlpha.Begin(widgets[i].gameObject, 0.3f, 0f, 0f);
			}
		}
		if (card != null)
		{
			TweenScale.Begin(card, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
		}
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", base.transform.InverseTransformPoint(new Vector3(oright.x, -0.8f, 0f)));
		hashtable.Add("time", 0.3f);
		hashtable.Add("islocal", true);
		// iTween reaches the callback by method name on oncompletetarget, so renaming
		// MoveOverItemOver stops the cleanup and leaves the card in the scene.
		hashtable.Add("oncomplete", "MoveOverItemOver");
		hashtable.Add("oncompletetarget", base.gameObject);
		hashtable.Add("oncompleteparams", card);
		iTween.MoveTo(card, hashtable);
	}

	private void MoveOverItemOver(GameObject go)
	{
		UnityEngine.Object.Destroy(go);
	}

	/// <summary>
	/// Click handler shared by slots and list items. A slot (an EmbattleFormationPos with non-zero
	/// muid) is emptied through UnEmbattlePos. A list item (a TrialHeroItem) is handled through
	/// UnEmbattleItem using its stored pos. Lists and the fight total are refreshed afterwards in
	/// every case, even when nothing was removed.
	/// </summary>
	private void MSGUnBattle(GameObject go)
	{
		if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0uL)
		{
			this.UnEmbattlePos(go);
		}
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			this.UnEmbattleItem(go);
		}
		this.wrapContent.RefreshList();
		this.CalculateFight();
		if (this.friendPan.enabled)
		{
			this.friendWrap.RefreshList();
		}
	}

	/// <summary>
	/// Checks the level floor read from trial base entry 10. If that value does not parse, the
	/// floor stays 0 and every hero passes. Own heroes are checked against HeroProxy's recruit hero
	/// level, friend heroes against herolv, and a friend whose player is not in friendHeroList
	/// passes. Example: floor 30 and level 28 give false.
	/// </summary>
	private bool HeroLevelOpen(GameObject go)
	{
		uint minLevel = 0u;
		uint.TryParse(DBStore.instance.getTrialBase(10).Value, out minLevel);
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
		{
			HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			RecruitHero recruitHero = heroProxy.GetRecruitHero(go.GetComponent<TrialHeroItem>().uid);
			if (recruitHero.Level < minLevel)
			{
				return false;
			}
		}
		else if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Friend && this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null && this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID).herolv < minLevel)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Click handler that places a hero from either list. It checks, in order, the level floor, the
	/// slot cap, and then the job limit together with the duplicate check. It then picks a slot by
	/// job and leaves the actual placement to UpEmbattle.
	/// </summary>
	private void MSGUpBattle(GameObject go)
	{
		uint minLevel = 0u;
		uint.TryParse(DBStore.instance.getTrialBase(10).Value, out minLevel);
		if (!this.HeroLevelOpen(go))
		{
			Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TrialUI00000025", new object[]
			{
				minLevel
			}));
			return;
		}
		// Full lineup: sum is clamped to MaxSum, a notice is shown, and each slot holding an own
		// hero flashes for twoTime.
		if (this.sum >= this.MaxSum)
		{
			this.sum = this.MaxSum;
			Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("FormEro000003"));
			Game.GetAudioManager().PlayUIAudio(1002, 0f);
			for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
			{
				if (this.mineEmbattleHeros[i] != 0uL)
				{
					this.efp[i].EffOne(this.twoTime);
				}
			}
			return;
		}
		Game.GetAudioManager().PlayUIAudio(700013, 0f);
		Hero hero = DBStore.instance.getHero(go.GetComponent<TrialHeroItem>().tid);
		// embattleHeroCountMeet tests the hero's HeroID against its job limit. TidEmpty rejects a
		// hero that is already in the lineup on either side.
		if (this.embattleHeroCountMeet(hero.HeroID) && this.TidEmpty(go))
		{
			// Jobs 1 and 2 take the first empty slot from 0 to 5. Jobs 3 to 5 try slots 3 to 5
			// first, then 0 to 2: with slots 3 and 4 filled, a job 4 hero lands in slot 5, and
			// with 3 to 5 filled it lands in slot 0. Other jobs are not placed, and if no slot is
			// empty nothing is placed.
			switch (hero.Job)
			{
			case 1:
			case 2:
				for (int j = 0; j < 6; j++)
				{
					if (this.PosEmpty(j))
					{
						this.UpEmbattle(go, j);
						break;
					}
				}
				break;
			case 3:
			case 4:
			case 5:
			{
				bool placed = false;
				for (int k = 3; k < 6; k++)
				{
					if (this.PosEmpty(k))
					{
						placed = true;
						this.UpEmbattle(go, k);
						break;
					}
				}
				if (!placed)
				{
					for (int l = 0; l < 3; l++)
					{
						if (this.PosEmpty(l))
						{
							this.UpEmbattle(go, l);
							break;
						}
					}
				}
				break;
			}
			}
			// Rebinding the click here makes the next click on the same list item remove it.
			UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
		}
		else
		{
			// A hero already in the lineup gets its own notice; otherwise the job limit notice is
			// shown.
			if (!this.TidEmpty(go))
			{
				Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Friend00102"));
			}
			else
			{
				this.ShowEmbattleCountTips(hero.HeroID);
			}
			return;
		}
		this.wrapContent.RefreshList();
		this.CalculateFight();
		if (this.friendPan.enabled)
		{
			this.friendWrap.RefreshList();
		}
	}

	/// <summary>
	/// Dispatches by TrialHeroItem.heroType. A friend is placed only while hires used
	/// (trialTollgate.friendCount) are below the cap from trial base entry 28 and no other friend
	/// is slotted. For example, cap 3 with 2 used allows one more, and cap 3 with 3 used shows the
	/// cap notice. int.Parse throws if that entry is not numeric.
	/// </summary>
	private void UpEmbattle(GameObject go, int i)
	{
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
		{
			this.MineUpEmbattle(go, i);
		}
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
		{
			int friendLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
			if (friendLimit - this.trialProxy.trialTollgate.friendCount > 0)
			{
				if (this.ISFriendEmpty())
				{
					this.FriendUpEmbattle(go, i);
				}
				else
				{
					Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Friend00101"));
				}
			}
			else
			{
				Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TrialUI00000035"));
			}
		}
	}

	/// <summary>
	/// SetEmbattlePosData must run before SetMoveEmbattlePos, because the move hides efp[i].item
	/// and only the first call creates that card.
	/// </summary>
	private void MineUpEmbattle(GameObject go, int i)
	{
		this.SetEmbattlePosData(i, this.heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
		this.SetMoveEmbattlePos(go.transform.position, i, this.heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
		this.sum++;
		this.efp[i].EffOne(this.oneTime);
	}

	/// <summary>
	/// Same order for a friend hero. A playerID that is not in friendHeroList leaves everything
	/// unchanged, sum included. totalForce gains the friend's power.
	/// </summary>
	private void FriendUpEmbattle(GameObject go, int i)
	{
		if (this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null)
		{
			this.SetFriendEmbattlePosData(i, this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID));
			this.SetMoveFriendEmbattlePos(go.transform.position, i, this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID));
			this.sum++;
			this.totalForce += this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID).power;
		}
	}

	/// <summary>
	/// Dispatches by the slot's own heroType; any type other than Mine goes down the friend path.
	/// </summary>
	private void UnEmbattlePos(GameObject go)
	{
		if (go.GetComponent<EmbattleFormationPos>().heroType == EmbattleProxy.HeroType.Mine)
		{
			this.UnMineEmbattlePos(go);
		}
		else
		{
			this.UnFriendEmbattlePos(go);
		}
	}

	/// <summary>
	/// Empties a slot that holds an own hero. The removal animation starts first because it looks
	/// the hero up in heroSortDic by the slot's muid, which is cleared afterwards. The slot's pos
	/// is one-based. The hero's isBattle flag is cleared, and the slot's move component ids are
	/// zeroed.
	/// </summary>
	private void UnMineEmbattlePos(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700014, 0f);
		this.SetMoveEmbattleOver(this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, this.heroSortDic[go.GetComponent<EmbattleFormationPos>().muid]);
		UnityEngine.Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
		go.GetComponent<EmbattleFormationPos>().item = null;
		this.mineEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0uL;
		this.heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].isBattle = false;
		go.GetComponent<EmbattleFormationPos>().muid = 0uL;
		go.GetComponent<EmbattleFormationPos>().mtid = 0;
		this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TrialEmbattleItemMove>().uid = 0uL;
		this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TrialEmbattleItemMove>().tid = 0;
		this.sum--;
	}

	/// <summary>
	/// Empties a slot that holds a friend hero, and subtracts that friend's power from totalForce.
	/// If the slot's playerID is no longer in friendHeroList, nothing changes, sum included.
	/// </summary>
	private void UnFriendEmbattlePos(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700014, 0f);
		if (this.GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID) != null)
		{
			this.SetMoveFriendEmbattleOver(this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, this.GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID));
			UnityEngine.Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
			go.GetComponent<EmbattleFormationPos>().item = null;
			this.friendEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0uL;
			this.totalForce -= this.GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).power;
			go.GetComponent<EmbattleFormationPos>().muid = 0uL;
			go.GetComponent<EmbattleFormationPos>().mtid = 0;
			go.GetComponent<EmbattleFormationPos>().playerID = 0u;
			this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TrialEmbattleItemMove>().uid = 0uL;
			this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TrialEmbattleItemMove>().tid = 0;
			this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TrialEmbattleItemMove>().playerID = 0u;
			this.sum--;
			// StopByName runs only when this object carries iTween components; it stops the tween
			// named MoveMaxFightValue.
			Component[] components = base.gameObject.GetComponents(typeof(iTween));
			if (components.Length != 0)
			{
				iTween.StopByName(base.gameObject, "MoveMaxFightValue");
			}
		}
	}

	/// <summary>
	/// Dispatches by the list item's heroType; anything other than Mine goes down the friend path.
	/// </summary>
	private void UnEmbattleItem(GameObject go)
	{
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
		{
			this.UnMineEmbattleItem(go);
		}
		else
		{
			this.UnFriendEmbattleItem(go);
		}
	}

	/// <summary>
	/// Removal started from the list item. TrialHeroItem.pos is the zero-based slot index set in
	/// InitHeroData. The emptied slot flashes for oneTime.
	/// </summary>
	private void UnMineEmbattleItem(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		this.SetMoveEmbattleOver(this.efp[go.GetComponent<TrialHeroItem>().pos].transform.position, this.heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
		UnityEngine.Object.DestroyImmediate(this.efp[go.GetComponent<TrialHeroItem>().pos].item);
		this.efp[go.GetComponent<TrialHeroItem>().pos].item = null;
		this.mineEmbattleHeros[go.GetComponent<TrialHeroItem>().pos] = 0uL;
		this.efp[go.GetComponent<TrialHeroItem>().pos].muid = 0uL;
		this.efp[go.GetComponent<TrialHeroItem>().pos].mtid = 0;
		this.efp[go.GetComponent<TrialHeroItem>().pos].EffOne(this.oneTime);
		this.sum--;
	}

	/// <summary>
	/// Friend counterpart of the list-item removal. The slot comes from TrialHeroItem.pos as set in
	/// InitFriend, and nothing changes if the hiring player has dropped out of friendHeroList.
	/// </summary>
	private void UnFriendEmbattleItem(GameObject go)
	{
		if (this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null)
		{
			Game.GetAudioManager().PlayUIAudio(1001, 0f);
			this.SetMoveFriendEmbattleOver(this.efp[go.GetComponent<TrialHeroItem>().pos].transform.position, this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID));
			UnityEngine.Object.DestroyImmediate(this.efp[go.GetComponent<TrialHeroItem>().pos].item);
			this.efp[go.GetComponent<TrialHeroItem>().pos].item = null;
			this.friendEmbattleHeros[go.GetComponent<TrialHeroItem>().pos] = 0uL;
			this.efp[go.GetComponent<TrialHeroItem>().pos].muid = 0uL;
			this.efp[go.GetComponent<TrialHeroItem>().pos].mtid = 0;
			this.efp[go.GetComponent<TrialHeroItem>().pos].playerID = 0u;
			this.efp[go.GetComponent<TrialHeroItem>().pos].EffOne(this.oneTime);
			this.sum--;
		}
	}

	/// <summary>
	/// Builds a flying card at the list item's world position and moves it over 0.3 s to slot i.
	/// The real slot card stays hidden during the flight; MoveOverItem shows it again and destroys
	/// the flyer. The flyer's pos carries i to that callback.
	/// </summary>
	private void SetMoveEmbattlePos(Vector3 oright, int i, HeroTrialProxy.TrialOneselfHero info)
	{
		this.heroNum = i;
		this.itemInfo = info;
		GameObject card = this.EmbattleHeroItem((int)info.heroData.SkinID);
		card.gameObject.SetActive(true);
		GameObject icon = null;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroData.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = card.transform;
		icon.transform.localScale = Vector3.one;
		UIIconManager iconManager = icon.GetComponent<UIIconManager>();
		iconManager.SetNewHeroLv((int)info.heroData.Level);
		iconManager.ShowIconHeroFrameSprite((int)info.heroData.EvolutionID);
		iconManager.SetHeroAwake(info.heroData.HeroTalentData.AwakeLevel);
		iconManager.SetArmsIcon((int)info.heroData.Uid, info.heroData.GetHeroArms.GetLevel);
		icon.GetComponent<BoxCollider>().enabled = false;
		card.GetComponent<TrialHeroItem>().pos = i;
		card.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger, (int)info.tTrialsAttr.unHeroTid);
		(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = (float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		card.GetComponent<TrialHeroItem>().tid = (int)info.heroData.Uid;
		card.GetComponent<TrialHeroItem>().uid = info.heroData.Uid;
		card.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(info.heroData.HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.heroData.SkinID).NameID));
		card.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
		card.transform.parent = base.transform.Find("MyHeroInfo/MovePart").transform;
		card.transform.localScale = Vector3.one;
		card.transform.position = oright;
		this.efp[i].item.gameObject.SetActive(false);
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", base.transform.InverseTransformPoint(this.efp[i].transform.position));
		hashtable.Add("time", 0.3f);
		hashtable.Add("islocal", true);
		hashtable.Add("oncomplete", "MoveOverItem");
		hashtable.Add("oncompletetarget", base.gameObject);
		hashtable.Add("oncompleteparams", card);
		iTween.MoveTo(card, hashtable);
	}

	/// <summary>
	/// The slot card is shown again only if it still exists, because the slot may have been emptied
	/// or refilled during the 0.3 s flight.
	/// </summary>
	private void MoveOverItem(GameObject go)
	{
		if (this.efp[go.GetComponent<TrialHeroItem>().pos].item != null)
		{
			this.efp[go.GetComponent<TrialHeroItem>().pos].item.gameObject.SetActive(true);
		}
		UnityEngine.Object.Destroy(go);
	}

	/// <summary>
	/// Puts one of the player's heroes into slot i without animation. Any card already there is
	/// destroyed immediately, and a new card is built from the template. The slot and its move
	/// component get the hero ids with type Mine, and both lineup lists are updated. sum is not
	/// touched here; callers adjust it.
	/// </summary>
	private void SetEmbattlePosData(int i, HeroTrialProxy.TrialOneselfHero info)
	{
		if (this.efp[i].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[i].item);
		}
		this.efp[i].item = null;
		this.efp[i].mtid = info.heroData.HeroDB.HeroID;
		this.efp[i].playerID = 0u;
		this.efp[i].muid = info.heroData.Uid;
		this.efp[i].heroType = EmbattleProxy.HeroType.Mine;
		GameObject card = this.EmbattleHeroItem((int)info.heroData.SkinID);
		card.gameObject.SetActive(true);
		GameObject icon = null;
		Transform cardTransform = card.GetComponent<Transform>();
		bool iconReused = false;
		// A child named Btn on the template is reused for the icon if there is one; otherwise a
		// new icon is requested.
		for (int childIndex = 0; childIndex < cardTransform.childCount; childIndex++)
		{
			GameObject child = cardTransform.GetChild(childIndex).gameObject;
			if (child.name == "Btn")
			{
				icon = Game.GetResourceManager().GetIconByKey(child, (int)info.heroData.SkinID, IconType.HeroIcon, 10, IconSize.Fine);
				iconReused = true;
			}
		}
		if (!iconReused)
		{
			icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroData.SkinID, IconType.HeroIcon, 10, IconSize.Fine);
		}
		card.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		icon.name = "Btn";
		icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroData.Uid, CampProxy.mLastSelfRank);
		icon.transform.parent = card.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one;
		icon.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		UIIconManager iconManager = icon.GetComponent<UIIconManager>();
		iconManager.SetNewHeroLv((int)info.heroData.Level);
		iconManager.ShowIconHeroFrameSprite((int)info.heroData.EvolutionID);
		iconManager.SetHeroAwake(info.heroData.HeroTalentData.AwakeLevel);
		iconManager.SetArmsIcon((int)info.heroData.Uid, info.heroData.GetHeroArms.GetLevel);
		iconManager.SetStar((int)info.heroData.Star, false);
		icon.GetComponent<BoxCollider>().enabled = false;
		(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = (float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		card.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger, (int)info.heroData.Uid);
		card.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(info.heroData.HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.heroData.SkinID).NameID));
		card.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
		// Destroy takes effect at the end of the frame. The card placed in a slot keeps neither
		// the template's collider nor its drag-scroll link.
		UnityEngine.Object.Destroy(card.GetComponent<BoxCollider>());
		UnityEngine.Object.Destroy(card.GetComponent<UIDragScrollView>());
		card.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		this.efp[i].GetComponent<TrialEmbattleItemMove>().uid = info.heroData.Uid;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().tid = info.heroData.HeroDB.HeroID;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().pos = this.efp[i].pos;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().playerID = 0u;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().heroType = EmbattleProxy.HeroType.Mine;
		card.transform.parent = this.efp[i].transform;
		card.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		card.transform.localPosition = Vector3.zero;
		card.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		this.efp[i].item = card;
		// Writing both lists keeps one occupant per slot: a friend that was in slot i is dropped
		// from friendEmbattleHeros.
		this.mineEmbattleHeros[i] = info.heroData.Uid;
		this.friendEmbattleHeros[i] = 0uL;
	}

	/// <summary>
	/// Friend counterpart of SetEmbattlePosData. The slot gets the hero id as mtid and muid and the
	/// hiring player's uid as playerID, while its move component carries the player's uid for uid,
	/// tid and playerID. Health is shown full, and rage comes from the hero table's Anger when the
	/// hero id is found there. friendEmbattleHeros[i] receives the player's uid and
	/// mineEmbattleHeros[i] is cleared.
	/// </summary>
	private void SetFriendEmbattlePosData(int i, NGTEmployHero info)
	{
		if (this.efp[i].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[i].item);
		}
		this.efp[i].item = null;
		this.efp[i].mtid = (int)info.heroid;
		this.efp[i].playerID = info.uid;
		this.efp[i].muid = info.heroid;
		this.efp[i].heroType = EmbattleProxy.HeroType.Friend;
		GameObject card = this.EmbattleHeroItem((int)info.heroid);
		card.gameObject.SetActive(true);
		GameObject icon = null;
		Transform cardTransform = card.GetComponent<Transform>();
		bool iconReused = false;
		for (int childIndex = 0; childIndex < cardTransform.childCount; childIndex++)
		{
			GameObject child = cardTransform.GetChild(childIndex).gameObject;
			if (child.name == "Btn")
			{
				icon = Game.GetResourceManager().GetIconByKey(child, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Fine);
				iconReused = true;
			}
		}
		if (!iconReused)
		{
			icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Fine);
		}
		card.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		icon.name = "Btn";
		icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroid, CampProxy.mLastSelfRank);
		icon.transform.parent = card.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one;
		icon.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		UIIconManager iconManager = icon.GetComponent<UIIconManager>();
		iconManager.SetNewHeroLv((int)info.herolv);
		iconManager.ShowIconHeroFrameSprite((int)info.evolveid);
		iconManager.SetHeroAwake((int)info.awakeLv);
		iconManager.SetArmsIcon((int)info.uid, (int)info.armsLv);
		iconManager.SetStar(info.star, false);
		icon.GetComponent<BoxCollider>().enabled = false;
		(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = 1f;
		Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
			card.GetComponent<TrialHeroItem>().AngerValue(hero.Anger, hero.HeroID);
		}
		UnityEngine.Object.Destroy(card.GetComponent<BoxCollider>());
		UnityEngine.Object.Destroy(card.GetComponent<UIDragScrollView>());
		card.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		this.efp[i].GetComponent<TrialEmbattleItemMove>().uid = info.uid;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().tid = (int)info.uid;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().pos = this.efp[i].pos;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().playerID = info.uid;
		this.efp[i].GetComponent<TrialEmbattleItemMove>().heroType = EmbattleProxy.HeroType.Friend;
		card.transform.parent = this.efp[i].transform;
		card.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		card.transform.localPosition = Vector3.zero;
		card.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		this.efp[i].item = card;
		this.friendEmbattleHeros[i] = (ulong)info.uid;
		this.mineEmbattleHeros[i] = 0uL;
	}

	/// <summary>
	/// Flying card for a friend hero. It is built the same way as for own heroes and ends in the
	/// same MoveOverItem callback, so SetFriendEmbattlePosData must already have created
	/// efp[i].item.
	/// </summary>
	private void SetMoveFriendEmbattlePos(Vector3 oright, int i, NGTEmployHero info)
	{
		this.heroNum = i;
		GameObject card = this.EmbattleHeroItem((int)info.heroid);
		card.gameObject.SetActive(true);
		GameObject icon = null;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = card.transform;
		icon.transform.localScale = Vector3.one;
		UIIconManager iconManager = icon.GetComponent<UIIconManager>();
		iconManager.SetNewHeroLv((int)info.herolv);
		iconManager.ShowIconHeroFrameSprite((int)info.evolveid);
		iconManager.SetHeroAwake((int)info.awakeLv);
		iconManager.SetArmsIcon((int)info.uid, (int)info.armsLv);
		iconManager.SetPlayerIcon((int)info.heroid, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		iconManager.SetStar(info.star, false);
		card.GetComponent<TrialHeroItem>().pos = i;
		Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
			card.GetComponent<TrialHeroItem>().AngerValue(hero.Anger, hero.HeroID);
		}
		(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = 1f;
		icon.transform.localPosition = new Vector3(0f, 4f, 0f);
		card.transform.parent = base.transform.Find("MyHeroInfo/MovePart").transform;
		card.transform.localScale = Vector3.one;
		card.transform.position = oright;
		this.efp[i].item.gameObject.SetActive(false);
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", base.transform.InverseTransformPoint(this.efp[i].transform.position));
		hashtable.Add("time", 0.3f);
		hashtable.Add("islocal", true);
		hashtable.Add("oncomplete", "MoveOverItem");
		hashtable.Add("oncompletetarget", base.gameObject);
		hashtable.Add("oncompleteparams", card);
		iTween.MoveTo(card, hashtable);
	}

	/// <summary>
	/// Every slot card and flyer comes from here. The caller owns the active clone and must parent
	/// it or destroy it.
	/// </summary>
	private GameObject EmbattleHeroItem(int tid)
	{
		GameObject card = null;
		card = UnityEngine.Object.Instantiate<GameObject>(this.heroItem.gameObject);
		card.SetActive(true);
		return card;
	}

	/// <summary>
	/// Removal animation for a friend card. It fades and shrinks like the own-hero version, but
	/// moves toward world x 0 at the slot's y before MoveOverItemOver destroys it.
	/// </summary>
	private void SetMoveFriendEmbattleOver(Vector3 oright, NGTEmployHero info)
	{
		GameObject card = this.EmbattleHeroItem((int)info.heroid);
		card.gameObject.SetActive(true);
		GameObject icon = null;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = card.transform;
		icon.transform.localScale = Vector3.one;
		UIIconManager iconManager = icon.GetComponent<UIIconManager>();
		iconManager.SetNewHeroLv((int)info.herolv);
		iconManager.ShowIconHeroFrameSprite((int)info.evolveid);
		iconManager.SetHeroAwake((int)info.awakeLv);
		iconManager.SetArmsIcon((int)info.uid, (int)info.armsLv);
		iconManager.SetPlayerIcon((int)info.heroid, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		iconManager.SetStar(info.star, false);
		Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
			card.GetComponent<TrialHeroItem>().AngerValue(hero.Anger, hero.HeroID);
		}
		(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = 1f;
		icon.transform.localPosition = new Vector3(0f, 4f, 0f);
		card.transform.parent = base.transform.Find("MyHeroInfo/MovePart").transform;
		card.transform.localScale = Vector3.one;
		card.transform.position = oright;
		Transform[] children = card.GetComponentsInChildren<Transform>();
		for (int i = 0; i < children.Length; i++)
		{
			if (children[i].GetComponent<UIWidget>() != null)
			{
				TweenAlpha.Begin(children[i].gameObject, 0.3f, 0f, 0f);
			}
		}
		TweenScale.Begin(card, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", base.transform.InverseTransformPoint(new Vector3(0f, oright.y, 0f)));
		hashtable.Add("time", 0.3f);
		hashtable.Add("islocal", true);
		hashtable.Add("oncomplete", "MoveOverItemOver");
		hashtable.Add("oncompletetarget", base.gameObject);
		hashtable.Add("oncompleteparams", card);
		iTween.MoveTo(card, hashtable);
	}

	/// <summary>
	/// Public hook that hides the slot card of each slot holding an own hero with this uid.
	/// MSGCloseItem shows the card again.
	/// </summary>
	public void MSGSelectItem(ulong uid)
	{
		if (this.mineEmbattleHeros.Contains(uid))
		{
			for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
			{
				if (this.mineEmbattleHeros[i] == uid)
				{
					this.efp[i].item.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Public hook for a slot-to-slot move. fpos and tpos are one-based slot numbers, and fid and
	/// tid are the ids of the moving hero and the target's occupant, 0 when empty. The target slot
	/// always flashes; the source slot flashes only when the target was occupied, since a swap
	/// fills both.
	/// </summary>
	public void SetHeroEnterCamp(ulong fid, int fpos, ulong tid, int tpos, EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
	{
		if (tid != 0uL)
		{
			this.efp[fpos - 1].EffOne(this.oneTime);
		}
		this.efp[tpos - 1].EffOne(this.oneTime);
		this.RefreshEmbattleHero(fid, fpos, tid, tpos, fheroType, theroType);
		this.wrapContent.RefreshList();
		if (this.friendPan.enabled)
		{
			this.friendWrap.RefreshList();
		}
	}

	/// <summary>
	/// Shows the slot card again. IndexOf finds the first slot holding uid in the list chosen by
	/// heroType.
	/// </summary>
	public void MSGCloseItem(ulong uid, EmbattleProxy.HeroType heroType)
	{
		if (heroType == EmbattleProxy.HeroType.Mine)
		{
			if (this.mineEmbattleHeros.Contains(uid))
			{
				this.efp[this.mineEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
			}
		}
		else if (this.friendEmbattleHeros.Contains(uid))
		{
			this.efp[this.friendEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Swaps or moves slot contents. Both cards are destroyed first, then fid is placed in tpos and
	/// tid in fpos through the matching placement method. When tid is 0 the source slot is cleared
	/// instead: moving from slot 2 to an empty slot 5 fills index 4 and clears index 1. sum stays
	/// the same because the number of occupants does not change. For a friend, the id must be the
	/// hiring player's uid, since GainFriendHero looks it up that way.
	/// </summary>
	private void RefreshEmbattleHero(ulong fid, int fpos, ulong tid, int tpos, EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (this.efp[fpos - 1].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[fpos - 1].item);
			this.efp[fpos - 1].item = null;
		}
		if (this.efp[tpos - 1].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[tpos - 1].item);
			this.efp[tpos - 1].item = null;
		}
		if (fid != 0uL)
		{
			if (fheroType == EmbattleProxy.HeroType.Mine)
			{
				this.SetEmbattlePosData(tpos - 1, this.heroSortDic[fid]);
			}
			else
			{
				this.SetFriendEmbattlePosData(tpos - 1, this.GainFriendHero((uint)fid));
			}
		}
		if (tid != 0uL)
		{
			if (theroType == EmbattleProxy.HeroType.Mine)
			{
				this.SetEmbattlePosData(fpos - 1, this.heroSortDic[tid]);
			}
			else
			{
				this.SetFriendEmbattlePosData(fpos - 1, this.GainFriendHero((uint)tid));
			}
		}
		else
		{
			this.efp[fpos - 1].mtid = 0;
			this.efp[fpos - 1].muid = 0uL;
			this.efp[fpos - 1].playerID = 0u;
			this.efp[fpos - 1].GetComponent<TrialEmbattleItemMove>().tid = 0;
			this.efp[fpos - 1].GetComponent<TrialEmbattleItemMove>().uid = 0uL;
			this.efp[fpos - 1].GetComponent<TrialEmbattleItemMove>().playerID = 0u;
			if (fheroType == EmbattleProxy.HeroType.Mine)
			{
				this.mineEmbattleHeros[fpos - 1] = 0uL;
			}
			else
			{
				this.friendEmbattleHeros[fpos - 1] = 0uL;
			}
		}
	}

	/// <summary>
	/// Caches the proxy in trialProxy, then fills the opponent's name, power and slots from
	/// trialEnemyHero.
	/// </summary>
	private void GainEnemyTrialsEmbattle()
	{
		this.trialProxy = (Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy);
		this.enemyUid = this.trialProxy.trialEnemyHero.unUserID;
		this.enemyName.text = string.Format("[b]{0}[-]", this.trialProxy.trialEnemyHero.name);
		this.enemyFight.text = string.Format("[b]{0}[-]", this.trialProxy.trialEnemyHero.unBattlePower);
		this.ShowEnemyIcon(this.trialProxy.trialEnemyHero.campHeroTIDList);
	}

	/// <summary>
	/// Every slot is emptied first, and entries with unHeroTid 0 are skipped, so the slot at their
	/// position stays empty. npos is one-based, so npos 6 fills enemyEFP[5].
	/// </summary>
	private void ShowEnemyIcon(List<TTrialsAttr> info)
	{
		for (int j = 0; j < this.enemyEFP.Length; j++)
		{
			if (this.enemyEFP[j].item != null)
			{
				UnityEngine.Object.DestroyImmediate(this.enemyEFP[j].item);
				this.enemyEFP[j].item = null;
			}
		}
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].unHeroTid != 0u)
			{
				this.SetEnemyEmbattlePosData(info[i].npos - 1, info[i]);
			}
		}
	}

	/// <summary>
	/// Builds an opponent card in enemyEFP[i]. Level and health come from info, the star from
	/// campHeroList, and the portrait is turned 180 degrees about Y. Heroes with nCurHp 0 are
	/// grayed and shown as dead with empty health and rage, and their card collider is disabled.
	/// </summary>
	private void SetEnemyEmbattlePosData(int i, TTrialsAttr info)
	{
		if (this.enemyEFP[i].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.enemyEFP[i].item);
		}
		this.enemyEFP[i].item = null;
		HeroTrialProxy heroTrialProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
		GameObject card = this.EmbattleHeroItem((int)info.unHeroTid);
		card.gameObject.SetActive(true);
		GameObject icon = null;
		Transform cardTransform = card.GetComponent<Transform>();
		bool iconReused = false;
		for (int childIndex = 0; childIndex < cardTransform.childCount; childIndex++)
		{
			GameObject child = cardTransform.GetChild(childIndex).gameObject;
			if (child.name == "Btn")
			{
				icon = Game.GetResourceManager().GetIconByKey(child, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Fine);
				iconReused = true;
			}
		}
		if (!iconReused)
		{
			icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Fine);
		}
		UnityEngine.Object.Destroy(card.GetComponent<BoxCollider>());
		UnityEngine.Object.Destroy(card.GetComponent<UIDragScrollView>());
		icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.unHeroTid, (int)heroTrialProxy.trialTollgate.campTitle);
		icon.gameObject.transform.parent = card.transform;
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().SetNewHeroLv(info.nLevel);
		// Every role's heroes are scanned. When several share the tid, the last match sets the
		// star, and with no match the star is left as the icon had it.
		for (int j = 0; j < heroTrialProxy.trialEnemyHero.campHeroList.roles.Count; j++)
		{
			for (int k = 0; k < heroTrialProxy.trialEnemyHero.campHeroList.roles[j].heros.Count; k++)
			{
				if (info.unHeroTid == heroTrialProxy.trialEnemyHero.campHeroList.roles[j].heros[k].tid)
				{
					icon.GetComponent<UIIconManager>().SetStar(heroTrialProxy.trialEnemyHero.campHeroList.roles[j].heros[k].star, false);
				}
			}
		}
		icon.GetComponent<UIIconManager>().icon.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		card.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		if (DBStore.instance.getHero((int)info.unHeroTid) != null)
		{
			// Heroes whose table HeroType is 1 are labelled with the enemyName label's current
			// text instead of the hero name.
			if (DBStore.instance.getHero((int)info.unHeroTid).HeroType == 1)
			{
				card.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, this.enemyName.text);
			}
			else
			{
				card.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.unHeroTid).NameID));
			}
		}
		if (info.nCurHp == 0u)
		{
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			card.GetComponent<TrialHeroItem>().AngerValue(0, (int)info.unHeroTid);
			(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = 0f;
			card.GetComponent<BoxCollider>().enabled = false;
			icon.GetComponent<UIIconManager>().AllIconGray(true, DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
			card.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
		}
		else
		{
			icon.GetComponent<UIIconManager>().AllIconGray(false, DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
			card.GetComponent<TrialHeroItem>().AngerValue(info.nAnger, (int)info.unHeroTid);
			(card.GetComponent<TrialHeroItem>().hp as UIProgressBar).value = (float)info.nCurHp / (float)info.nOriHp;
			card.GetComponent<BoxCollider>().enabled = true;
			card.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
		}
		card.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		card.transform.parent = this.enemyEFP[i].transform;
		card.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		card.transform.localPosition = Vector3.zero;
		card.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		icon.transform.localScale = Vector3.one;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		this.enemyEFP[i].item = card;
	}

	/// <summary>
	/// Start button. Every slotted own hero must pass the job limit, and at least one own hero must
	/// be slotted; otherwise a notice is shown, so a friends-only lineup counts as empty here. bl
	/// then lets the request go out once. If a friend is slotted, the hire request goes out through
	/// FriendFight and ShowBattleWnd is not called here; with no friend, the lineup is sent at
	/// once.
	/// </summary>
	private void MSGChallenge(GameObject go)
	{
		bool anyOwnHero = false;
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL)
			{
				anyOwnHero = true;
				if (!this.embattleHeroCountMeet((int)this.mineEmbattleHeros[i]))
				{
					this.ShowEmbattleCountTips((int)this.mineEmbattleHeros[i]);
					Game.GetAudioManager().PlayUIAudio(1002, 0f);
					return;
				}
			}
		}
		if (!anyOwnHero)
		{
			Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Friend00103"));
			return;
		}
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		if (!this.bl)
		{
			this.bl = true;
			if (!this.FriendFight())
			{
				this.ShowBattleWnd();
			}
		}
	}

	/// <summary>
	/// Sends the six own-hero slots as the camp, with zeros for empty and friend slots, then calls
	/// heroTrailWnd and hides this window.
	/// </summary>
	public void ShowBattleWnd()
	{
		HeroTrialProxy.SendReqTrialsSetCamp(this.mineEmbattleHeros.ToArray());
		this.heroTrailWnd.MoveEnemy();
		base.gameObject.SetActive(false);
		this.heroTrailWnd.CloseBoxCollider();
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
	}

	/// <summary>
	/// Close button. It runs the same job-limit check as the challenge, then saves the own-hero
	/// lineup and hides the window without starting a fight. An empty lineup is saved as six zeros.
	/// </summary>
	private void MSGEnemyInfoWndClose(GameObject go)
	{
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL && !this.embattleHeroCountMeet((int)this.mineEmbattleHeros[i]))
			{
				this.ShowEmbattleCountTips((int)this.mineEmbattleHeros[i]);
				Game.GetAudioManager().PlayUIAudio(1002, 0f);
				return;
			}
		}
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		HeroTrialProxy.SendReqTrialsSetCamp(this.mineEmbattleHeros.ToArray());
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Revive prompt for a dead list item. The cost row is reliveCount + 1 on the first revive and
	/// reliveCount after that, so counts 0 and 1 both read row 1 and count 3 reads row 3. The text
	/// shows the cost, the remaining revives (the VIP limit minus reliveCount, e.g. 5 - 2 = 3) and
	/// the limit. A missing cost row shows cost 0 and the full limit as remaining.
	/// </summary>
	private void MSGReqTrialsReliveHero(GameObject go)
	{
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			TrialRebornCost cost = new TrialRebornCost();
			if (this.trialProxy.trialTollgate.reliveCount == 0)
			{
				cost = DBStore.instance.getTrialRebornCost(this.trialProxy.trialTollgate.reliveCount + 1);
			}
			else
			{
				cost = DBStore.instance.getTrialRebornCost(this.trialProxy.trialTollgate.reliveCount);
			}
			VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			string info = string.Empty;
			if (cost != null)
			{
				info = Game.GetLanguageByKey("TrialUI00000031", new object[]
				{
					cost.CoinCost,
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TimesOfResurrection) - this.trialProxy.trialTollgate.reliveCount,
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TimesOfResurrection)
				}).Replace("\\n", "\n");
			}
			else
			{
				info = Game.GetLanguageByKey("TrialUI00000031", new object[]
				{
					0,
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TimesOfResurrection),
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TimesOfResurrection)
				}).Replace("\\n", "\n");
			}
			// On confirmation, the revive is refused once reliveCount reaches the VIP limit. With
			// a cost row, the diamond check must pass before the request is sent; with no row the
			// request goes out directly. The hero uid is narrowed to uint for the request.
			ErrorCodeWnd.OpenSecondaryConfirmation(info, delegate
			{
				Game.GetAudioManager().PlayUIAudio(1002, 0f);
				if (this.trialProxy.trialTollgate.reliveCount >= vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TimesOfResurrection))
				{
					Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TrialUI00000032"));
				}
				else if (cost != null)
				{
					if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, cost.CoinCost, false))
					{
						HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
					}
				}
				else
				{
					HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
				}
			}, null, null);
			CommonDefine.Log(go.GetComponent<TrialHeroItem>().uid);
		}
	}

	private void ReliveHero()
	{
	}

	/// <summary>
	/// Returns true when the slotted heroes of the same job, not counting ones with the same
	/// HeroID, are fewer than that job's limit in form restriction 2. Limit 2 with one other hero
	/// of that job placed gives 2 &gt; 1, so true; with two placed it gives false. A job with no
	/// limit row stays true, and if several rows match, the last one decides.
	/// </summary>
	public bool embattleHeroCountMeet(int uid)
	{
		bool result = true;
		Hero hero = DBStore.instance.getHero(uid);
		FormRestrict formRestrict = DBStore.instance.getFormRestrict(2);
		for (int i = 0; i < formRestrict.Restrict.Count; i++)
		{
			if (formRestrict.Restrict[i].id == hero.Job)
			{
				if (formRestrict.Restrict[i].count > this.calculateEmbattleHeroCount(hero.Job, hero.HeroID))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Starts the count at 0 and delegates the scan.
	/// </summary>
	public int calculateEmbattleHeroCount(int type, int tid)
	{
		int count = 0;
		return this.CalculateEmbattleHeroTypeCount(type, count, tid);
	}

	/// <summary>
	/// For each slot, an own entry takes precedence, and the friend entry is read only when the own
	/// entry is 0. An own value is looked up in the hero table directly as an id, and a friend value
	/// through its hire's hero id; ids that are not found, or that match tid, are not counted.
	/// </summary>
	private int CalculateEmbattleHeroTypeCount(int type, int count, int tid)
	{
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL)
			{
				Hero hero = DBStore.instance.getHero((int)this.mineEmbattleHeros[i]);
				if (hero != null && hero.Job == type && hero.HeroID != tid)
				{
					count++;
				}
			}
			else if (this.friendEmbattleHeros[i] != 0uL)
			{
				NGTEmployHero employHero = this.GainFriendHero((uint)this.friendEmbattleHeros[i]);
				Hero hero2 = (employHero != null) ? DBStore.instance.getHero((int)employHero.heroid) : null;
				if (hero2 != null && hero2.Job == type && hero2.HeroID != tid)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Builds the notice from the restriction's label, the limit for the hero's job taken from
	/// heroCountMeet, and the job name.
	/// </summary>
	public void ShowEmbattleCountTips(int uid)
	{
		Hero hero = DBStore.instance.getHero(uid);
		FormRestrict formRestrict = DBStore.instance.getFormRestrict(2);
		Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("FormRestrict100001", new object[]
		{
			Game.GetLanguageByKey(formRestrict.Langrage),
			this.heroCountMeet(hero.HeroID).count,
			Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))
		}));
	}

	/// <summary>
	/// Returns the restriction row for the hero's job: a fresh empty IDCount when none matches, or
	/// the last match when several do.
	/// </summary>
	public IDCount heroCountMeet(int uid)
	{
		IDCount result = new IDCount();
		Hero hero = DBStore.instance.getHero(uid);
		FormRestrict formRestrict = DBStore.instance.getFormRestrict(2);
		for (int i = 0; i < formRestrict.Restrict.Count; i++)
		{
			if (formRestrict.Restrict[i].id == hero.Job)
			{
				result = formRestrict.Restrict[i];
			}
		}
		return result;
	}

	/// <summary>
	/// Finds a hire by the hiring player's uid, not by hero id, and returns the first match, or
	/// null when none matches.
	/// </summary>
	private NGTEmployHero GainFriendHero(uint playerID)
	{
		for (int i = 0; i < this.friendHeroList.Count; i++)
		{
			if (this.friendHeroList[i].uid == playerID)
			{
				return this.friendHeroList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// True when no slot holds a friend, which is what limits the lineup to one hire.
	/// </summary>
	private bool ISFriendEmpty()
	{
		if (this.friendEmbattleHeros.Count > 0)
		{
			for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
			{
				if (this.friendEmbattleHeros[i] != 0uL)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// True when the hire found by uid has the same hero id as any own slot entry. An unknown uid
	/// gives false.
	/// </summary>
	private bool FriendRepeatHero(uint uid)
	{
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL && this.GainFriendHero(uid) != null && this.GainFriendHero(uid).heroid == this.mineEmbattleHeros[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// pos is a zero-based slot index. The slot is empty only when neither lineup list holds a
	/// value there.
	/// </summary>
	private bool PosEmpty(int pos)
	{
		if (this.mineEmbattleHeros[pos] != 0uL)
		{
			return false;
		}
		if (this.friendEmbattleHeros[pos] != 0uL)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns false when the item's hero is already in the lineup. An own hero counts as placed
	/// when its uid is in mineEmbattleHeros or matches the hero id of a slotted hire. A hire counts
	/// as placed when its hero id is among the own entries or its player's uid is in
	/// friendEmbattleHeros. An object without a TrialHeroItem counts as not placed.
	/// </summary>
	private bool TidEmpty(GameObject go)
	{
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
			{
				if (this.mineEmbattleHeros.Contains(go.GetComponent<TrialHeroItem>().uid))
				{
					return false;
				}
				for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
				{
					if (this.friendEmbattleHeros[i] != 0uL && this.GainFriendHero((uint)this.friendEmbattleHeros[i]) != null && this.GainFriendHero((uint)this.friendEmbattleHeros[i]).heroid == go.GetComponent<TrialHeroItem>().uid)
					{
						return false;
					}
				}
			}
			else
			{
				if (this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID) != null && this.mineEmbattleHeros.Contains((ulong)this.GainFriendHero(go.GetComponent<TrialHeroItem>().playerID).heroid))
				{
					return false;
				}
				if (this.friendEmbattleHeros.Contains((ulong)go.GetComponent<TrialHeroItem>().playerID))
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Collects each slotted hire with its zero-based slot index as pos and sends them all in one
	/// employ request with argument 2. Returns whether anything was sent, which decides whether
	/// MSGChallenge sends the lineup itself.
	/// </summary>
	private bool FriendFight()
	{
		List<MsgEmployForm> employForms = new List<MsgEmployForm>();
		for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
		{
			if (this.friendEmbattleHeros[i] != 0uL && this.GainFriendHero((uint)this.friendEmbattleHeros[i]) != null)
			{
				employForms.Add(new MsgEmployForm
				{
					heroID = this.GainFriendHero((uint)this.friendEmbattleHeros[i]).heroid,
					pos = (byte)i,
					uid = this.GainFriendHero((uint)this.friendEmbattleHeros[i]).uid
				});
			}
		}
		if (employForms.Count > 0)
		{
			FriendProxy.SendReqEmployForm(employForms, 2);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Opens the friend panel, shows the hire counter and rebuilds the hireable list.
	/// </summary>
	private void MSGFeiend(GameObject go)
	{
		this.friendObj.gameObject.SetActive(true);
		this.ShowFriend();
		this.SetFriendHero();
	}

	/// <summary>
	/// Shows hires used over the cap from trial base entry 28, for example 1/3, opens the panel and
	/// turns the button into a close toggle.
	/// </summary>
	private void ShowFriend()
	{
		int friendLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
		this.friendCount.text = string.Format("[b]{0}{1}/{2}", Game.GetLanguageByKey("TrialUI00000034"), this.trialProxy.trialTollgate.friendCount, friendLimit);
		this.friendCount.gameObject.SetActive(true);
		this.friendBG.gameObject.SetActive(true);
		this.friendPan.gameObject.SetActive(true);
		UIEventListener.Get(this.friendBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGCloseFriend);
		this.friendBtn.GetComponent<TweenPosition>().PlayForward();
	}

	/// <summary>
	/// Hides the panel and counter, plays the button tween back, and rebinds the button to open the
	/// panel again.
	/// </summary>
	private void MSGCloseFriend(GameObject go)
	{
		UIEventListener.Get(this.friendBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGFeiend);
		this.friendBG.gameObject.SetActive(false);
		this.friendPan.gameObject.SetActive(false);
		this.friendCount.gameObject.SetActive(false);
		this.friendBtn.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// Sets the clip region from value: x 0, y 412 - value / 2, z value, and w 0 from the
	/// three-argument constructor. For example, value 200 gives (0, 312, 200, 0).
	/// </summary>
	private void MoveFriendPanelSize(float value)
	{
		this.friendPan.baseClipRegion = new Vector4(0f, 412f - value / 2f, value);
	}

	private void FriendPanelOver()
	{
	}
}
