/*
 * Lets the player merge owned gems or mount equipment into their next level, using counts from the
 * player's bag and recipes from DBStore. ShowGemCompoundData opens the window and RefreshGemData
 * redraws it after a change: both collect matching bag entries into gemList or mountList, sort
 * them by level, and page them through the PUIWrapContent row callbacks. Selecting an entry fills
 * the material and result panels, or the capped panel when the item has no CombineResult. The add,
 * subtract and max handlers then step quantity and consumeNum together, and MSGCompound sends tid,
 * quantity and price through PlayerBagProxy.SendCombineItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class UI_GemCompoundWndComponent : MonoBehaviour {

	public enum Compound {
		None = 0,
		Gem = 1,
		MountEquip = 2
	}

	/// <summary>
	/// Pairs a gem table row with the count the bag reports for it; a default instance has a null
	/// gem, which the selection code uses to mean that nothing matched.
	/// </summary>
	private struct GemItemData{
		public SanGuo.DB.Gem gem;
		public int sum;
	}
	private struct MountEquipData{
		public MountsEquip equip;
		public int sum;
	}

	/// <summary>
	/// Filled by SelectGemTypeEqual and sorted highest level first; each wrap cell reads from it by
	/// its flat position.
	/// </summary>
	private List<GemItemData> gemList = new List<GemItemData>();
	private List<MountEquipData> mountList = new List<MountEquipData>();

	public Transform movePar;
	public Transform gemMaterial;
	private GameObject gemMaterialObj;
	public Transform gemFinished;
	private GameObject gemFinishedObj;

	public UILabel gemMaterialName;
	public UILabel gemMaterialLv;
	public UILabel gemMaterialPName;
	public UILabel gemMaterialPValue;
	public UILabel mountMaterialPName;
	public UILabel mountMaterialPValue;

	public UILabel gemFinishedName;
	public UILabel gemFinishedLv;
	public UILabel gemFinishedPName;	
	public UILabel gemFinishedPValue;
	public UILabel mountFinishedPName;
	public UILabel mountFinishedPValue;

	public GameObject subtractBtn;				//减少
	public GameObject addBtn;				//增加
	public GameObject maxBtn;				//最大数量
	public GameObject compoundBtn;			//合成按钮
	public UIGrid gemGrid;
	public GameObject close;

	public UILabel number;
	public UILabel tip;
	public UILabel name;

	public UISpriteAnimation eff1;
	public GameObject openUI;
	public GameObject closeUI;

	private GameObject maxObj;
	public Transform maxObjPar;
	public UILabel maxItemName;
	public UILabel maxItemLv;
	public UILabel maxItemPName1;
	public UILabel maxItemPValue1;
	public UILabel maxItemPName2;
	public UILabel maxItemPValue2;	
	public UILabel maxTipe;



	int quantity;							//点击数量
	int maxQuantity;						//最大数量
	int consumeNum;							//消耗的材料数量
	/// <summary>
	/// Set from the recipe's CombineCount, so it is the number of materials per result; the counter
	/// handlers move consumeNum by this step each time quantity changes by one.
	/// </summary>
	int price;								//每个材料的价格
	/// <summary>
	/// Id of the selected entry; it decides which icon gets the checked frame and what MSGCompound
	/// sends.
	/// </summary>
	int tid;
	/// <summary>
	/// True when the selected item has a CombineResult of 0, the case where the capped panel is
	/// shown instead of the merge panel.
	/// </summary>
	bool ifMax = false;

	public UI_CompoudItemWnd tipsWnd;	//道具tips面板
	public GameObject tipsBeyondWnd;
	public GameObject tipsClose;
	public GameObject tipsBg;
	public GameObject tipsConfirm;
	

	private Compound type;

	public PUIWrapContent wrap;
	/// <summary>
	/// Number of entries in the list currently paged; cells whose flat position reaches this value
	/// are hidden.
	/// </summary>
	public int num;
	/// <summary>
	/// Cells per wrap row and the x step between them, copied from the wrap before each rebuild
	/// because the row callbacks read them.
	/// </summary>
	protected int EachTypeNum;
	protected int EachTypeSpacing;

	// Use this for initialization
	void Start () {
		// Binds the button handlers once; the list and panel handlers are bound later, as icons
		// are created.
		AddEvent();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Starts the effect only if it is not already playing, so back-to-back merges don't restart it
	/// midway.
	/// </summary>
	void PlayerEff()
	{
		if(!eff1.isPlaying)
			eff1.PlayUIEff();
	}

	/// <summary>
	/// Entry point: type 5 builds the gem view and type 6 the mount-equipment view, each with its
	/// own title and tip text. Any other item type leaves the window unchanged.
	/// </summary>
	public void ShowGemCompoundData(int tid)
	{
		switch(DBStore.instance.getItem(tid).ItemType)
		{
			case 5:{
				SelectGemTypeEqual(tid);
				name.text = Game.GetLanguageByKey("GemUI0000007");
				tip.text = Game.GetLanguageByKey("GemUI0000009");
			}break;
			case 6:{
				name.text = Game.GetLanguageByKey("MountsUI00000008");
				tip.text = Game.GetLanguageByKey("MountsUI00000009");
				SelectMountEquipType(tid);
			}break;
		} 
	}

	/// <summary>
	/// Fills the capped panel for an item that merges into nothing. It stores tid so the panel and
	/// the list highlight agree, and shows a second property row only when a mount item has more
	/// than one property.
	/// </summary>
	void ShowCloseUI(int tid)
	{
		Item item = DBStore.instance.getItem(tid);
		this.tid = tid;
		switch(item.ItemType)
		{
			case 5:{
				SanGuo.DB.Gem gem = DBStore.instance.getGem(tid);

				maxObj =  Game.GetResourceManager().GetIconByKey(maxObj, tid, IconType.GemIcon, 10, IconSize.Fine);
				maxObj.transform.parent = maxObjPar;
				maxObj.transform.localPosition = Vector3.zero;
				maxObj.transform.localScale = Vector3.one;	

				UIEventListener.Get(maxObj).onClick = MSGItemTips;

				maxItemName.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
				maxItemPName1.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(CommonDefine.PropertyType(gem.PropID).name));
				maxItemPValue1.text = string.Format("[b]{0}[-]", gem.PropValue);
				
				maxItemPName2.gameObject.SetActive(false);
				maxItemPValue2.gameObject.SetActive(false);
				
				maxTipe.text = Game.GetLanguageByKey("EquipUI000040");

			}break;
			case 6:{
				MountsEquip mountsEquip = DBStore.instance.getMountsEquip(tid);

				maxObj =  Game.GetResourceManager().GetIconByKey(maxObj, tid, IconType.MountEquipIcon, 10, IconSize.Fine);
				maxObj.transform.parent = maxObjPar;
				maxObj.transform.localPosition = Vector3.zero;
				maxObj.transform.localScale = Vector3.one;
				
				UIEventListener.Get(maxObj).onClick = MSGItemTips;

				maxItemName.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
				maxItemPName1.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(CommonDefine.PropertyType(mountsEquip.Prop[0].id).name));
				maxItemPValue1.text = string.Format("[b]{0}[-]", mountsEquip.Prop[0].count);
				if(mountsEquip.Prop.Count != 1)
				{
					maxItemPName2.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(CommonDefine.PropertyType(mountsEquip.Prop[1].id).name));
					maxItemPValue2.text = string.Format("[b]{0}[-]", mountsEquip.Prop[1].count);
					maxItemPName2.gameObject.SetActive(true);
					maxItemPValue2.gameObject.SetActive(true);
				}
				else 
				{
					maxItemPName2.gameObject.SetActive(false);
					maxItemPValue2.gameObject.SetActive(false);
				}
				maxTipe.text = Game.GetLanguageByKey("EquipUI000041");

			}break;
		}
	}

	/// <summary>
	/// Animates the current result icon away and then rebuilds the list from the bag. MoveItem must
	/// run before the rebuild, because the rebuild can replace gemFinishedObj, the icon it clones.
	/// </summary>
	public void RefreshGemData(int tid)
	{
		if(DBStore.instance.getItem(tid) != null)
			switch(DBStore.instance.getItem(tid).ItemType)
			{
				case 5:{
					MoveItem();
					SelectGemTypeEqual(tid, true);
				}break;
				case 6:{
					MoveItem();
					SelectMountEquipType(tid, true);
				}break;
			}

	}

	/// <summary>
	/// Clones the result icon under movePar, fades every widget in it to zero alpha and scales it
	/// to 0.8 over 0.3 s while iTween moves it. The target is the result icon's world x with y and
	/// z set to 0, converted into this window's local space. The clone is destroyed on completion.
	/// </summary>
	void MoveItem()
	{
		PlayerEff();
		
		// Needs gemFinishedObj from an earlier ShowGemCurrentItem or ShowMountEquipCurrentItem
		// call.
		GameObject clone = GameObject.Instantiate(gemFinishedObj);
		clone.transform.parent = movePar.transform;
		clone.transform.position = gemFinishedObj.transform.position;
		clone.transform.localScale = Vector3.one;
		Transform[] widgets = clone.GetComponentsInChildren<Transform>();


		for (int i = 0; i < widgets.Length; i++)
		{
			if(widgets[i].GetComponent<UIWidget>() != null)
				TweenAlpha.Begin(widgets[i].gameObject, 0.3f, 0.0f, 0.0f);
		}

		TweenScale.Begin(clone, 0.3f, new Vector3 (0.8F, 0.8F, 0.8F));
		Hashtable ht = new Hashtable ();
		ht.Add("position",transform.InverseTransformPoint(new Vector3(gemFinishedObj.transform.position.x,0,0)));
		ht.Add("time",0.3f);
		ht.Add("islocal",true);
		// iTween calls this method by name on oncompletetarget, so renaming MoveOverItemOver stops
		// the clones from being destroyed.
		ht.Add("oncomplete","MoveOverItemOver");
		ht.Add("oncompletetarget",gameObject);
		ht.Add("oncompleteparams",clone);
		iTween.MoveTo(clone,ht);
	}

	void MoveOverItemOver(GameObject go)
	{
		GameObject.Destroy(go);
	}

	/// <summary>
	/// Keeps bag entries of the same item type whose gem has the same PropID as tid, with their
	/// owned counts. If tid itself is found it becomes the selection. If the bag has no key equal
	/// to tid, the first match in bag iteration order is selected instead. That happens before
	/// sorting, so it is not necessarily the highest level. With no match at all, tmpGem.gem stays
	/// null and nothing on screen changes.
	/// </summary>
	void SelectGemTypeEqual(int tid, bool bl = false)
	{
		gemList.Clear();
		GemItemData tmpGem = new GemItemData();
		PlayerBagProxy bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
		SanGuo.DB.Gem currentGem = DBStore.instance.getGem(tid);
		Item currentItem = DBStore.instance.getItem(tid);
		foreach(KeyValuePair<uint, PlayerBagProxy.PackItem> item in bagProxy.packItems)
		{
			if(item.Value.clientInfo.ItemType == currentItem.ItemType)
			{
				SanGuo.DB.Gem gem = DBStore.instance.getGem(item.Value.clientInfo.ItemID);
				if(gem != null && gem.PropID == currentGem.PropID)
				{
					GemItemData gemData = new GemItemData();
					gemData.gem = gem;
					gemData.sum = (int)item.Value.serverInfo.count;
					gemList.Add(gemData);

					if(gem.ID ==  tid)
						tmpGem = gemData;
				}
			}
		}
		if(!bagProxy.packItems.ContainsKey((uint)tid))
		{
			if(gemList.Count != 0)
				tmpGem = gemList[0];
		}
		// Sorting comes after the selection is taken; the selection is a copy of the struct, so
		// reordering the list does not change it.
		if(gemList.Count > 1)
			gemList.Sort(SortGem);


		if(tmpGem.gem != null)
		{
			this.tid = tmpGem.gem.ID;

			NewShowGemItem(gemList, tmpGem.gem.ID, bl);
			
			// A CombineResult of 0 marks a gem that cannot be merged further, so the capped panel
			// replaces the merge panel.
			if(DBStore.instance.getItem(tmpGem.gem.ID).CombineResult != 0)
			{
				ifMax = false;
				ShowGemCurrentItem(tmpGem);
				openUI.SetActive(true);
				closeUI.gameObject.SetActive(false);
			}
			else 
			{
				ifMax = true;
				ShowCloseUI(tmpGem.gem.ID);
				openUI.SetActive(false);
				closeUI.gameObject.SetActive(true);
			}
		}
	}	

	/// <summary>
	/// Returns b minus a, so higher levels sort first: a at level 3 and b at level 5 gives 2,
	/// placing b ahead.
	/// </summary>
	int SortGem(GemItemData a, GemItemData b)
	{
		return b.gem.Level - a.gem.Level;
	}

	/// <summary>
	/// Same flow as SelectGemTypeEqual, but equipment is grouped by matching slot instead of
	/// property id.
	/// </summary>
	void SelectMountEquipType(int tid, bool bl = false)
	{
		mountList.Clear();
		MountEquipData tmpMount = new MountEquipData();
		PlayerBagProxy bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
		MountsEquip currentMount = DBStore.instance.getMountsEquip(tid);
		Item currentItem = DBStore.instance.getItem(tid);
		foreach(KeyValuePair<uint, PlayerBagProxy.PackItem> item in bagProxy.packItems)
		{
			if(item.Value.clientInfo.ItemType == currentItem.ItemType)
			{
				MountsEquip mount = DBStore.instance.getMountsEquip(item.Value.clientInfo.ItemID);
				if(mount != null && mount.slot == currentMount.slot)
				{
					MountEquipData mountData = new MountEquipData();
					mountData.equip = mount;
					mountData.sum = (int)item.Value.serverInfo.count;
					mountList.Add(mountData);
					if(mount.ID == tid) 
						tmpMount = mountData;

				}
			}
		}
		
		if(!bagProxy.packItems.ContainsKey((uint)tid))
		{
			if(mountList.Count != 0)
				tmpMount = mountList[0];
		}
		if(mountList.Count > 1)
			mountList.Sort(SortMountEquip);
		
		if(tmpMount.equip != null)
		{
			this.tid = tmpMount.equip.ID;

			NewShowMountEquipItem(mountList, tmpMount.equip.ID, bl);
			
			if(DBStore.instance.getItem(tmpMount.equip.ID).CombineResult != 0)
			{
				ifMax = false;
				ShowMountEquipCurrentItem(tmpMount);
				openUI.SetActive(true);
				closeUI.gameObject.SetActive(false);
			}
			else 
			{
				ifMax = true;
				ShowCloseUI(tmpMount.equip.ID);
				openUI.SetActive(false);
				closeUI.gameObject.SetActive(true);
			}
			
		}
	}	



	/// <summary>
	/// Highest level first, in the same way as SortGem.
	/// </summary>
	int SortMountEquip(MountEquipData a, MountEquipData b)
	{
		return b.equip.Level - a.equip.Level;
	}

	/// <summary>
	/// Page count is the ceiling of num over EachTypeNum. For example, 7 entries at 4 per row gives
	/// 7 % 4 = 3, then (7 + 1) / 4 = 2 rows, and 8 entries give exactly 2. An empty list gives 0
	/// rows. The wrap restarts at row 0 with InitGemItemDataMain as its row callback.
	/// </summary>
	void NewShowGemItem(List<GemItemData> gem, int index, bool bl = false)
	{
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		num = gem.Count;
		if(num % EachTypeNum == 0)
			wrap.maxNum = num / EachTypeNum;
		else 
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		if(num <= EachTypeNum && num > 0)
			wrap.maxNum = 1;
		wrap.first = 0;
		wrap.updateItemCallback = InitGemItemDataMain;
		wrap.Reset(false);
		
		// With two rows or fewer the scroll view is switched off; with more it is switched back
		// on.
		if(wrap.maxNum <= 2)
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		else wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		
		
	}

	/// <summary>
	/// Row callback. Row index times EachTypeNum gives the flat position of the row's first cell.
	/// The child named "Item" is that first cell, and siblings named Item0, Item1 and so on hold
	/// the following entries. A missing sibling is cloned from the first cell once and shifted
	/// right by (i + 1) * EachTypeSpacing. For example, at 4 per row, row 2 shows entries 8 to 11,
	/// and any cell at position num or beyond is hidden.
	/// </summary>
	void InitGemItemDataMain(GameObject item, int index)
	{
		// The row is named after its index.
		item.name = index.ToString();
		List<bool> cellExists = new List<bool>();
		GameObject gemItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
		List<GameObject> gemObjList = new List<GameObject>();
		for(int i = 0; i < EachTypeNum - 1; i ++)
		{
			cellExists.Add(false);
		}
		Transform tra = gemItem.transform.parent;
		for(int i = 0; i < tra.childCount; i ++)
		{
			GameObject child = tra.GetChild(i).gameObject;
			for(int j = 0; j < EachTypeNum; j ++)
			{
				if(child.name.Contains("Item" + j))
				{
					cellExists[j] = true;
					gemObjList.Add(child);
				}
			}
		}
		// Clones are created only on first use, so later refreshes reuse the same cells, and their
		// colliders get the gem click handler.
		for(int i = 0; i < cellExists.Count; i ++)
		{
			if(!cellExists[i])
			{
				GameObject cell = GameObject.Instantiate(gemItem);
				cell.transform.parent = gemItem.transform.parent;
				cell.transform.localPosition = new Vector3(gemItem.transform.localPosition.x + ((i + 1) * EachTypeSpacing), gemItem.transform.localPosition.y, gemItem.transform.localPosition.z);
				cell.transform.localScale = Vector3.one;
				cell.name = "Item" + i;
				cellExists[i] = true;
				gemObjList.Add(cell);

				BoxCollider[] objColliders = cell.gameObject.GetComponentsInChildren<BoxCollider>();
				foreach(BoxCollider col in objColliders) 
					UIEventListener.Get(col.gameObject).onClick = MSGGemItem;
			}
		}
		
		index *= EachTypeNum;
		InitGemItemData(gemItem, index);
		for(int i = 0; i < gemObjList.Count; i ++)
		{
			if(index + i + 1 >= num)
				gemObjList[i].SetActive(false);
			else 
			{
				gemObjList[i].SetActive(true);
				InitGemItemData(gemObjList[i], i + index + 1);
			}
		}
		
	}
	/// <summary>
	/// Writes the flat position into the cell's UILabel and reuses the cell's BtnIcon child when
	/// present, so a refresh doesn't stack icons. The icon is renamed BtnIcon so the next refresh
	/// finds it again.
	/// </summary>
	void InitGemItemData(GameObject item, int index)
	{
		item.GetComponent<UILabel>().text = index.ToString();
		bool iconReused = false;
		GameObject uiIcon = null;
		Transform itemTransform = item.transform;
		GemItemData gem = gemList[index];
		for (int j = 0; j < itemTransform.childCount; j++)
		{
			GameObject child = itemTransform.GetChild(j).gameObject;
			if(child.name.Contains("BtnIcon"))
			{
				uiIcon = Game.GetResourceManager().GetIconByKey(child, gem.gem.ID, IconType.GemIcon, 10, IconSize.Fine);
				iconReused = true;
			}
		}
		if (!iconReused)
		{
			uiIcon = Game.GetResourceManager().GetIconByKey(uiIcon, gem.gem.ID, IconType.GemIcon, 10, IconSize.Fine);			
		}
		
		// The checked frame follows tid, which is why the click handlers set tid before calling
		// wrap.RefreshList.
		if(tid == gem.gem.ID)
			uiIcon.GetComponent<UIIconManager>().ShowCheckedFrame(true);
		else uiIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		
		uiIcon.transform.parent = item.transform;
		uiIcon.transform.localPosition = Vector3.zero;
		uiIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		uiIcon.GetComponent<UIIconManager>().SetIconCount(gem.sum);
		
		uiIcon.name = "BtnIcon";
		UIEventListener.Get(uiIcon).onClick = MSGGemItem;
		// Adds a UIDragScrollView so a drag that starts on an icon still scrolls the list; in both
		// cases it is pointed at the wrap's parent scroll view.
		if(uiIcon.GetComponent<UIDragScrollView>() == null)
		{
			uiIcon.gameObject.AddComponent<UIDragScrollView>();
			uiIcon.GetComponent<UIDragScrollView>().scrollView = wrap.transform.parent.GetComponent<UIScrollView>();
		}
		else uiIcon.GetComponent<UIDragScrollView>().scrollView = wrap.transform.parent.GetComponent<UIScrollView>();
	}

	
	



	/// <summary>
	/// Same paging arithmetic as NewShowGemItem. The starting row comes from integer division of
	/// the entry count by the passed id, and the scroll view's enabled state is not changed here.
	/// </summary>
	void NewShowMountEquipItem(List<MountEquipData> mount, int index, bool bl = false)
	{	
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		num = mount.Count;
		if(num % EachTypeNum == 0)
			wrap.maxNum = num / EachTypeNum;
		else 
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		if(num <= EachTypeNum && num > 0)
			wrap.maxNum = 1;
		wrap.first = mount.Count / index;
		wrap.updateItemCallback = InitMountEquipItemDataMain;
		wrap.Reset(false);
		
	}
	
	/// <summary>
	/// Same cell layout as InitGemItemDataMain, but clicks go to MSGMountEquipItem and the row
	/// keeps its name.
	/// </summary>
	void InitMountEquipItemDataMain(GameObject item, int index)
	{
		List<bool> cellExists = new List<bool>();
		GameObject mountItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
		List<GameObject> mountObjList = new List<GameObject>();
		for(int i = 0; i < EachTypeNum - 1; i ++)
		{
			cellExists.Add(false);
		}
		Transform tra = mountItem.transform.parent;
		for(int i = 0; i < tra.childCount; i ++)
		{
			GameObject child = tra.GetChild(i).gameObject;
			for(int j = 0; j < EachTypeNum; j ++)
			{
				if(child.name.Contains("Item" + j))
				{
					cellExists[j] = true;
					mountObjList.Add(child);
				}
			}
		}
		for(int i = 0; i < cellExists.Count; i ++)
		{
			if(!cellExists[i])
			{
				GameObject cell = GameObject.Instantiate(mountItem);
				cell.transform.parent = mountItem.transform.parent;
				cell.transform.localPosition = new Vector3(mountItem.transform.localPosition.x + ((i + 1) * EachTypeSpacing), mountItem.transform.localPosition.y, mountItem.transform.localPosition.z);
				cell.transform.localScale = Vector3.one;
				cell.name = "Item" + i;
				cellExists[i] = true;
				mountObjList.Add(cell);
				
				BoxCollider[] objColliders = cell.gameObject.GetComponentsInChildren<BoxCollider>();
				foreach(BoxCollider col in objColliders) 
					UIEventListener.Get(col.gameObject).onClick = MSGMountEquipItem;
			}
		}
		
		index *= EachTypeNum;
		InitMountEquipItemData(mountItem, index);
		for(int i = 0; i < mountObjList.Count; i ++)
		{
			if(index + i + 1 >= num)
				mountObjList[i].SetActive(false);
			else 
			{
				mountObjList[i].SetActive(true);
				InitMountEquipItemData(mountObjList[i], i + index + 1);
			}
		}
		
	}
	/// <summary>
	/// Like InitGemItemData, but it uses equipment icons at full scale and adds no drag-scroll
	/// component.
	/// </summary>
	void InitMountEquipItemData(GameObject item, int index)
	{
		item.GetComponent<UILabel>().text = index.ToString();
		bool iconReused = false;
		GameObject uiIcon = null;
		Transform itemTransform = item.transform;
		MountEquipData mount = mountList[index];
		for (int j = 0; j < itemTransform.childCount; j++)
		{
			GameObject child = itemTransform.GetChild(j).gameObject;
			if(child.name.Contains("BtnIcon"))
			{
				uiIcon = Game.GetResourceManager().GetIconByKey(child, mount.equip.ID, IconType.MountEquipIcon, 10, IconSize.Fine);
				iconReused = true;
			}
		}
		if (!iconReused)
		{
			uiIcon = Game.GetResourceManager().GetIconByKey(uiIcon, mount.equip.ID, IconType.MountEquipIcon, 10, IconSize.Fine);			
		}
		
		if(tid == mount.equip.ID)
			uiIcon.GetComponent<UIIconManager>().ShowCheckedFrame(true);
		else uiIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		
		uiIcon.transform.parent = item.transform;
		uiIcon.transform.localPosition = Vector3.zero;
		uiIcon.transform.localScale = Vector3.one;
		uiIcon.GetComponent<UIIconManager>().SetIconCount(mount.sum);
		
		uiIcon.name = "BtnIcon";
		UIEventListener.Get(uiIcon).onClick = MSGMountEquipItem;
	}


	/// <summary>
	/// Sets up the merge panel for one gem. If the bag holds at least one recipe's worth, the
	/// material icon shows CombineCount and quantity starts at 1. Otherwise it shows what is owned,
	/// quantity is 0 and all three counter buttons are disabled. maxQuantity is the smaller of sum
	/// / CombineCount and MaxUse. For example, 17 owned, 3 per merge and a MaxUse of 4 give 5,
	/// capped to 4.
	/// </summary>
	void ShowGemCurrentItem(GemItemData gem)
	{
		if(gem.gem == null) return;
		Item gemItem = DBStore.instance.getItem(gem.gem.ID);
		price = gemItem.CombineCount;

		if(gem.sum >= gemItem.CombineCount)
		{
			gemMaterialObj = ShowGemMainItem(gem.gem.ID, gemItem.CombineCount, gemMaterialObj, gemMaterial);
			UIEventListener.Get(gemMaterialObj).onClick = MSGItemTips;
			consumeNum = gemItem.CombineCount;
			quantity = 1;
			number.text = quantity.ToString();
			subtractBtn.GetComponent<BoxCollider>().enabled = false;
			subtractBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
		else 
		{
			gemMaterialObj = ShowGemMainItem(gem.gem.ID, gem.sum, gemMaterialObj, gemMaterial);
			UIEventListener.Get(gemMaterialObj).onClick = MSGItemTips;
			quantity = 0;
			number.text = quantity.ToString();
			addBtn.GetComponent<BoxCollider>().enabled = false;
			maxBtn.GetComponent<BoxCollider>().enabled = false;
			subtractBtn.GetComponent<BoxCollider>().enabled = false;
			
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
			subtractBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
		ShowGemMainData(gem.gem.ID, gemMaterialName, gemMaterialPValue, gemMaterialLv, gemMaterialPName);
		
		// A count of 0 hides the result icon's number until a counter handler sets one.
		gemFinishedObj = ShowGemMainItem(gemItem.CombineResult, 0, gemFinishedObj, gemFinished);
		UIEventListener.Get(gemFinishedObj).onClick = MSGItemTips;
		ShowGemMainData(gemItem.CombineResult, gemFinishedName, gemFinishedPValue, gemFinishedLv, gemFinishedPName);

		int mergeCount = gem.sum / gemItem.CombineCount;
		if(mergeCount > gemItem.MaxUse)
			maxQuantity = gemItem.MaxUse;
		else maxQuantity = mergeCount;
		
		// Add and max are enabled only when more than one merge is possible; with exactly one
		// possible, this method leaves them as they were.
		if(maxQuantity > 1)
		{
			addBtn.GetComponent<BoxCollider>().enabled = true;
			maxBtn.GetComponent<BoxCollider>().enabled = true;
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
		}


		// When max is enabled, whether it was enabled here or was already on, MSGMax jumps
		// quantity to maxQuantity and disables add and max once that is reached. It also plays the
		// click sound.
		if(maxBtn.GetComponent<BoxCollider>().enabled)
			MSGMax(null);
	}

	/// <summary>
	/// Mount counterpart of ShowGemCurrentItem. The owned count for the material panel is looked up
	/// again in mountList, while maxQuantity uses the passed entry's sum. There is no MSGMax call
	/// at the end, so quantity starts at 1 here.
	/// </summary>
	void ShowMountEquipCurrentItem(MountEquipData mount)
	{
		if(mount.equip == null) return;
		MountEquipData tmpMount = mountList.Find((MountEquipData d) => {
			return d.equip.ID == mount.equip.ID;
		});
		Item mountEquipItem = DBStore.instance.getItem(mount.equip.ID);
		price = mountEquipItem.CombineCount;

		if(tmpMount.sum >= mountEquipItem.CombineCount)
		{
			gemMaterialObj = ShowMountMainItem(mount.equip.ID, mountEquipItem.CombineCount, gemMaterialObj, gemMaterial);
			UIEventListener.Get(gemMaterialObj).onClick = MSGItemTips;
			consumeNum = mountEquipItem.CombineCount;
			quantity = 1;
			
			number.text = quantity.ToString();
			subtractBtn.GetComponent<BoxCollider>().enabled = false;
			subtractBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
		else 
		{
			gemMaterialObj = ShowMountMainItem(mount.equip.ID, tmpMount.sum, gemMaterialObj, gemMaterial);
			UIEventListener.Get(gemMaterialObj).onClick = MSGItemTips;
			quantity = 0;
			number.text = quantity.ToString();
			addBtn.GetComponent<BoxCollider>().enabled = false;
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
			maxBtn.GetComponent<BoxCollider>().enabled = false;
			subtractBtn.GetComponent<BoxCollider>().enabled = false;
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
			subtractBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
		ShowMountData(tmpMount.equip.ID, gemMaterialName, gemMaterialPValue, gemMaterialLv, gemMaterialPName, mountMaterialPName, mountMaterialPValue);
		
		gemFinishedObj = ShowMountMainItem(mountEquipItem.CombineResult, 0, gemFinishedObj, gemFinished);
		UIEventListener.Get(gemFinishedObj).onClick = MSGItemTips;
		ShowMountData(mountEquipItem.CombineResult, gemFinishedName, gemFinishedPValue, gemFinishedLv, gemFinishedPName, mountFinishedPName, mountFinishedPValue);

		int mergeCount = mount.sum / mountEquipItem.CombineCount;
		if(mergeCount > mountEquipItem.MaxUse)
			maxQuantity = mountEquipItem.MaxUse;
		else maxQuantity = mergeCount;
		
		if(maxQuantity > 1)
		{
			addBtn.GetComponent<BoxCollider>().enabled = true;
			maxBtn.GetComponent<BoxCollider>().enabled = true;
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
		}
		else
		{
			addBtn.GetComponent<BoxCollider>().enabled = false;
			maxBtn.GetComponent<BoxCollider>().enabled = false;
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
	}

	/// <summary>
	/// Reuses icon when possible and returns the icon to use, so callers must store the return
	/// value. Setting UIIconManager.tid is what lets MSGItemTips, MSGGemItem and MSGMountEquipItem
	/// tell which item was clicked. A sum of 0 hides the count label.
	/// </summary>
	GameObject ShowGemMainItem(int tid, int sum, GameObject icon, Transform objPar)
	{
		icon = Game.GetResourceManager().GetIconByKey(icon, tid, IconType.GemIcon, 10, IconSize.Fine);
		icon.transform.parent = objPar;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager>().tid = tid;
		if(sum != 0)
			icon.GetComponent<UIIconManager>().SetIconCount(sum);
		else icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);

		return icon;
	}

	/// <summary>
	/// Same placement as ShowGemMainItem, with an equipment icon. UIIconManager.tid is not assigned
	/// here, so tips read whatever tid the icon already carries.
	/// </summary>
	GameObject ShowMountMainItem(int tid, int sum, GameObject icon, Transform objPar)
	{
		icon = Game.GetResourceManager().GetIconByKey(icon, tid, IconType.MountEquipIcon, 10, IconSize.Fine);
		icon.transform.parent = objPar;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one;
		if(sum != 0)
			icon.GetComponent<UIIconManager>().SetIconCount(sum);
		else icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
		
		return icon;		
	}

	/// <summary>
	/// Fills one side of the gem panel. It always hides all four second-property labels, whichever
	/// labels it is passed, because gems have a single property.
	/// </summary>
	void ShowGemMainData(int tid, UILabel name, UILabel value, UILabel lv, UILabel valueName)
	{
		SanGuo.DB.Gem gem = DBStore.instance.getGem(tid);
		Item item = DBStore.instance.getItem(tid);

		valueName.text = Game.GetLanguageByKey(CommonDefine.PropertyType(gem.PropID).name);
		lv.text = "Lv." + gem.Level.ToString();
		name.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
		value.text = gem.PropValue.ToString();
		
		mountMaterialPName.gameObject.SetActive(false);
		mountMaterialPValue.gameObject.SetActive(false);
		mountFinishedPName.gameObject.SetActive(false);
		mountFinishedPValue.gameObject.SetActive(false);
	}

	/// <summary>
	/// Fills one side of the mount panel. The second property labels are shown only when Prop has
	/// more than one entry, and Prop[0] is read in both cases.
	/// </summary>
	void ShowMountData(int tid, UILabel name, UILabel value, UILabel lv, UILabel valueName, UILabel mountName, UILabel mountValue)
	{
		MountsEquip mountsEquip = DBStore.instance.getMountsEquip(tid);
		Item item = DBStore.instance.getItem(tid);

		name.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
		lv.text = "Lv." + mountsEquip.Level.ToString();
		if(mountsEquip.Prop.Count == 1)
		{
			valueName.text = Game.GetLanguageByKey(CommonDefine.PropertyType(mountsEquip.Prop[0].id).name);
			mountName.gameObject.SetActive(false);
			value.text = mountsEquip.Prop[0].count.ToString();
			mountValue.gameObject.SetActive(false);
		} 
		else
		{
			valueName.text = Game.GetLanguageByKey(CommonDefine.PropertyType(mountsEquip.Prop[0].id).name);
			mountName.text = Game.GetLanguageByKey(CommonDefine.PropertyType(mountsEquip.Prop[1].id).name);
			mountName.gameObject.SetActive(true);
			value.text = mountsEquip.Prop[0].count.ToString();
			mountValue.gameObject.SetActive(true);
			mountValue.text = mountsEquip.Prop[1].count.ToString();
		}
	}

	void AddEvent()
	{
		UIEventListener.Get(close).onClick = MSGClose;
		UIEventListener.Get(subtractBtn).onClick = MSGSubtract;
		UIEventListener.Get(addBtn).onClick = MSGAdd;
		UIEventListener.Get(maxBtn).onClick = MSGMax;
		UIEventListener.Get(compoundBtn).onClick = MSGCompound;
	}

	/// <summary>
	/// Opens the tip for the tid stored on the clicked icon; does nothing if the VIP proxy can't be
	/// retrieved.
	/// </summary>
	void MSGItemTips(GameObject go)
	{
		VIPProxy p = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
		if(p != null)
		{
			p.OpenTipById(go.GetComponent<UIIconManager>().tid);
		}
	}

	/// <summary>
	/// Steps quantity down by one and consumeNum down by price. For example, with price 3, going
	/// from 3 and 9 gives 2 and 6. Subtract switches itself off at 1, so this button cannot take
	/// quantity to 0, and add and max come back on below maxQuantity.
	/// </summary>
	void MSGSubtract(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039, 0f);

		quantity --;
		consumeNum -= price;
		
		number.text = quantity.ToString();
		gemMaterialObj.GetComponent<UIIconManager>().SetIconCount(consumeNum);
		gemFinishedObj.GetComponent<UIIconManager>().SetIconCount(quantity);
		if(quantity <= 1)
		{
			subtractBtn.GetComponent<BoxCollider>().enabled = false;
			subtractBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
		if(quantity < maxQuantity)
		{
			addBtn.GetComponent<BoxCollider>().enabled = true;
			maxBtn.GetComponent<BoxCollider>().enabled = true;
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
		}

	}

	/// <summary>
	/// Mirror of MSGSubtract: consumeNum rises by price, add and max switch off when maxQuantity is
	/// reached, and subtract switches on above 1.
	/// </summary>
	void MSGAdd(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039, 0f);
		
		consumeNum += price;
		quantity ++;
		number.text = quantity.ToString();
		gemMaterialObj.GetComponent<UIIconManager>().SetIconCount(consumeNum);
		gemFinishedObj.GetComponent<UIIconManager>().SetIconCount(quantity);
		if(quantity >= maxQuantity)
		{
			addBtn.GetComponent<BoxCollider>().enabled = false;
			maxBtn.GetComponent<BoxCollider>().enabled = false;
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
		if(quantity > 1)
		{
			subtractBtn.GetComponent<BoxCollider>().enabled = true;
			subtractBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
		}
	}

	/// <summary>
	/// Also called with null from ShowGemCurrentItem, which works because the argument is not read.
	/// For example, price 3 and maxQuantity 4 give consumeNum 12.
	/// </summary>
	void MSGMax(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039, 0f);
		consumeNum = price * maxQuantity;
		quantity = maxQuantity;
		number.text = quantity.ToString();
		gemMaterialObj.GetComponent<UIIconManager>().SetIconCount(consumeNum);
		gemFinishedObj.GetComponent<UIIconManager>().SetIconCount(quantity);
		if(quantity >= maxQuantity)
		{
			addBtn.GetComponent<BoxCollider>().enabled = false;
			maxBtn.GetComponent<BoxCollider>().enabled = false;
			addBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
			maxBtn.GetComponent<UI_MountButton>().SetButtonSp(true);
		}
		if(quantity > 1)
		{
			subtractBtn.GetComponent<BoxCollider>().enabled = true;
			subtractBtn.GetComponent<UI_MountButton>().SetButtonSp(false);
		}
	}

	/// <summary>
	/// Mount equipment whose result level is above the current mount's MaxLevel opens the warning
	/// window and stops; only its confirm button sends the request then. Gems skip this check. The
	/// warning handlers are rebound each time, which stays harmless because each is a single
	/// assignment.
	/// </summary>
	void MSGCompound(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039, 0f);
		if(DBStore.instance.getItem(tid).ItemType == 6)
		{
			MountProxy proxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if(DBStore.instance.getMountsEquip(DBStore.instance.getItem(tid).CombineResult).Level > DBStore.instance.getMounts(proxy.mountBaseInfo.tid).MaxLevel)
			{
				tipsBeyondWnd.gameObject.SetActive(true);
				UIEventListener.Get(tipsBg).onClick = MSGTipsClose;
				UIEventListener.Get(tipsClose).onClick = MSGTipsClose;
				UIEventListener.Get(tipsConfirm).onClick = MSGTipsConfirm;
				return;
				
			}
		}
		// A quantity of 0 means not enough materials for one merge, so a tip naming the item is
		// shown instead of a request.
		if(quantity != 0)
			PlayerBagProxy.SendCombineItem((uint)tid, (uint)quantity, price);
		else Facade.Instance.SendNotification(NotifyName.ShowTip, Game.GetLanguageByKeyValue("MountsCode00000002", Game.GetLanguageByKey(DBStore.instance.getItem(tid).ItemName)));
	}

	void MSGTipsClose(GameObject go)
	{
		tipsBeyondWnd.gameObject.SetActive(false);
	}

	/// <summary>
	/// Sends the same request as MSGCompound but without the level check, since the player has
	/// accepted the warning.
	/// </summary>
	void MSGTipsConfirm(GameObject go)
	{
		tipsBeyondWnd.gameObject.SetActive(false);
		if(quantity != 0)
			PlayerBagProxy.SendCombineItem((uint)tid, (uint)quantity, price);
		else Facade.Instance.SendNotification(NotifyName.ShowTip, Game.GetLanguageByKeyValue("MountsCode00000002", Game.GetLanguageByKey(DBStore.instance.getItem(tid).ItemName)));
	}

	/// <summary>
	/// Stops and hides the merge effect, then looks up the clicked entry by the tid on its icon. It
	/// switches to the merge or capped panel, and redraws the list so the checked frame moves to
	/// the new tid.
	/// </summary>
	void MSGGemItem(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039, 0f);
		eff1.isPlaying = false;
		eff1.gameObject.SetActive(false);
		GemItemData ger = gemList.Find((GemItemData g) => {
			return g.gem.ID == go.GetComponent<UIIconManager>().tid;
		});
		this.tid = ger.gem.ID;
		if(DBStore.instance.getItem(ger.gem.ID).CombineResult != 0)
		{
			ifMax = false;
			ShowGemCurrentItem(ger);
			openUI.SetActive(true);
			closeUI.gameObject.SetActive(false);
			
		}
		else 
		{
			ifMax = true;
			ShowCloseUI(ger.gem.ID);
			openUI.SetActive(false);
			closeUI.gameObject.SetActive(true);
		}
		
		wrap.RefreshList();
	}

	/// <summary>
	/// Same flow as MSGGemItem for mount equipment.
	/// </summary>
	void MSGMountEquipItem(GameObject go)
	{

		Game.GetAudioManager().PlayUIAudio(700039, 0f);
		eff1.isPlaying = false;
		eff1.gameObject.SetActive(false);
		MountEquipData equip = mountList.Find((MountEquipData g) => {
			return g.equip.ID == go.GetComponent<UIIconManager>().tid;
		});
		this.tid = equip.equip.ID;
		if(DBStore.instance.getItem(equip.equip.ID).CombineResult != 0)
		{
			ifMax = false;
			ShowMountEquipCurrentItem(equip);
			openUI.SetActive(true);
			closeUI.gameObject.SetActive(false);
			
		}
		else 
		{
			ifMax = true;
			ShowCloseUI(equip.equip.ID);
			openUI.SetActive(false);
			closeUI.gameObject.SetActive(true);
		}
		wrap.RefreshList();
	}

	/// <summary>
	/// Closes the window by name through the UI manager, with its own sound instead of the click
	/// sound.
	/// </summary>
	void MSGClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		Game.GetUIManager().CloseWnd(GemCompoundWnd.NAME, false);
	}

}
