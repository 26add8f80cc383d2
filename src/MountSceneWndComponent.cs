/*
 * Drives the mount screen by holding the current MountBaseInfo and its tid, pushing that data into
 * the centre panel (model, stars, gear slots, power) and the right panel, and wiring the screen's
 * buttons to handlers through NGUI's UIEventListener. The public Set and Refresh methods are the
 * entry points. Each one stores the info before anything else, so later handlers such as the
 * upgrade and preview calls read the latest tid, and most then call AddEventList to bind clicks
 * again. A click on a gear slot checks the slot's lock, its current item and the bag, then shows a
 * hint, sends an unequip request or opens the inlay window. Preview and skin change switch between
 * the main view and the preview view.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class MountSceneWndComponent : MonoBehaviour {

	public UI_MountCentreWnd centreWnd;
	public UI_MountProperty propertyWnd;
	public UI_MountRightWnd rightWnd;
	
	public UI_MountEquipInlayWnd inlayWnd;
	public UI_MountEquipUpgrade upgradeWnd;
	public GameObject mainWnd;
    public UI_MountPreviewWnd previewWnd;
    public Transform model;
	public GameObject close;
	public GameObject operation;
	public GameObject upgrade;
	public GameObject replace;
	public GameObject returnBtn;
	public GameObject previewBtn;
	public GameObject mountEquipBtn;
	public GameObject BG;
    public UILabel name;
    public Transform star;

    public GameObject explainBtn;
    public GameObject explainObj;
    public GameObject explainClose;

    /// <summary>
    /// Last info handed in by a Set or Refresh call; it starts as an empty instance so ShowPreview
    /// and ChangeSkin have an object to read before any data arrives.
    /// </summary>
    MountBaseInfo mountInfo = new MountBaseInfo();
	
	/// <summary>
	/// Read by MSGMountUpgrade and MSGReplace; nothing in this class assigns equipTid or pos, so
	/// both pass their default of 0.
	/// </summary>
	int equipTid;
	int mountTid;
	int skinId;
	int pos;
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	/// <summary>
	/// Full load: MountCentreData also reloads the 3D model, unlike the Refresh methods, which only
	/// redraw stars, slots and power.
	/// </summary>
	public void SetMountData(MountBaseInfo info)
	{
		mountInfo = info;
		mountTid = info.tid;
		centreWnd.MountCentreData(info);
		rightWnd.SetMountRightData(info);
		// Assigning onClick with = replaces the earlier delegate, so calling this on every refresh
		// does not stack duplicate handlers.
		AddEventList();
	}
	/// <summary>
	/// Redraws slots, stars and power without reloading the model and without touching the right
	/// panel.
	/// </summary>
	public void RefreshMountEquip(MountBaseInfo info)
	{
		mountInfo = info;
		mountTid = info.tid;
        centreWnd.RefreshMountData(info);
        AddEventList();
	}
    /// <summary>
    /// Same centre redraw as RefreshMountEquip plus the right panel, but click handlers are not
    /// bound again.
    /// </summary>
    public void RefreshMount(MountBaseInfo info) {
        mountInfo = info;
        mountTid = info.tid;
        rightWnd.SetMountRightData(info);
        centreWnd.RefreshMountData(info);
    }
	/// <summary>
	/// After an inlay the upgrade window is refreshed too; MSGMountUpgrade ignores its GameObject
	/// argument, so null is passed.
	/// </summary>
	public void RefreshMountEquipInlay(MountBaseInfo info)
    {
		RefreshMountEquip(info);
		MSGMountUpgrade(null);        
	}
	
	/// <summary>
	/// Only the slot icons are redrawn, from the equipment dictionary; stars, power and the right
	/// panel keep their old values.
	/// </summary>
	public void RefreshMountEquipUpgrade(MountBaseInfo info)
    {
		mountInfo = info;
		mountTid = info.tid;
		centreWnd.RefreshMountEquip(info.mountEquip);
		MSGMountUpgrade(null);
        AddEventList();
    }
    /// <summary>
    /// Effect object that RefreshMountFeed restarts on each feed result and ChangeSkin hides.
    /// </summary>
    public GameObject feedObj;
    bool isFeed;
	public void RefreshMountFeed(MountBaseInfo info)
	{
           // Turning it off and then on runs its components' OnDisable and OnEnable again, so it
           // replays even when it was already active.
           feedObj.gameObject.SetActive(false);
           feedObj.gameObject.SetActive(true);
           // When feedBl is false the feed button's collider and full alpha are restored so it can
           // be pressed again; when true the button is left as it is.
           if (info.feedBl == true)
           {

           }
           else
           {
               rightWnd.feedBtn.GetComponent<BoxCollider>().enabled = true;
               rightWnd.feedBtnLb.alpha = 1f;
               rightWnd.feedBtnSp.alpha = 1f;
           }

           // upgradeBl set means the feed raised the tier, so the stored info, the centre panel
           // and the handlers are all updated. Otherwise only the right panel is redrawn and
           // mountInfo keeps its earlier value.
           if (info.upgradeBl == true)
           {
               mountInfo = info;
               mountTid = info.tid;
               centreWnd.RefreshMountData(info);
               rightWnd.SetMountRightData(info);
               AddEventList();
           }
           else
           {
               rightWnd.SetMountRightData(info);
           }
       
	}
	
	void AddEventList()
	{
		RegisterMountFeedEvent();
		RegisterCloseEvent();
		RegisterPreviewEvent();
		RegisterBGEvent();
		RegisterMountEquip();
        RegisterExplainEvent();
	}
	void RegisterMountEquipItemEvent()
	{
		UIEventListener.Get(centreWnd.equip_1.gameObject).onClick = MSGMountEquipItem;
		UIEventListener.Get(centreWnd.equip_2.gameObject).onClick = MSGMountEquipItem;
		UIEventListener.Get(centreWnd.equip_3.gameObject).onClick = MSGMountEquipItem;
		UIEventListener.Get(centreWnd.equip_4.gameObject).onClick = MSGMountEquipItem;
		UIEventListener.Get(centreWnd.equip_5.gameObject).onClick = MSGMountEquipItem;
		UIEventListener.Get(centreWnd.equip_6.gameObject).onClick = MSGMountEquipItem;
	}
	/// <summary>
	/// Click handler for a gear slot. ifBl ends true when any equipment-type bag item, looked up by
	/// its key in the mount equipment table, has a slot equal to this slot's pos. The checks then
	/// run in order: a locked slot shows an unlock hint and returns, a filled slot sends an unequip
	/// request, an empty slot with matching gear opens the inlay window, and otherwise a per-slot
	/// hint keyed MountsUI00000022 is shown.
	/// </summary>
	void MSGMountEquipItem(GameObject go)
	{
		bool ifBl = false;
		
		PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach (var pair in bag.packItems)
        {
            if (pair.Value.clientInfo.ItemType == (int)PlayerBagProxy.BagItemType.HORSE_EQUIP)
            {
               
                // The loop keeps scanning after a match, so every item in the bag is checked on
                // each click.
                SanGuo.DB.MountsEquip equip = DBStore.instance.getMountsEquip((int)pair.Key);
                   
                if (equip.slot == go.GetComponent<UI_MountEquipItem>().pos)
                { 
                    ifBl = true;
                }
            }
        }
         ////处理解锁的需求
        if (go.GetComponent<UI_MountEquipItem>().lockBl == true)
        {
            // Each position fills the hint with the next number and its own text key (pos 1 gives
            // "2", pos 6 gives "7"); a pos outside 1 to 6 sends nothing from this switch.
            switch (go.GetComponent<UI_MountEquipItem>().pos)
            {
                case 1:
                       Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000020",new string[]{"2",Game.GetLanguageByKey("MountsUI00000023")}));
                    break;
                case 2:
                        Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000020",new string[]{"3",Game.GetLanguageByKey("MountsUI00000024")}));
                    break;
                case 3:
                        Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000020",new string[]{"4",Game.GetLanguageByKey("MountsUI00000025")}));
                    break;
                case 4:
                        Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000020",new string[]{"5",Game.GetLanguageByKey("MountsUI00000026")}));
                    break;
                case 5:
                        Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000020",new string[]{"6",Game.GetLanguageByKey("MountsUI00000027")}));
                    break;
                case 6:
                        Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000020",new string[]{"7",Game.GetLanguageByKey("MountsUI00000028")}));
                    break;
            }
            Game.GetAudioManager().PlayUIAudio(1002,0);
            return;
        }

		// A filled slot is emptied on click whatever the bag holds.
		if (go.GetComponent<UI_MountEquipItem>().tid != 0)
        {
			Game.GetAudioManager().PlayUIAudio(1001, 0f);
			MountProxy.SendReqUnMount(go.GetComponent<UI_MountEquipItem>().tid);
        }
		else if (ifBl)
		{

			Game.GetAudioManager().PlayUIAudio(1001,0);
		
			// The slot's tid is always 0 at this point, because a non-zero tid took the branch
			// above.
			inlayWnd.SetMountEquipInlay(mountTid,go.GetComponent<UI_MountEquipItem>().tid,go.GetComponent<UI_MountEquipItem>().pos);
		}
		else 
		{
			Game.GetAudioManager().PlayUIAudio(1002,0);
			switch (go.GetComponent<UI_MountEquipItem>().pos)
			{
				case 1:
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000022",new string[]{Game.GetLanguageByKey("MountsUI00000023")}));
					break;
				case 2:
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000022",new string[]{Game.GetLanguageByKey("MountsUI00000024")}));
					break;
				case 3:
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000022",new string[]{Game.GetLanguageByKey("MountsUI00000025")}));
					break;	
				case 4:
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000022",new string[]{Game.GetLanguageByKey("MountsUI00000026")}));
					break;
				case 5:
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000022",new string[]{Game.GetLanguageByKey("MountsUI00000027")}));
					break;	
				case 6:
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("MountsUI00000022",new string[]{Game.GetLanguageByKey("MountsUI00000028")}));
					break;
			}
		}
	}
	void RegisterMountFeedEvent()
	{
           UIEventListener.Get(rightWnd.feedBtn).onClick = MSGMountFeed;
           UIEventListener.Get(rightWnd.feedBtn).onPress = OnPressMount;
	}
	void MSGMountFeed(GameObject go)
	{
	
	}
	/// <summary>
	/// A press shrinks the feed button to 0.9 scale over 0.2 s; a release brings it back to full
	/// size unless isFeed is set, in which case it stays shrunk.
	/// </summary>
	void OnPressMount(GameObject go,bool isPressed)
	{
		if (isPressed)
		{        
			// Scale down the button
			TweenScale.Begin(rightWnd.feedBtn.gameObject, 0.2f, new Vector3(0.9f,0.9f,0.9f));
		}
		else if (!isFeed)
		{
			// Scale up the button
			TweenScale.Begin(rightWnd.feedBtn.gameObject, 0.2f, Vector3.one);
		}
	}
	
	/// <summary>
	/// Returns the feed button to full size, fades its sprite and label from 1 to 0 over 0.2 s and
	/// enables its collider again; RefreshMountFeed, by contrast, sets alpha straight to 1.
	/// </summary>
	public void MountCrit()
	{
		TweenScale.Begin(rightWnd.feedBtn.gameObject, 0.2f, Vector3.one);
		TweenAlpha.Begin(rightWnd.feedBtnSp.gameObject, 0.2f, 1f, 0f);
		TweenAlpha.Begin(rightWnd.feedBtnLb.gameObject, 0.2f, 1f, 0f);
		rightWnd.feedBtn.GetComponent<BoxCollider>().enabled = true;
	}

	void RegisterUpgradeMount()
	{
		UIEventListener.Get(upgrade).onClick = MSGMountUpgrade;
	}
	/// <summary>
	/// The upgrade window gets the stored mountTid and equipTid; go is never read, so callers may
	/// pass null.
	/// </summary>
	void MSGMountUpgrade(GameObject go)
	{
		upgradeWnd.SetUpgradeData(mountTid, equipTid);
	}
	
	
	void RegisterCloseEvent()
	{
		UIEventListener.Get(close).onClick = MSGClose;
	}
    void RegisterExplainEvent()
    {
        UIEventListener.Get(explainBtn).onClick = MSGShowExplain;
    }
    void MSGExplainClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        explainObj.SetActive(false);
    }
    void MSGShowExplain(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Mount);
    }
	/// <summary>
	/// Closes the mount window, and if the top forced guide step has guideID 101101 it also sends
	/// one more notification; the proxy's topForceGuideStep is null-checked before its id is read.
	/// </summary>
	void MSGClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007,0);
		Game.GetUIManager().CloseWnd(MountWnd.NAME,false);
        GuideProxy proxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (proxy.topForceGuideStep != null && proxy.topForceGuideStep.guideID == 101101)
        {
            Facade.Instance.SendNotification(1310729);
        }
		CloseOperation();
	}
	void RegisterReturnEvent()
	{
		
	}

    /// <summary>
    /// Leaves the preview, hides the feed effect and rebuilds both panels from the stored
    /// mountInfo, including a model reload for its NSkin, so mountInfo must already hold the new
    /// skin.
    /// </summary>
    public void ChangeSkin()
    {
        ClosePreview();
        CloseOperation();
        feedObj.gameObject.SetActive(false);
        centreWnd.MountCentreData(mountInfo);
        rightWnd.SetMountRightData(mountInfo);
    }

	void RegisterPreviewEvent()
	{
		UIEventListener.Get(previewBtn).onClick = MSGPreview;
	}
	public void MSGPreview(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001,0);
		ShowPreview();
		CloseOperation();
	}
	void RegisterReplaceEvent()
	{
		UIEventListener.Get(replace).onClick = MSGReplace;
	}
	void MSGReplace(GameObject go)
	{
		// Opens the inlay window with the stored equipTid and pos rather than values from a
		// clicked slot.
		inlayWnd.SetMountEquipInlay(mountTid,equipTid,pos);
		CloseOperation();
	}

	void RegisterBGEvent()
	{
		UIEventListener.Get(BG).onClick = MSGBG;
	}
	void MSGBG(GameObject go)
	{
		CloseOperation();
	}

	void RegisterMountEquip()
	{
		UIEventListener.Get(mountEquipBtn).onClick = MSGMountEquip;
	}
	/// <summary>
	/// The bag's static buttonState is set to HORSE_ITEMS before OpenWnd, so the value is already
	/// in place when the bag opens.
	/// </summary>
	void MSGMountEquip(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001,0);
		PackageWndComponent.buttonState = PackageWndComponent.ButtonState.HORSE_ITEMS;
		Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME,true,true);
	}
	
	/// <summary>
	/// Hides the main view and shows the preview view, passing it the stored info's skin.
	/// </summary>
	void ShowPreview()
	{
        mainWnd.SetActive(false);
        previewWnd.gameObject.SetActive(true);
        previewWnd.SetMountPreviewData((int)mountInfo.NSkin);
	}
	
	void ClosePreview()
	{
		mainWnd.SetActive(true);
        previewWnd.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// With bl true the layout switches to the next tier: slots 1 to 4, the right panel and the
	/// preview and close buttons are hidden, the name and return button are shown, stars come from
	/// the UpgradeID row, and name, model and stars move right. With false the current tier's stars
	/// and the home positions come back. Slots 5 and 6 are never toggled here.
	/// </summary>
	void ShowPreview(bool bl)
	{
		centreWnd.equip_1.gameObject.SetActive(!bl);
		centreWnd.equip_2.gameObject.SetActive(!bl);
		centreWnd.equip_3.gameObject.SetActive(!bl);
		centreWnd.equip_4.gameObject.SetActive(!bl);
		rightWnd.gameObject.SetActive(!bl);
		name.gameObject.SetActive(bl);
		
		previewBtn.gameObject.SetActive(!bl);
		returnBtn.gameObject.SetActive(bl);
        close.gameObject.SetActive(!bl);

        if (bl)
        {   //预览
            centreWnd.ShowStar(DBStore.instance.getMounts(DBStore.instance.getMounts(mountTid).UpgradeID).Star);
            CalculateMountProperty();
            name.transform.localPosition = new Vector3(150,178,0);
            model.transform.localPosition = new Vector3(100,-53,0);
            star.localPosition = new Vector3(115,220,0);
        }
        else
        {   //完成
            centreWnd.ShowStar(DBStore.instance.getMounts(mountTid).Star);
            name.transform.localPosition = new Vector3(0,178,0);
            model.transform.localPosition = new Vector3(0,0,0);
            star.localPosition = new Vector3(-23,220,0);
        }
	}
	
	/// <summary>
	/// Builds the next tier's total properties from copies of the proxy's dictionaries, so the
	/// proxy's own data is not changed. First the current mount part is subtracted from the total,
	/// then each Power entry of the UpgradeID row is added, and missing keys are created. Example:
	/// a total of 150 with a mount part of 100 leaves 50, and a next-tier value of 120 makes 170.
	/// Every MountProperty key must exist in AllMountProperty, and a duplicate id in Power makes
	/// Add throw.
	/// </summary>
	private void CalculateMountProperty()
    {
        
        MountProxy proxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        Dictionary<CommonDefine.HeroProperty, int> equip = new Dictionary<CommonDefine.HeroProperty, int>(proxy.mountBaseInfo.MountEquipPeoperty);
        Dictionary<CommonDefine.HeroProperty, int> noPreMountProperty = new Dictionary<CommonDefine.HeroProperty, int>(proxy.mountBaseInfo.MountProperty);
        Dictionary<CommonDefine.HeroProperty, int> allMountProperty = new Dictionary<CommonDefine.HeroProperty, int>(proxy.mountBaseInfo.AllMountProperty);
        foreach (KeyValuePair<CommonDefine.HeroProperty, int> pair in noPreMountProperty)
        {
            allMountProperty[pair.Key] -= pair.Value;
        }
        noPreMountProperty.Clear();

        SanGuo.DB.Mounts t = DBStore.instance.getMounts(DBStore.instance.getMounts(mountTid).UpgradeID);
        for (int i = 0; i < t.Power.Count; i++)
        {
            noPreMountProperty.Add((CommonDefine.HeroProperty)t.Power[i].id, t.Power[i].count);
            if (allMountProperty.ContainsKey((CommonDefine.HeroProperty)t.Power[i].id))
            {
                allMountProperty[(CommonDefine.HeroProperty)t.Power[i].id] =
                                    allMountProperty[(CommonDefine.HeroProperty)t.Power[i].id] + t.Power[i].count;
                continue;
            }
            allMountProperty.Add((CommonDefine.HeroProperty)t.Power[i].id, t.Power[i].count);
        }
        int Fight = CommonDefine.ComputeFight(allMountProperty);
	}
	

	
	void CloseOperation()
	{
	}
    /// <summary>
    /// Simulates a click on a slot chosen by the guide: part 1 clicks equip_2, part 2 clicks
    /// equip_1, and parts 3 to 6 click the slot with the same number; any other value does nothing.
    /// </summary>
    public void MSGGuildMountEquip(int part)
    {
        switch (part)
        {
            case 2:
                centreWnd.equip_1.MSGClickMountEquip(null);
                break;
            case 1:
                centreWnd.equip_2.MSGClickMountEquip(null);
                break;
            case 5:
                centreWnd.equip_5.MSGClickMountEquip(null);
                break;
            case 3:
                centreWnd.equip_3.MSGClickMountEquip(null);
                break;
            case 6:
                centreWnd.equip_6.MSGClickMountEquip(null);
                break;
            case 4:
                centreWnd.equip_4.MSGClickMountEquip(null);
                break;
        }
    }
}
