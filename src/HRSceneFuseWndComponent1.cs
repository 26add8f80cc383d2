/*
 * Runs the melting window: it lists the bag's magic weapons that have a recycle entry, and lets
 * the player fill six numbered slots from that list by hand or automatically. After a confirmation
 * it sends the chosen equip ids in one recycle request. The selection is kept in two collections
 * that stay in step: a list in pick order, and a dictionary from slot index 0–5 to the weapon.
 * Every change to them is followed by InitPropsList and InitShowList, which redraw the scroll list
 * and the slots. One InitDataStart overload must run first, since it fetches the proxies and binds
 * all clicks; AckEquipCompound shows the result of a melt, then clears the selection and rebuilds
 * the list from the top.
 */
using SanGuo.Protocol;

using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo;

using UnityEngine;

public class HRSceneFuseWndComponent1 : MonoBehaviour
{
	private ArtifactProxy mArtifactProxy;
	private PlayerBagProxy mPlayerBagProxy;
    //当前选择的颜色
	private Int32 NowChooseColor;
	//当前存储用于分解的神兵器物品列表
	private BetterList<ArtifactProxy.EquipBase> ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
    /// <summary>
    /// Weapons offered for melting, rebuilt and sorted by SetData; the wrap content's row index
    /// points into this list.
    /// </summary>
    private List<ArtifactProxy.EquipBase> AllArtifactList = new List<ArtifactProxy.EquipBase>();
    /// <summary>
    /// Chosen weapons in the order they were picked; this is what SendReqCompound sends, and
    /// InitItemData checks it to mark chosen rows.
    /// </summary>
    private List<ArtifactProxy.EquipBase> ChooseArtifactList = new List<ArtifactProxy.EquipBase>();
    /// <summary>
    /// Maps slot index 0–5 to the chosen weapon, matching the BtnGift{i} slot objects;
    /// AddChooseArtifactDic and the slot click always change this and ChooseArtifactList together,
    /// so both hold the same weapons.
    /// </summary>
    private Dictionary<int, ArtifactProxy.EquipBase> ChooseArtifactDic = new Dictionary<int, ArtifactProxy.EquipBase>();
    public PUIWrapContent wrap;
    /// <summary>
    /// The Buy button clicked last; OnclickBtnRefinery reads the row index from its parent.
    /// </summary>
    private GameObject nowRefineryclickBtn;

    public bool DebugSign = true;


    // Use this for initialization
    void Start()
    {
    }

	// Update is called once per frame
	void Update()
	{

	}

    /// <summary>
    /// Binds every BoxCollider under this window, inactive ones included, to DealClickUIButton and
    /// fetches the proxies. It then rebuilds the list at the wrap's current scroll position, so a
    /// reopened window keeps its place and its earlier selection.
    /// </summary>
    public void InitDataStart()
    {
        DebugSign = false;
        BoxCollider[] boxCollider = base.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider item in boxCollider)
        {
            UIEventListener uiListener = UIEventListener.Get(item.gameObject);
            uiListener.onClick = DealClickUIButton;
        }
        mArtifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        mPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;


        InitPropsList(true, wrap.GetNowSize());


        InitShowList();
    }
    /// <summary>
    /// Same as the overload above, but it empties the selection first and places the list at scrollPosition
    /// instead of the current scroll position.
    /// </summary>
    public void InitDataStart(Int32 scrollPosition)
    {
        ChooseArtifactDic.Clear();
        ChooseArtifactList.Clear();
        DebugSign = false;
        BoxCollider[] boxCollider = base.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider item in boxCollider)
        {
            UIEventListener uiListener = UIEventListener.Get(item.gameObject);
            uiListener.onClick = DealClickUIButton;
        }
        mArtifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        mPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;


        InitPropsList(true, scrollPosition);


        InitShowList();
    }
    /// <summary>
    /// Writes the player's dwEquipBenediction into the PanelBg/Gold/Gold label; InitShowList calls
    /// this on every redraw, so the balance follows each change.
    /// </summary>
    public void RefreshGolds()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerBaseInfo = playerProxy.playerBaseInfo;
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, string.Format("PanelBg/Gold/Gold"));
        lab.text = string.Format("[b]{0}", playerBaseInfo.dwEquipBenediction.ToString());
    }
    /// <summary>
    /// AckEquipCompound hands this over as PlayerBagProxy.mCallback; when called, it shows the
    /// items in the current EquipCompound.vecItemId, or only logs if that list is empty.
    /// </summary>
    private void OnClickYes()
    {
        List<IdCount> vec = new List<IdCount>();

        for (int i = 0; i < mArtifactProxy.EquipCompound.vecItemId.Count; i++)
        {
            IdCount idCount = new IdCount();
            idCount.id = mArtifactProxy.EquipCompound.vecItemId[i].dwId;
            idCount.count = mArtifactProxy.EquipCompound.vecItemId[i].dwCount;
            vec.Add(idCount);
        }
        if (vec.Count > 0)
        {
            mPlayerBagProxy.OpenShowGiftWnd(vec,
                                            false,
                                            false,
                                            null,
                                            null, Game.GetLanguageByKey("Artifact00060"),
                                            null);
        }
        else
        {
            Debug.Log("合成成功，没有返回消耗品");
        }

    }
    /// <summary>
    /// Handles a finished melt read from mArtifactProxy.EquipCompound. A dwCompoundResult of 1
    /// takes the first branch; any other value shows the items from vecItemId plus one entry per
    /// melted equip still found in the bag. Either way the selection is cleared and the list is
    /// rebuilt at position 0.
    /// </summary>
    public void AckEquipCompound()
    {
		
        List<IdCount> vec = new List<IdCount>();


		if(mArtifactProxy.EquipCompound.dwCompoundResult==1)
		{
            foreach (var item in mArtifactProxy.BagArtufactDic.Values)
            {
                for (int i = 0; i < mArtifactProxy.EquipCompound.vecEquipId.Count; i++)
                {

                    // Both conditions hold only for the bag entry whose id equals vecEquipId[0];
                    // each match replaces the recycling list with that one item and opens
                    // PlayerBagTipWnd, which has OnClickYes as its callback.
                    if (mArtifactProxy.EquipCompound.vecEquipId[i] == item.ServerEquipInfo.qwEquipId && mArtifactProxy.EquipCompound.vecEquipId[0] == item.ServerEquipInfo.qwEquipId)
                    {
                        RecyclingProxy recyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                        recyclingProxy.mRecyclingGoodsList.Clear();
                        HeroBaseInfo.RecycleItem recycleItem = new HeroBaseInfo.RecycleItem();
                        recycleItem.tid = item.ItemID;
                        recycleItem.count = 1;

                        recyclingProxy.mRecyclingGoodsList.Add(recycleItem);
                        PlayerBagProxy.mCallback = OnClickYes;
                        PlayerBagProxy.CampResSign = true;

                        Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    }

                }
               
            }


		}
		else
		{

		    for (int i = 0; i < mArtifactProxy.EquipCompound.vecItemId.Count; i++)
			{
                IdCount idCount = new IdCount();
				idCount.id = mArtifactProxy.EquipCompound.vecItemId [i].dwId;
				idCount.count = mArtifactProxy.EquipCompound.vecItemId [i].dwCount;
				vec.Add (idCount);
			}

			// Equip ids from vecEquipId are matched against the bag by qwEquipId, and each match
			// adds its ItemID with count 1; an id with no bag entry adds nothing.
			foreach(ArtifactProxy.EquipBase eb in mArtifactProxy.BagArtufactDic.Values)
			{
				if (eb.Artifact != null && mArtifactProxy.EquipCompound.vecEquipId.Count > 0) 
				{
					for(int i=0;i<mArtifactProxy.EquipCompound.vecEquipId.Count;i++)
					{
						if(mArtifactProxy.EquipCompound.vecEquipId[i] ==eb.ServerEquipInfo.qwEquipId)
						{
                            IdCount idCount1 = new IdCount();
							idCount1.id = (uint)eb.ItemID;
							idCount1.count = 1;
							vec.Add (idCount1);
						}

					}
						
				}

			}


			mPlayerBagProxy.OpenShowGiftWnd(vec,
			                                false,
			                                false,
			                                null,
                                            Game.GetLanguageByKey("Artifact00069"), Game.GetLanguageByKey("Artifact00059"),
			                                null);
			//失败显示消耗
		}
		
		// Position 0 restarts the rebuilt list from the top, now without the cleared choices.
		NowChooseColor = 0;
		ChooseArtifactDic.Clear ();
		ChooseArtifactList.Clear ();
		
		InitPropsList (false,0x0);
		
		InitShowList ();
	}

	/// <summary>
	/// Rebuilds AllArtifactList from the bag; if the proxy or its dictionary is missing, it only
	/// warns and leaves the previous list as it was.
	/// </summary>
	private void SetData()
	{
        if (mArtifactProxy == null)
        {
            Debug.LogWarning("mArtifactProxy == null");
            return;
        }
        if (mArtifactProxy.BagArtufactDic == null)
        {
            Debug.LogWarning("mArtifactProxy.BagArtufactDic == null");
            return;
        }

        AllArtifactList.Clear();

        foreach (ArtifactProxy.EquipBase item in mArtifactProxy.BagArtufactDic.Values)
        {

            // Only entries with Artifact set and a non-empty Recycle list in the item table are
            // offered.
            if (item.Artifact != null)

                if (DBStore.instance.ItemDic()[item.ItemID].Recycle.Count > 0)
                    AllArtifactList.Add(item);
        }

        // Uses the order from CompareList; auto-add takes weapons from the start of this order.
        AllArtifactList.Sort(CompareList);

    }

    /// <summary>
    /// bol and flo go straight to PublicFunction.SetPUIWrapContent together with the row count and
    /// 5; InitItemData fills each row and DealClickUIButton receives its clicks.
    /// </summary>
    void InitPropsList(bool bol,float flo)
    {
        SetData();
        PublicFunction.SetPUIWrapContent(wrap,
         bol, 
         AllArtifactList.Count, 5, 
         DealClickUIButton, 
         InitItemData,flo);

    }

    /// <summary>
    /// Redraws the six slots from ChooseArtifactDic and adds up the Recycle[1] of each chosen item
    /// into the total label. Example: slots 0 and 3 holding items with Recycle[1] of 30 and 50 give
    /// [b]80, with slots 1, 2, 4 and 5 hidden. With no selection the label text is set to null.
    /// </summary>
    void InitShowList()
    {
        RefreshGolds();
        GameObject prefabGiftBtn = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, string.Format("PanelBg/WindegetBg1/GiftNoClick/ReadyAnim")).gameObject;
        UILabel allCostGolds = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, string.Format("PanelBg/WindegetBg1/Text"));
        // Hidden first and turned on by any filled slot, so it shows only while at least one
        // weapon is chosen.
        prefabGiftBtn.SetActive(false);
        int showCost = 0;
        for (int i = 0; i < 6; i++)
        {
            if (ChooseArtifactDic.ContainsKey(i))
            {
                showCost += DBStore.instance.ItemDic()[ChooseArtifactDic[i].ItemID].Recycle[1];

                prefabGiftBtn.SetActive(true);

                GameObject Icon = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1", i)).gameObject;
                Icon.gameObject.SetActive(true);
                GameObject pic = PublicFunction.SetPic(Icon, ChooseArtifactDic[i].ItemID);
                if(ChooseArtifactDic[i].ServerEquipInfo.dwStar>0)
                {
                    pic.GetComponent<UIIconManager>().SetStar((int)ChooseArtifactDic[i].ServerEquipInfo.dwStar, false);
                }
                // The slot icon gets no collider, so the icon takes no clicks of its own; the
                // BtnGift{i} object handles removal.
                pic.GetComponent<BoxCollider>().enabled = false;
                pic.GetComponent<UIIconManager>().ActiveIconName(true);

               
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1", i)).gameObject.SetActive(false);

            }

        }
        if (showCost > 0)
        {
            allCostGolds.text = string.Format("[b]{0}", showCost);
        }
        else
        {
            allCostGolds.text = null;
        }

    }

    /// <summary>
    /// Fills one scroll row for AllArtifactList[index]. The row's own UILabel gets the index as
    /// text, and OnclickBtnRefinery parses it back from the Buy button's parent to find the clicked
    /// weapon.
    /// </summary>
    void InitItemData(GameObject item, Int32 index)
    {
        item.GetComponent<UILabel>().text = index.ToString();

        ArtifactProxy.EquipBase n  = AllArtifactList[index];//根据 wrap 的curindex，赋值给 item
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, string.Format("BuyAn")).gameObject.SetActive(false);

        // BuyAn shows when this weapon's qwEquipId is already among the chosen ones.
        for (int i = 0; i < ChooseArtifactList.Count; i++)
        {
            if (ChooseArtifactList[i].ServerEquipInfo.qwEquipId == n.ServerEquipInfo.qwEquipId)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, string.Format("BuyAn")).gameObject.SetActive(true);
                break;
            }
        }
        GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, string.Format("Buy/Icon")).gameObject;
        // The row shows the per-item Recycle[1], the same value InitShowList adds up.
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, string.Format("Buy/Gold")).text = string.Format("[b]{0}", DBStore.instance.ItemDic()[n.ItemID].Recycle[1]);
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, string.Format("Buy/Name")).text = CommonDefine.NameColor(DBStore.instance.ItemDic()[n.ItemID].ItemColor, Game.GetLanguageByKey(DBStore.instance.ItemDic()[n.ItemID].ItemName));

        GameObject pic = PublicFunction.SetPic(icon, n.ItemID);
        pic.GetComponent<BoxCollider>().enabled = false;
        if(n.ServerEquipInfo.dwStar>0)
        {
            pic.GetComponent<UIIconManager>().SetStar((int)n.ServerEquipInfo.dwStar, false);
        }
        else
        {
        }
        

    }

    /// <summary>
    /// Sorts ascending by item color, then star, then strengthen level, then dwItemId, then
    /// qwEquipId. Example: two weapons of the same color and star with levels 3 and 5 put the level
    /// 3 one first.
    /// </summary>
    int CompareList(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {

        if (DBStore.instance.ItemDic()[a.ItemID].ItemColor.CompareTo(DBStore.instance.ItemDic()[b.ItemID].ItemColor) == 0)
        {
            //颜色相同
            if (a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar) == 0)
            {
                //星级相同
                if(a.Strengthen.Level.CompareTo(b.Strengthen.Level)==0)
                {

                    if (a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId) == 0)
                    {
                        //Id相同
                        return a.ServerEquipInfo.qwEquipId.CompareTo(b.ServerEquipInfo.qwEquipId);
                    }
                    else
                    {
                        //ItemId不同
                        return a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId);
                    }
                }
                //等级不同
                return a.Strengthen.Level.CompareTo(b.Strengthen.Level);

            }
            else
            {
                //星级不同
                return a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar);
            }

        }
        else
        {

            //颜色不同
            return DBStore.instance.ItemDic()[a.ItemID].ItemColor.CompareTo(DBStore.instance.ItemDic()[b.ItemID].ItemColor);
        }
    }

    /// <summary>
    /// Puts the weapon in the lowest free slot 0–5 and appends it to the list. Example: with slots
    /// 0 and 2 filled after slot 1 was emptied, the next pick goes to slot 1 but lands last in
    /// ChooseArtifactList. With all six slots taken it only warns.
    /// </summary>
    private void AddChooseArtifactDic(ArtifactProxy.EquipBase equip)
    {
        for (int i = 0; i < 6; i++)
        {
            if (!ChooseArtifactDic.ContainsKey(i))
            {
                ChooseArtifactList.Add(equip);
                ChooseArtifactDic.Add(i, equip);
                return;
            }
        }
        Debug.LogWarning("存储字典异常，数据已满");

    }

    /// <summary>
    /// Sends one NGReqEquipRecycle holding the qwEquipId of every chosen weapon in pick order; this
    /// runs as the confirm action of the BtnRefinery dialog.
    /// </summary>
    private void SendReqCompound()
	{
        NGReqEquipRecycle dat = new NGReqEquipRecycle();
		ChooseArtifactList.ForEach (delegate(ArtifactProxy.EquipBase x) {
			
			dat.vecEquipId.Add(x.ServerEquipInfo.qwEquipId);
			
		});
		RecyclingProxy.SendReqEquipRecycle(dat);

	}



    /// <summary>
    /// Dispatches every click by object name; the checks are separate ifs, so each name is tested
    /// against every case.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        //打开神兵背包
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            PackageWndComponent.buttonState = PackageWndComponent.ButtonState.ARTIFACT_ITEMS;
            // Closes this window and opens the bag on its artifact tab.
            Game.GetUIManager().CloseWnd(PlayerFuseWnd.NAME, false);
            Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        //点击小ICon查看Tip
        if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy vIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            vIPProxy.OpenTipById(tid);
        }
        //添加一些神兵器后分解
        if (clickBtn.name.Equals("BtnRefineryAdd"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            OnclickBtnRefineryAdd();
        }


        //立即熔炼按钮
        if (clickBtn.name.Equals("BtnRefinery"))
        {
            // With nothing chosen the click does nothing; otherwise melting waits for the
            // Artifact00133 confirmation.
            if (ChooseArtifactList.Count > 0)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00133"), SendReqCompound, null, null);
            }
            else
            {
            }

        }

        if (clickBtn.name.Equals("Buy"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            nowRefineryclickBtn = clickBtn;
            OnclickBtnRefinery();
        }
        // A click on a filled slot BtnGift0–5 removes its weapon from both collections; a click on
        // an empty slot returns early.
        for (int i = 0; i < 6; i++)
        {
            if (clickBtn.name.Equals(string.Format("BtnGift{0}", i)))
            {
                if (!ChooseArtifactDic.ContainsKey(i))
                {
                    return;
                }
                Game.GetAudioManager().PlayUIAudio(1001, 0);

                ChooseArtifactList.Remove(ChooseArtifactDic[i]);
                ChooseArtifactDic.Remove(i);
                float nowWrapSize = 0;
                // Emptying the last slot rebuilds the list at position 0; otherwise the current
                // scroll position is kept.
                if (ChooseArtifactList.Count == 0)
                {
                    nowWrapSize = 0;
                    NowChooseColor = 0;
                }
                else
                {
                    nowWrapSize = wrap.GetNowSize();
                }

                InitPropsList(false, nowWrapSize);
                InitShowList();
            }
        }

    }



    /// <summary>
    /// 将神兵添加到选择容器中
    /// </summary>
    private void OnclickBtnRefinery()
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // The row index comes from the text InitItemData wrote into the parent label; text that is
        // not a number makes Int32.Parse throw.
        int textLab = Int32.Parse(nowRefineryclickBtn.transform.parent.GetComponent<UILabel>().text);
        float nowWrapSize = 0;
        // Caps the selection at six, one per slot.
        if (ChooseArtifactList.Count >= 6)
        {
            Debug.LogWarning("ChooseArtifactList is full");
            return;
        }
        else
        {

            nowWrapSize = wrap.GetNowSize();

        }
        AddChooseArtifactDic(AllArtifactList[textLab]);
        InitPropsList(false, nowWrapSize);
        InitShowList();
    }

    /// <summary>
    /// 自动添加神兵
    /// </summary>
    private void OnclickBtnRefineryAdd()
    {
        // Ids already chosen, so auto-add skips them.
        Dictionary<UInt64, ArtifactProxy.EquipBase> dicc = new Dictionary<UInt64, ArtifactProxy.EquipBase>();

        for(int i=0;i<ChooseArtifactList.Count;i++)
        {
            dicc[ChooseArtifactList[i].ServerEquipInfo.qwEquipId] = ChooseArtifactList[i];
        }
        if (AllArtifactList.Count > 0)
        {
            NowChooseColor = 1;
            NowChooseColor = 0;
            // Walks the sorted list from its start and fills free slots until six are chosen.
            // Example: with two chosen and ten candidates, the first four unchosen ones in sort
            // order are added.
            AllArtifactList.ForEach(delegate(ArtifactProxy.EquipBase x)
            {
                if (ChooseArtifactDic.Count < 6 && ChooseArtifactList.Count < 6 && !dicc.ContainsKey(x.ServerEquipInfo.qwEquipId))
                {
                    AddChooseArtifactDic(x);

                }

            });
        }
        else
        {
            NowChooseColor = 0;
            Debug.LogWarning("没有可以自动添加的神兵");
        }
        

        // Redraws at the current scroll position whether or not anything was added.
        InitPropsList(false,wrap.GetNowSize());
        InitShowList();
    }



}
