/*
 * Shows the rewards from a sweep, where a stage is cleared several times at once, and reveals them
 * round by round. ShowDrops builds one row per round from the sweepItem prefab under tableItems.
 * It adds up the totals, and when there are more rounds than OnePagShowCount it also adds a
 * summary row. After a short delay it starts ShowItemAnim, which fades each row's "info" child in
 * and chains to the next row from the fade's onFinished. Once the shared itemAnimY height passes
 * the clip height, it tweens the table upward. Clicking topSprite makes the next step reveal all
 * remaining rows at once. At the end, ShowItemGetInfo binds bgSprite to OnClickSureBtn, which
 * closes and destroys the window.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using System;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class PVESweepDropWndComponent : MonoBehaviour
{
	/// <summary>
	/// Height in pixels that InitDropItemInfo gives both background sprites of a round row when
	/// that row shows at least one icon.
	/// </summary>
	public float itemDurHeight = 160;

	public UIButton         sureBtn;
	public GameObject 		sweepItem;
	/// <summary>
	/// Rows that fit without scrolling. More rounds than this adds the summary row and shifts the
	/// table's x from -240 to -245.
	/// </summary>
	public int 				OnePagShowCount = 2;
	public UITable 			tableItems;
	public UISprite 		bgSprite;
	/// <summary>
	/// Scale applied to every drop icon in both the round rows and the summary row.
	/// </summary>
	Vector3 			    iconScale = new Vector3(0.7f,0.7f,0.7f);
	public UIScrollView 	scrollView;
	public Vector3			tableViewPos;

	public GameObject   	allSweepInfoItem;
	public UISprite         topSprite;

	/// <summary>
	/// Chapter window passed to ShowDrops. On close, its sweep count and exp are refreshed and its
	/// sweepHasShow is set.
	/// </summary>
	private ChapterSceneWndComponent mChapterSceneWndcomp;

	public GameObject itemGetInfo;
    /// <summary>
    /// Set by clickTopSprite. It is read and cleared by the next ShowItemAnim step whose index is
    /// still below objs.Count.
    /// </summary>
    bool hasClickTopSprite = false;
	private Vector3     mDestPos;
	bool startItemAnim 	 = 	false;
	GameObject 			 mAllItemObj;
	Vector3 		     scrollViewPos = Vector3.zero;
	Vector3 		     tablePos = Vector3.zero;
	bool 				 isFrist = true;
	/// <summary>
	/// Round rows in round order, without the summary row. ShowDrops appends to this list and
	/// OnClickSureBtn destroys and clears it.
	/// </summary>
	List<GameObject> objs = new List<GameObject>();
	/// <summary>
	/// Fade length of one round row. Four tenths of it is the length of the scroll tween and of the
	/// delay before the round label appears.
	/// </summary>
	float 				 durTime 		= 0.2f;
	/// <summary>
	/// Grid spacing for summary icons. For example, icon 7 sits at column 7 % 5 = 2 (x = 180) and
	/// row 7 / 5 = 1 (y = -100).
	/// </summary>
	float 				 iconWidth      = 90;
	float				 iconHeight	    = 100;
						
	/// <summary>
	/// Running total of revealed row heights, plus a 10 px gap per row. The amount it exceeds
	/// scrollViewY is how far the table scrolls.
	/// </summary>
	float                itemAnimY      = 0;
	/// <summary>
	/// Height (the w component) of the scroll view panel's clip region, read in ShowDrops.
	/// </summary>
	float	             scrollViewY    = 0;
	/// <summary>
	/// The table's y after the delayed placement in ShowDrops. Every scroll target is measured from
	/// it, not from the current position.
	/// </summary>
	float                tableItemsPosY = 0;

	void Start()
	{

	}
    
    /// <summary>
    /// Close handler, reachable only after ShowItemGetInfo binds it to bgSprite. It clears the
    /// sweep flag, notifies the chapter scene, and destroys the round rows. It then either starts
    /// the guide's return to the main scene or opens the special shop, and destroys this window.
    /// </summary>
    public void OnClickSureBtn(GameObject obj)
    {
		PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME)  as PlayerProxy;

		if(pp!=null)
		{
			pp.hasPVESweep = false;
		}

		// The chapter back button is made unclickable first; the other notifications then tell the
		// scene the sweep has ended and exp changed.
		Facade.Instance.SendNotification( GameEvent.UI_CHAPTERSCENE_SET_BACK_BTN_CLICKABLE, false);
		Facade.Instance.SendNotification( GameEvent.PVE_SWEEP_DIRECT );
		Facade.Instance.SendNotification( GameEvent.PVE_SWEEP_BACK );
		Facade.Instance.SendNotification( GameEvent.PVE_CHAPTERSCENE_EXP_CHANGE );

		for( int i = 0; i < objs.Count; ++ i)
		{
			Destroy(objs[i] );
		}
		objs.Clear();

        Game.GetAudioManager().PlayUIAudio((int)CommonDefine.GameAduioDefine.MUSIC_BUTTON_CLICK);
        this.gameObject.SetActive(false);

		if(mChapterSceneWndcomp != null)
		{
			mChapterSceneWndcomp.InitSweepCount();
			mChapterSceneWndcomp.UpdateExp();
		}

		//直接回到场景， 如果有额外弹窗 暂不显示
        GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        // If a forced guide step is pending, the player is sent to the main scene through the
        // loading window instead of staying in the chapter.
        guideProxy.ReadyForGuide();
        if (guideProxy.topForceGuideStep != null)
        {
            PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

            if (pveProxy != null)
            {
                pveProxy.pveSceneFromGuide = false;
            }

			// The loading window calls GuideFadeInSceneLoadingEnd back once its fade-in is done.
			Facade.Instance.SendNotification(GameEvent.UI_OPEN_TOPLOADING, 
				new TopLoadingWnd.SceneLoadingFadeInEnd(GuideFadeInSceneLoadingEnd));
        }
        else
        {
			MallProxy.OpenSpecialShopShow();
        }
		// DestroyImmediate removes this window at once. The code after it only touches the chapter
		// component, a separate object.
		DestroyImmediate(this.gameObject);

		if(mChapterSceneWndcomp != null)
		{
			mChapterSceneWndcomp.sweepHasShow = true;
		}
    }

    /// <summary>
    /// Runs behind the loading window's fade. It closes every window but the top one, then changes
    /// to the main scene and opens its window on the top layer.
    /// </summary>
    public void GuideFadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// Entry point. It builds one row per round, then merges the drops for the summary. Item drops
    /// are merged by tid, and coin drops skip tid 0 or count 0. Coin tid 2 goes into allGold and
    /// other coins are merged by tid. For example, two rounds dropping tid 501 ×3 and ×2 give one
    /// summary entry of 5.
    /// </summary>
    public void ShowDrops(List<NGPVEDropItem> dropList, ChapterSceneWndComponent chapterSceneWndcomp)
	{
		if(itemGetInfo!= null)
			itemGetInfo.SetActive(true);

		mAllItemObj = null;
		startItemAnim	= 	false;
		

		TweenPosition comp=tableItems.gameObject.GetComponent<TweenPosition>();

		//主要是因为NGUI坑爹的代码 tweenplay 了之后不会主动删除  需要同组件先remove 再创建
		if(comp!=null)
		{
			Destroy(comp);
			comp = null;
		}

		//角色升级
		if (PlayerLvUpProxy.IfRefresh == true)
		{
			PlayerLvUpProxy playerLvUpProxy = Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
			PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
			data.typeWnd = UI_UpgradeWnd.TypeWnd.Player;
			data.playerLv = playerLvUpProxy.playerLvUpData;
			Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, data);
			PlayerLvUpProxy.IfRefresh = false;
		}

		mChapterSceneWndcomp = chapterSceneWndcomp;
		Dictionary<uint, NGTPVEDrop> coinDic = new Dictionary<uint, NGTPVEDrop>();
		Dictionary<uint, NGTPVEDrop> itemDic = new Dictionary<uint, NGTPVEDrop>();
		var allHeroExp = (uint)0;
		var allRoleExp = (uint)0;
		var allGold    = (uint)0;
		for(int i=0;i<dropList.Count;++i)
        {
			NGPVEDropItem dropItem = dropList[ i ];
			GameObject prefab1 = GameObject.Instantiate(sweepItem);
			objs.Add( prefab1 );

			// The row is filled before this round is merged. The dictionaries keep the first
			// round's drop objects and add later counts into them, so row labels must be written
			// from the unmerged counts first.
			InitDropItemInfo(i, dropItem, prefab1);
			allRoleExp +=dropItem.role_exp;
			allHeroExp+=dropItem.hero_exp;
			for(int j=0;j<dropItem.drops.Count;++j)
			{
				NGTPVEDrop drop = dropItem.drops[j];
				if(itemDic.ContainsKey(drop.tid))
				{
					itemDic[drop.tid].count += drop.count;
				}
				else
				{
					itemDic.Add(drop.tid, drop);
				}
			}
			for(int j=0;j<dropItem.coinDrops.Count;++j)
			{
				NGTPVEDrop drop = dropItem.coinDrops[j];
				if(drop.tid==0 || drop.count==0)
				{
					continue;
				}
				if(drop.tid == 2)
				{
					allGold += drop.count;
				}
				else if(coinDic.ContainsKey(drop.tid))
				{
					coinDic[drop.tid].count += drop.count;
				}
				else
				{
					coinDic.Add(drop.tid, drop);
				}
			}
			Transform prefabTransform=prefab1.transform;
			prefabTransform.parent =  tableItems.gameObject.transform;
			prefabTransform.localPosition = Vector3.zero;
			prefabTransform.localRotation = Quaternion.identity;
			prefabTransform.localScale = Vector3.one;
			prefab1.SetActive(true);
		}

		// The summary row appears only when rounds exceed OnePagShowCount. It is parented after
		// all round rows.
		if(dropList.Count > OnePagShowCount )
		{
			mAllItemObj  = GameObject.Instantiate(allSweepInfoItem);
			InitAllDropInfo(allRoleExp,allHeroExp,allGold ,coinDic,itemDic, mAllItemObj);

			Transform prefabTransform=mAllItemObj.transform;
			prefabTransform.parent =  tableItems.gameObject.transform;
			prefabTransform.localPosition = Vector3.zero;
			prefabTransform.localRotation = Quaternion.identity;
			prefabTransform.localScale = Vector3.one;
			mAllItemObj.SetActive(true);
		}
		
		// Layout runs while every row's info child is still active, before they are hidden below
		// for the reveal.
		tableItems.Reposition();

		if (scrollView != null)
		{
			Vector4 startRegion = scrollView.GetComponent<UIPanel>().baseClipRegion;
			scrollViewY = startRegion.w;
			// Dragging is off during the reveal. ShowItemAnim turns it back on when the last row
			// or the summary has appeared.
			scrollView.enabled = false;
        }
        
        for (int i = 0; i < objs.Count; ++i )
        {
			GameObject row = objs[ i ];
			GameObject info = row.transform.Find("info").gameObject;

			if(row != null && tableItems.gameObject != null)
			{
				info.SetActive(false);
			}
        }

		if(mAllItemObj != null)
		{
			GameObject info = mAllItemObj.transform.Find("info").gameObject;
			info.SetActive(false);
		}

		// After 0.1 s the table is put at a fixed spot, its y is stored as the scroll base, and
		// the table component is disabled. topSprite then becomes the skip control and the reveal
		// starts at row 0.
		Game.GetTimeManager().TimeDelay(0.1f,delegate() 
		{
			if(objs.Count <= OnePagShowCount)
			{
				tableItems.gameObject.transform.localPosition = new Vector3(-240, 246,0);
			}
			else
			{
				tableItems.gameObject.transform.localPosition = new Vector3(-245, 246,0);
			}
			tableItemsPosY = tableItems.gameObject.transform.localPosition.y;
			tableItems .enabled = false;
			topSprite.gameObject.SetActive(true);
			UIEventListener.Get(topSprite.gameObject).onClick = clickTopSprite;
			ShowItemAnim(0);
		});

		

	}

	/// <summary>
	/// Recursive reveal step. An index inside objs fades that row in and chains to index + 1 when
	/// the fade ends. An index at or past the end shows the summary row if there is one, otherwise
	/// it enables scrolling and shows the item info.
	/// </summary>
	public void ShowItemAnim(int index)
	{
		if(index >= objs.Count)
		{
			topSprite.gameObject.SetActive(false);
			if( objs.Count > OnePagShowCount )
			{
				GameObject itemObj = mAllItemObj;
				if(itemObj != null && tableItems.gameObject != null)
				{
					GameObject info = itemObj.transform.Find("info").gameObject;
					info.SetActive(true);

					// The summary row adds its own height and gap, then fades its whole sprite
					// over 0.8 s instead of only its info child.
					itemAnimY +=  NGUIMath.CalculateRelativeWidgetBounds(itemObj.transform).size.y ;
					itemAnimY +=10;
					itemObj.GetComponent<UISprite>().alpha = 0;

					TweenAlpha bgAlph = itemObj.AddComponent<TweenAlpha>();

					bgAlph.from = 0;
					bgAlph.to = 1;

					float dur = 0.8f;
					bgAlph.duration = dur;

					// If the content now overflows the clip region, the table moves up by the
					// overflow over 0.32 s and the fade waits 0.48 s. For example, scrollViewY 500
					// and itemAnimY 620 with base y 246 give a target y of 366.
					if(scrollViewY < itemAnimY)
					{
						TweenPosition comp=tableItems.gameObject.GetComponent<TweenPosition>();

						if(comp!=null)
						{
							Destroy(comp);
							comp = null;
						}
						bgAlph.delay = dur * 0.6f;

						Vector3 fromPos = tableItems.gameObject.transform.localPosition;			
				
						comp  = tableItems.gameObject.AddComponent<TweenPosition>();
						comp.delay = 0;
						comp.duration = dur * 0.4f;
						comp.worldSpace = false;
						comp.from =fromPos ;
		            
						comp.to = new Vector3(fromPos.x,tableItemsPosY + (itemAnimY - scrollViewY ),fromPos.z) ;
					}

		            // The summary fade's end is what finishes the sequence. If scrollView is null,
		            // nothing further happens.
		            bgAlph.onFinished.Add(new EventDelegate(delegate()
		            {
		                if (scrollView != null)
		                {
		                    scrollView.enabled = true;
							ShowItemGetInfo();
		                }
		            }));
				}
			}
			else
			{
				if (scrollView != null)
				{
					scrollView.enabled = true;
					ShowItemGetInfo();
				}
			}
		}
		else
		{
			// Skip path. The flag is checked only when the next row's step begins, so the row that
			// was fading finishes first. Every remaining row is then shown at full alpha with its
			// round label, without tweens.
			if(hasClickTopSprite)
			{
				hasClickTopSprite = false;
		
				TweenPosition comp1=tableItems.gameObject.GetComponent<TweenPosition>();

				if(comp1!=null)
				{
					Destroy(comp1);
					comp1 = null;
				}

				for(int i=index;i<objs.Count;++i)
				{
					GameObject iindex = objs[i];
					if( iindex != null && tableItems.gameObject != null )
				    {

					   itemAnimY +=  NGUIMath.CalculateRelativeWidgetBounds(iindex.transform).size.y ;
					   itemAnimY  += 10;

					   GameObject info = iindex.transform.Find("info").gameObject;
				       info.SetActive(true);
					   info.GetComponent<UISprite>().alpha = 1;
					   

					   TweenAlpha bgAlph = info.GetComponent<TweenAlpha>();
					   if(bgAlph != null)
					   {
						   Destroy(bgAlph);
						   bgAlph = null;
					   }
	      
					   UILabel roundNum = iindex.transform.Find("roundNum").gameObject.GetComponent<UILabel>();
					   roundNum.gameObject.SetActive(true);

				    }

				}
				// Passing objs.Count + 1 goes straight to the end branch, which shows the summary
				// row or finishes.
				index = objs.Count;
				ShowItemAnim(index + 1);

				return ;
			}

			GameObject itemObj = objs[ index ];
			if(itemObj != null && tableItems.gameObject != null)
			{
				GameObject info = itemObj.transform.Find("info").gameObject;
				info.SetActive(true);
		    
				itemAnimY +=  NGUIMath.CalculateRelativeWidgetBounds(itemObj.transform).size.y ;
				itemAnimY +=10;

				info.GetComponent<UISprite>().alpha = 0;

				TweenAlpha bgAlph = info.AddComponent<TweenAlpha>();

				bgAlph.from = 0;
				bgAlph.to = 1;

				bgAlph.duration = durTime;
				bool isResetPos = false;
				// The first OnePagShowCount rows fade after 0.2 s and never scroll. Later rows
				// wait durTime * 0.4 + 0.1, which is 0.18 s by default, so the 0.08 s scroll tween
				// runs before the fade.
				if(index < OnePagShowCount)
				{
					bgAlph.delay = 0.2f;
				}
				else
				{


					bgAlph.delay = durTime*0.4f + 0.1f;
					// A row past the first page scrolls only when the total height so far exceeds
					// the clip height; otherwise it fades in place.
					if(scrollViewY < itemAnimY)
					{
						isResetPos = true;
						TweenPosition comp1=tableItems.gameObject.GetComponent<TweenPosition>();

						if(comp1!=null)
						{
							Destroy(comp1);
							comp1 = null;
						}

						Vector3 fromPos = tableItems.gameObject.transform.localPosition;			
				
						comp1  = tableItems.gameObject.AddComponent<TweenPosition>();
						comp1.delay = 0;
						comp1.duration = durTime*0.4f;
						comp1.worldSpace = false;
						comp1.from =fromPos ;
		            
						comp1.to = new Vector3(fromPos.x,tableItemsPosY + (itemAnimY - scrollViewY ),fromPos.z) ;
					}
			
				}

				UILabel roundNum = itemObj.transform.Find("roundNum").gameObject.GetComponent<UILabel>();
				// When the table is scrolling, the round label appears only after the scroll
				// tween's duration, so it shows at the row's final place.
				if(isResetPos)
				{
					Game.GetTimeManager().TimeDelay(durTime*0.4f,delegate() 
					{
						roundNum.gameObject.SetActive(true);
					});
				}
				else
				roundNum.gameObject.SetActive(true);

				// Each fade's end starts the next row. The delegate captures this call's index.
				bgAlph.onFinished.Add(new EventDelegate(delegate()
				{
				    ShowItemAnim(index+1);
				}));

			}
		}
	}

    /// <summary>
    /// Skip request. The handler is removed and the sprite hidden, so one click is taken and
    /// applied by the next ShowItemAnim step.
    /// </summary>
    public void clickTopSprite(GameObject go)
	{
		hasClickTopSprite = true;
		UIEventListener.Get(topSprite.gameObject).onClick = null;
		topSprite.gameObject.SetActive(false);

	}

    /// <summary>
    /// Makes the background close the window, then shows the cached target item from PVEProxy if
    /// there is one. Status is a localized green text when owned ≥ needed, otherwise red
    /// "owned/needed"; for example, 3 owned of 5 gives "[b]3/5".
    /// </summary>
    private void ShowItemGetInfo()
    {
        if (bgSprite != null)
        {
            UIEventListener.Get(bgSprite.gameObject).onClick = OnClickSureBtn;
        }

        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        if (proxy.cacheSweepItemInfo != null && itemGetInfo != null)
        {
            Item dbItem = DBStore.instance.getItem(proxy.cacheSweepItemInfo.itemID);

            if (dbItem != null)
            {
                itemGetInfo.SetActive(true);
                int curHasCount = 0;

                // A missing bag entry counts as zero owned.
                if (playerBagProxy.packItems.ContainsKey((uint)proxy.cacheSweepItemInfo.itemID))
                {
                    curHasCount = (int)playerBagProxy.packItems[(uint)proxy.cacheSweepItemInfo.itemID].serverInfo.count;
                }

                int todoCount = curHasCount - proxy.cacheSweepItemInfo.curCount;
                Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(itemGetInfo, "icon");
                UILabel itemName = PublicFunction.GetComponentByLocalPath<UILabel>(itemGetInfo, "name");
                UILabel itemStatus = PublicFunction.GetComponentByLocalPath<UILabel>(itemGetInfo, "status");

                GameObject itemIcon = IconManager.GetInstance().GetIconByKey(null, proxy.cacheSweepItemInfo.itemID,
                                                                             IconType.ItemIcon, 30,
                                                                             IconSize.Fine);
                itemIcon.transform.parent = icon.transform;
                itemIcon.transform.localScale = Vector3.one * 0.4f;
                itemIcon.transform.localPosition = Vector3.zero;

                itemName.text = CommonDefine.NameColor(dbItem.ItemColor, Game.GetLanguageByKey(dbItem.ItemName));

                if (proxy.cacheSweepItemInfo.needCount <= curHasCount)
                {
                    itemStatus.text = Game.GetLanguageByKey("Battle000103");
                    itemStatus.color = new Color32(0, 255, 0, 255);
                }
                else
                {
                    itemStatus.text = string.Format("[b]{0}/{1}", curHasCount, proxy.cacheSweepItemInfo.needCount);
                    itemStatus.color = new Color32(255, 0, 0, 255);
                }

                // Naming the icon with the item ID is what lets OnClickRewardIcon know which tip
                // to open.
                itemIcon.name = proxy.cacheSweepItemInfo.itemID.ToString();
                UIEventListener.Get(itemIcon).onClick = OnClickRewardIcon;
            }
        }
    }

	/// <summary>
	/// Fills the summary row with totals and lays merged icons in a grid of five per line, items
	/// first, then non-gold coins. Both backgrounds grow by iconHeight per icon line; for example,
	/// 7 icons need ceil(7 / 5) = 2 lines, which adds 200 px.
	/// </summary>
	private void InitAllDropInfo(uint roleExp,uint heroExp,uint gold, 
	                                    Dictionary<uint, NGTPVEDrop> coinDic, 
	                                    Dictionary<uint, NGTPVEDrop> itemDic,
	                                    GameObject allObject)
	{
		GameObject itemAttach = allObject.transform.Find("info/IconAttach").gameObject;

		UILabel roleExpLab = allObject.transform.Find("info/RoleExp").gameObject.GetComponent<UILabel>();
		roleExpLab.text = "[b]"+roleExp.ToString();

		UILabel heroExpLab = allObject.transform.Find("info/HeroExp").gameObject.GetComponent<UILabel>();
		heroExpLab.text = "[b]"+heroExp.ToString();

		UILabel goldLab = allObject.transform.Find("info/coin").gameObject.GetComponent<UILabel>();
		goldLab.text = "[b]"+gold.ToString();

		var iconNumber = 0;
		foreach(var value in itemDic.Values)
		{
			//物品
			GameObject itemIcon = IconManager.GetInstance().GetIconByKey(null, (int)value.tid, IconType.ItemIcon, 30, IconSize.Fine);
			itemIcon.transform.parent = itemAttach.transform;
            
			itemIcon.transform.localScale = iconScale;
			itemIcon.transform.localPosition = new Vector3((iconNumber % 5) * iconWidth , (iconNumber / 5)* -iconHeight, 0);
			
			UIIconManager iconMgr = itemIcon.GetComponent<UIIconManager>();
			iconMgr.SetIconQuantity(value.count.ToString());

			itemIcon.name = value.tid.ToString();
			UIEventListener.Get(itemIcon).onClick = OnClickRewardIcon;
			iconNumber += 1;
		}
		
		foreach(var value in coinDic.Values)
		{
			//货币
			GameObject itemIcon = IconManager.GetInstance().GetIconByKey(null, (int)value.tid, IconType.CoinIcon, 30, IconSize.Fine);
			itemIcon.transform.parent = itemAttach.transform;
            
			itemIcon.transform.localScale = iconScale;
			itemIcon.transform.localPosition = new Vector3((iconNumber % 5) * iconWidth , (iconNumber / 5)* -iconHeight, 0);
			
			UIIconManager iconMgr = itemIcon.GetComponent<UIIconManager>();
			iconMgr.SetIconQuantity(value.count.ToString());

			itemIcon.name = value.tid.ToString();
			UIEventListener.Get(itemIcon).onClick = OnClickRewardIcon;
			iconNumber += 1;
		}

		
		
		// With no icons, the backgrounds keep their prefab heights.
		if (iconNumber > 0)
		{
			int height = (int)iconHeight * Mathf.CeilToInt((float)iconNumber / 5f);
			
			GameObject infoBgObj = allObject.transform.Find("info/bgSprite").gameObject;
			
			if(infoBgObj != null)
			{
				UISprite tempBgSprite=infoBgObj.GetComponent<UISprite>();
				tempBgSprite.height = tempBgSprite.height + height;
			}
			
			GameObject allBgObj = allObject.transform.Find("bgSprite").gameObject;
			
			if(allBgObj != null)
			{
				UISprite realBgSprite=allBgObj.GetComponent<UISprite>();
				realBgSprite.height = realBgSprite.height + height;
			}
		}
	}

    /// <summary>
    /// Fills one round row. The label shows the round number (index + 1) and stays hidden until the
    /// reveal. Gold comes from coin tid 2, and at most five icons go on a single line at y -5,
    /// items first, then non-gold coins.
    /// </summary>
    private void InitDropItemInfo(int index, NGPVEDropItem dropItem, GameObject itemObject)
    {
		UILabel roundNum = itemObject.transform.Find("roundNum").gameObject.GetComponent<UILabel>();
		roundNum.text =Game.GetLanguageByKeyValue("CustomsPointUI00000009", index + 1);
		roundNum.gameObject.SetActive(false);

		GameObject itemAttach = itemObject.transform.Find("info/IconAttach").gameObject;

		UILabel roleExp = itemObject.transform.Find("info/RoleExp").gameObject.GetComponent<UILabel>();
		roleExp.text = "[b]"+dropItem.role_exp.ToString();

		UILabel heroExp = itemObject.transform.Find("info/HeroExp").gameObject.GetComponent<UILabel>();
		heroExp.text = "[b]"+dropItem.hero_exp.ToString();

		UILabel coin = itemObject.transform.Find("info/coin").gameObject.GetComponent<UILabel>();
		// If this round has no nonzero tid 2 coin, the gold label keeps the prefab's text.
		for (int i = 0; i < dropItem.coinDrops.Count; ++i)
		{
			if (dropItem.coinDrops[i].tid == 2 && dropItem.coinDrops[i].count != 0)
			{
				coin.text = "[b]"+dropItem.coinDrops[i].count.ToString();
			}
		}

		var iconNumber = 0;
		for (int i = 0; i < dropItem.drops.Count; ++i)
		{
			if (iconNumber >= 5)
			{
				break;
			}

			NGTPVEDrop drop = dropItem.drops[i];

			if (iconNumber >= 5)
			{
				break;
			}

			//物品
			GameObject itemIcon = IconManager.GetInstance().GetIconByKey(null, (int)drop.tid, IconType.ItemIcon, 30, IconSize.Fine);
			itemIcon.transform.parent = itemAttach.transform;
            
			itemIcon.transform.localScale = iconScale;
			
			itemIcon.transform.localPosition = new Vector3((iconNumber % 5) * iconWidth , -5, 0);
			
			UIIconManager iconMgr = itemIcon.GetComponent<UIIconManager>();
			iconMgr.SetIconQuantity(drop.count.ToString());

			itemIcon.name = dropItem.drops[i].tid.ToString();
			UIEventListener.Get(itemIcon).onClick = OnClickRewardIcon;
			iconNumber += 1;
		}
		
		for (int i = 0; i < dropItem.coinDrops.Count; ++i)
		{
			NGTPVEDrop drop = dropItem.coinDrops[i];
			if(drop.tid==0 || drop.count==0)
			{
				continue;
			}
			
			if (iconNumber >= 5)
			{
				break;
			}

			// Gold only updates the label and uses no icon slot, but it is still skipped once five
			// icons are placed.
			if(drop.tid==2)
			{
				coin.text =  "[b]"+drop.count.ToString();
			}
			else
			{
				//货币
				GameObject itemIcon = IconManager.GetInstance().GetIconByKey(null, (int)drop.tid, IconType.CoinIcon, 30, IconSize.Fine);
				itemIcon.transform.parent = itemAttach.transform;
				
				itemIcon.transform.localScale = iconScale;
				
				// iconNumber is below 5 here, so this matches the item loop's modulo x.
				itemIcon.transform.localPosition = new Vector3((iconNumber * iconWidth) , -5, 0);
				
				UIIconManager iconMgr = itemIcon.GetComponent<UIIconManager>();
				iconMgr.SetIconQuantity(drop.count.ToString());

				itemIcon.name = drop.tid.ToString();
				UIEventListener.Get(itemIcon).onClick = OnClickRewardIcon;
				iconNumber += 1;
			}

		}
		
		// A row with no icons keeps its prefab background heights.
		if (iconNumber > 0)
		{
			GameObject infoBgObj = itemObject.transform.Find("info/bgSprite").gameObject;
			
			if(infoBgObj != null)
			{
				UISprite sprite=infoBgObj.GetComponent<UISprite>();
				sprite.height = (int)itemDurHeight;					
			}

			GameObject itemBgObj = itemObject.transform.Find("bgSprite").gameObject;
			
			if(itemBgObj != null)
			{
				UISprite realSprite=itemBgObj.GetComponent<UISprite>();
				realSprite.height = (int)itemDurHeight;					
			}
		}
    }

    /// <summary>
    /// Opens the tip for a clicked drop icon, using the ID stored in the icon's name. A non-numeric
    /// name parses to 0 and is ignored, as is any ID of 0 or less.
    /// </summary>
    public void OnClickRewardIcon(GameObject go)
    {
        int rewardId = 0;

        int.TryParse(go.name, out rewardId);

        if (rewardId > 0)
        {
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

            if (proxy != null)
            {
                Game.GetAudioManager().PlayUIAudio((int)CommonDefine.GameAduioDefine.MUSIC_BUTTON_CLICK);
                proxy.OpenTipById(rewardId);
            }
        }
    }
}
