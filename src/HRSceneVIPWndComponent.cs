/*
 * Drives the VIP window's two panels: a wrap list with one page per VIP level showing privileges
 * and daily, free and shop gift packs, and a recharge panel listing pay packages in rows. Start
 * loads the level, gift, privilege and pay tables into sorted lists, asks the VIP proxy for fresh
 * status, and routes every collider click to DealClickUIButton, which dispatches by button name.
 * InitPropsList and InitDataRecharge set up each panel and install InitItemDataShow and
 * InitItemDataMain as the wrap lists' fill callbacks. Buttons carry their target as data: item ids
 * and package indexes sit in parent label text, and VIP levels in object names. The static flag
 * VIPProxy.mPanelRechargeSign decides which panel is live and whether the level list may be reset.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CALNEREN.Patterns;
using SanGuo.DB;
using System.Security.Cryptography;

/// <summary>
/// VIP界面
/// </summary>

public class HRSceneVIPWndComponent : MonoBehaviour {
	
	/// <summary>
	/// Cleared in Start; nothing else shown reads it.
	/// </summary>
	public bool DebugSign = true;		
	/// <summary>
	/// Set when InitPropsList skips resetting the level list because the recharge panel is showing;
	/// BtnGoToVIP then does that deferred reset from the first page InitPropsList chose instead of
	/// the list's current position.
	/// </summary>
	private bool oncebol = false;
	
#region 数据定义
	/// <summary>
	/// XML的VIP内容
	/// </summary>
	private Dictionary<int, VipCount> mVIPXMLDic = new Dictionary<int, VipCount>();
	/// <summary>
	/// Privilege definitions keyed by privilege id; InitItemDataShow lists a privilege only when
	/// its Reveal is 1 and uses Value as the language key of its format string.
	/// </summary>
	private Dictionary<int, VipBase> mVIPBaseDic = new Dictionary<int, VipBase>();
	/// <summary>
	/// Gift setup keyed by VIP level: DailyGiftID and FreeGiftID are dropbox ids, and ShopID links
	/// to a shop item whose ShopItemID is the paid pack's dropbox.
	/// </summary>
	private Dictionary<int, VipGift> mVIPGiftDic = new Dictionary<int, VipGift>();
	/// <summary>
	/// Level table from DBStore; its values are copied into mVIPXMLList for ordered access.
	/// </summary>
	private Dictionary<int, Vip> mVIPExpDic = new Dictionary<int, Vip>();
	/// <summary>
	/// Levels sorted ascending by Level; the level list's wrap index selects an entry here, so page
	/// n shows the nth lowest level.
	/// </summary>
	private List<Vip> mVIPXMLList = new List<Vip>();
	/// <summary>
	/// Pay packages from HRXmlVip keyed by id, copied into mPayList.
	/// </summary>
	private Dictionary<int, Pay> mPayDic = new Dictionary<int, Pay>();
	/// <summary>
	/// Packages sorted descending by Part; a package's position here is the index written into its
	/// tile label and read back by the BuyRecharge click, so the order must not change between
	/// filling and clicking.
	/// </summary>
	private List<Pay> mPayList = new List<Pay>();
	
	/// <summary>
	/// 单次创建的列表数
	/// </summary>
	public PUIWrapContent VIPShow;
	/// <summary>
	/// Wrap list for the recharge panel; each of its rows shows EachPageNum packages, and its
	/// parent's UIScrollView and local position drive scrolling and the hint arrow.
	/// </summary>
	public PUIWrapContent VIPRecharge;
	
	/// <summary>
	/// Hint shown while the recharge list's parent sits at local y 112 or lower, see Update.
	/// </summary>
	public GameObject arrow;
	/// <summary>
	/// Previous and next page arrows (PanelBuy/Sprite1 and Sprite2); scaled to zero while the
	/// recharge panel is up, to 1.1 for the level pages, and disabled on the first and last level.
	/// </summary>
	private UISprite CaseMove1;
	private UISprite CaseMove2;
	/// <summary>
	/// Badge on the go-to-VIP button, visible while VIPProxy.VipGiftHaveSign is set.
	/// </summary>
	private UISprite mCase;
	
	#region 充值
	/// <summary>
	/// Number of pay packages; tiles whose package index reaches it are hidden.
	/// </summary>
	public int num1 = 0;
	/// <summary>
	/// Packages per recharge row and the x spacing between them, copied from VIPRecharge's page
	/// settings in InitDataRecharge before any row is filled.
	/// </summary>
	protected int EachTypeNum = 0;
	protected int EachTypeSpacing = 0;
	public UILabel mLabelTip1;										//当前VIP
	public UILabel mLabelTip21;										//距离下一VIP扔需还需充值金额
	public UILabel mLabelTip22;										//提示文字
	public UILabel mLabelTip3;										//当前充值进度
	public UISprite mLabelTip4;										//进度条
	public UILabel mLabelTiptext1;
	public UISprite mSpriteTipBar1;									//VIP信息条
	public UILabel mLabelTipBar1;									//VIP信息提示文字
	public GameObject PanelRecharge;
	#endregion
	/// <summary>
	/// Level page currently centred or picked; the arrows step from it and InitItemDataType
	/// highlights it. Kept at 0 or above.
	/// </summary>
	private int ChooseVIP = 0;
	/// <summary>
	/// Lets BtnGoToCharge open the recharge panel even when VIPProxy.IsOpenPay is false.
	/// </summary>
	public bool OpenCharge = false;
	#endregion
	
	/// <summary>
	/// Cooldown for the BuyRecharge button: a click sets it to 1, Update counts it up past 3 and
	/// then back to 0, and clicks are ignored while it is above 0.
	/// </summary>
	private float LatterTime = 0;
	
#region 生命周期函数
	// Use this for initialization
	void Start () {
		// Asks the VIP proxy for level data and pay status before any list is drawn; the replies
		// feed the proxy lists that InitItemData and InitItemDataShow read.
		VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
		if(mVIPProxy != null)
		{
			mVIPProxy.SendVIPDatas();	
			mVIPProxy.SendReqPayStatus();
		}			
		
		// Static pay bill check; it runs even when the proxy lookup above returned null.
		VIPProxy.VerificationPayBill();
		
		DebugSign = false;
		
		// Passing true also collects colliders on inactive children, so buttons on the hidden
		// recharge panel get the shared click handler too.
		BoxCollider[] mListBoxCollider = this.gameObject.GetComponentsInChildren<BoxCollider>(true);			
		foreach (BoxCollider mBoxCollider in mListBoxCollider)
		{
			UIEventListener Listener = UIEventListener.Get(mBoxCollider.gameObject);
			Listener.onClick = DealClickUIButton;
		}
		
		// Looked up by fixed paths, which must match the prefab hierarchy.
		CaseMove1 = this.gameObject.GetComponentByLocalPath<UISprite>("PanelBuy/Sprite1");
		CaseMove2 = this.gameObject.GetComponentByLocalPath<UISprite>("PanelBuy/Sprite2");
		mCase = this.gameObject.GetComponentByLocalPath<UISprite>("PanelRecharge/BtnGoToVIP/Case");
		
		// Level, privilege and gift tables; the level values are then flattened into a list
		// because Dictionary enumeration is not sorted.
		mVIPXMLDic = DBStore.instance.VipCountDic();
		mVIPBaseDic = DBStore.instance.VipBaseDic();
		mVIPGiftDic = DBStore.instance.VipGiftDic();
		mVIPExpDic = DBStore.instance.VipDic();
		mVIPXMLList.Clear();
		foreach (Vip mVIP in mVIPExpDic.Values) {
			mVIPXMLList.Add(mVIP);
		}
		// Resolves to the Vip overload of CompareList, giving ascending levels.
		mVIPXMLList.Sort(CompareList);
		
		mPayDic = Address.HRXmlVip.GetAllProvinceName();
		mPayList = new List<Pay>();
		foreach ( var mPay in mPayDic.Values ) {
			mPayList.Add(mPay);
		}
		// Resolves to the Pay overload, which sorts by Part from highest to lowest.
		mPayList.Sort(CompareList);
		
		// The flag is static on VIPProxy, so its value from earlier use of the window decides
		// which panel starts visible.
		if( !VIPProxy.mPanelRechargeSign )
		{
			PanelRecharge.SetActive(false);	
		}
		else
		{
			// On channels whose name starts with "vt" payment goes straight to the SDK with every
			// argument empty, and Start returns here, skipping InitDataCase and leaving the
			// recharge panel as the prefab has it.
			if( SDKProxy.GetSDKChannel().StartsWith("vt") ) {
				Game.GetSDKProxy().PayWithAmount(string.Empty,string.Empty,string.Empty,string.Empty,
				                                 string.Empty,string.Empty,string.Empty);
				return;
			}
			
			PanelRecharge.SetActive(true);
		}
		InitDataCase();
	}
	
	/// <summary>
	/// Syncs the go-to-VIP badge with VIPProxy.VipGiftHaveSign; called on start, on each level-list
	/// setup and when the recharge panel opens, so the badge follows the latest gift state.
	/// </summary>
	private void InitDataCase()
	{
		mCase.gameObject.SetActive(VIPProxy.VipGiftHaveSign);
	}
	
	/// <summary>
	/// Advances the purchase cooldown and toggles the scroll hint arrow every frame.
	/// </summary>
	void Update () {
		// The timer only runs once a click has set it to 1: from there it grows by frame time
		// until it passes 3 and resets to 0, so a second BuyRecharge is accepted a little over two
		// seconds after the first.
		if( LatterTime > 3.0f )
		{
			LatterTime = 0;	
		}
		else if( LatterTime >=1.0f )
		{
			LatterTime += Time.deltaTime;	
		}
		
		// Local y of the recharge list's parent above which the hint arrow is hidden; at 112 or
		// less it is shown.
		int Setvalue80 = 112;
		
		Transform mTabTr = VIPRecharge.transform.parent;
		
		// The arrow is only touched while the recharge panel is active; otherwise it keeps its
		// last state.
		if( PanelRecharge.activeSelf )
		{
			if( mTabTr.localPosition.y>Setvalue80 )
			{
				arrow.SetActive(false);
			}
			else
			{
				arrow.SetActive(true);
			}	
		}
	}
	
	
	/// <summary>
	/// Re-requests VIP data, pay status and activity gift records, then posts a localized notice,
	/// but only while the recharge panel is visible.
	/// </summary>
	public void RefreshGolds()
	{
		if( PanelRecharge.activeSelf )
		{
			VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			if(mVIPProxy != null)
			{
				mVIPProxy.SendVIPDatas();	
				mVIPProxy.SendReqPayStatus();
				// Record type 1 is set on the proxy before the record request that follows is
				// sent.
				VIPProxy.mRewardRecordType = 1;
				mVIPProxy.SendReqActGiftRecord();
			}
			
			// The notice is sent even when the proxy lookup failed.
			Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Code1000023"));
		}
	}
	
	/// <summary>
	/// Parameters are taken as (b, a) and a is compared with b, so List.Sort orders packages by
	/// Part descending: parts 1, 3, 2 come out 3, 2, 1.
	/// </summary>
	private int CompareList(Pay b, Pay a) {
        return a.Part.CompareTo(b.Part);
    }
	
	/// <summary>
	/// Prepares the recharge wrap list: hides the level arrows, computes the row count, installs
	/// the row fill and click callbacks, and resets the list only while the recharge flag is set.
	/// Returns at once if the list's grandparent is inactive, leaving the previous setup in place.
	/// </summary>
	public void InitDataRecharge()
	{
		if( ! VIPRecharge.transform.parent.parent.gameObject.activeSelf )
		{
			return;	
		}
		
		num1 = mPayList.Count;
		CaseMove1.transform.localScale = Vector3.zero;
		CaseMove2.transform.localScale = Vector3.zero;
		
		EachTypeNum = VIPRecharge.EachPageNum;
		EachTypeSpacing = VIPRecharge.EachPageSpacing;
		
		// Row count is the package count divided by packages per row, rounded up: 7 packages with
		// 3 per row gives 7 % 3 = 1, so (7 + 2) / 3 = 3 rows. With no packages it is 0.
		// EachPageNum must be above 0, since zero throws a DivideByZeroException here.
		if( num1%EachTypeNum == 0) {
			VIPRecharge.maxNum = num1/EachTypeNum;
		}
		else
		{
			VIPRecharge.maxNum = ((num1)+(EachTypeNum-num1%EachTypeNum))/EachTypeNum;
		}
		
		// For 1 to EachTypeNum packages exactly one row, the same result the rounding above gives.
		if( num1 <= EachTypeNum && num1 > 0 )
		{
			VIPRecharge.maxNum = 1;	
		}
		
		// The list always starts from its first row.
		VIPRecharge.first = 0;
		VIPRecharge.updateItemCallback = InitItemDataMain;
		VIPRecharge.clickCallback = DealClickUIButton;

		if( VIPProxy.mPanelRechargeSign )
		{
			VIPRecharge.Reset(false);	
		}
		
		// With two rows or fewer the scroll view is switched off, so such lists cannot be dragged.
		if( VIPRecharge.maxNum <=2 )
		{
			VIPRecharge.transform.parent.GetComponent<UIScrollView>().enabled = false;	
		}
		else
		{
			VIPRecharge.transform.parent.GetComponent<UIScrollView>().enabled = true;	
		}
	}
	
	/// <summary>
	/// Fills one recharge row. Each row keeps a template child "Item" plus clones named "Item0",
	/// "Item1" and so on, made on first use at the template's x plus (i + 1) times EachTypeSpacing
	/// and wired to the shared click handler; later calls find them by name and reuse them.
	/// </summary>
	private void InitItemDataMain(GameObject item, int index)
	{
		// One flag per clone slot, EachTypeNum - 1 of them besides the template, marking which
		// slots already exist.
		List<bool> Dic = new List<bool>();		
		
		GameObject mItem = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;
		List<GameObject> mItemList = new List<GameObject>();									//数据来源列表
		for( int i=0; i<EachTypeNum-1; i++ )
		{
			Dic.Add(false);
		}
		Transform ItemParent = (mItem.transform).parent;
		// Existing clones are found by their "Item" + j names and collected in child order.
		for( int i=0; i<ItemParent.childCount;i++ )
		{
			GameObject baby = ItemParent.GetChild(i).gameObject;
			for( int j=0;j<EachTypeNum; j++ )
			{
				if( baby.name == ("Item"+j) )
				{
					Dic[j] = true;
					mItemList.Add(baby);	
				}
			}
		}	
		// Missing slots are created here; their colliders are wired now because the clones are
		// made after Start's pass over all colliders.
		for( int i=0;i<Dic.Count;i++ )
		{
			if( Dic[i] == false )
			{
				GameObject go = UnityEngine.Object.Instantiate(mItem) as GameObject;
				go.transform.parent = mItem.transform.parent;
				go.transform.localPosition = new Vector3(mItem.transform.localPosition.x + (i+1)*EachTypeSpacing, mItem.transform.localPosition.y, mItem.transform.localPosition.z);
				go.transform.localScale = new Vector3(1,1,1);
				go.name = "Item"+i;
				Dic[i] = true;
				mItemList.Add(go);			
				
				//创建登记按钮
				BoxCollider[] mItemListBoxCollider = go.gameObject.GetComponentsInChildren<BoxCollider> (); 
				foreach (BoxCollider mBoxCollider in mItemListBoxCollider)
				{		
					UIEventListener Listener = UIEventListener.Get(mBoxCollider.gameObject);
					Listener.onClick = DealClickUIButton;
				}
			}	
		}	
		
		// Turns the row index into the index of the row's first package: with 3 per row, row 2
		// starts at package 6.
		index = index*EachTypeNum;	
		
		// The template shows the row's first package and clone i shows package index + i + 1;
		// clones past the last package are hidden. With 7 packages and row 2 starting at 6, the
		// template shows 6 and both clones are hidden.
		InitItemData(mItem, index);
		for( int i=0;i< mItemList.Count; i++)
		{
			if( index+i+1 >= num1 )
			{
				mItemList[i].SetActive(false);
			}
			else
			{
				mItemList[i].SetActive(true);
				InitItemData(mItemList[i], index+i+1);
			}
		}
	}
	
	/// <summary>
	/// Fills one package tile from mPayList[index]. The index is written into the tile's own
	/// UILabel text, which the BuyRecharge click parses back, so the buy button must sit directly
	/// under the tile. The description depends on whether PayStatusDic already holds this package
	/// id: types 2 and 3 show buy days and return, or the remaining left value once bought; other
	/// types prefer a first-purchase bonus, then a gift bonus, then the plain amount.
	/// </summary>
	private void InitItemData(GameObject item, int index)
	{
		item.GetComponent<UILabel>().text = index.ToString();					//index
		Pay mPay = mPayList[index];
		UISprite mIcon1 = item.gameObject.GetComponentByLocalPath<UISprite>("Icon1");
		UILabel mText1 = item.gameObject.GetComponentByLocalPath<UILabel>("LabelText");
		UILabel mTip = item.gameObject.GetComponentByLocalPath<UILabel>("Labtip");
		UILabel mPrice = item.gameObject.GetComponentByLocalPath<UILabel>("LabelSprice");
		UILabel mObtain = item.gameObject.GetComponentByLocalPath<UILabel>("LabelObtain");
		UILabel mSprice = item.gameObject.GetComponentByLocalPath<UILabel>("txgpkr");
		// The txgpkr label is always hidden.
		mSprice.enabled = false;
		
		// Icon from the table; types 2 and 3 replace it further down.
		mIcon1.spriteName = string.Format( mPay.ItemIcon);
		mIcon1.MakePixelPerfect();
		mIcon1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		
		// Without the proxy the tile stops here with only its index and icon set, so its other
		// labels keep whatever they showed before.
		VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
		if(mVIPProxy == null) {
			Debug.LogWarning("未获取proxy");
			return;
		}
		
		// Reset before the branches, which move it to x 30 when a marker tag is shown.
		mObtain.transform.localPosition = new Vector3(0, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
		
		string mTipMark = null;
		
		// PayStatusDic is keyed by the package id as uint; an absent key is treated as never
		// bought.
		if(!mVIPProxy.PayStatusDic.ContainsKey((uint)mPay.ID))
		{
			if(mPay.Type == 2) {
				mText1.text = string.Format (Game.GetLanguageByKey("PayDes100004"), mPay.BuyDay, mPay.Return);
				// A MarkIcon of the literal text "null" means no tag; anything else is the
				// language key of the tag label.
				if(mPay.MarkIcon != "null") {
					mObtain.transform.localPosition = new Vector3(30f, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
					mTipMark = "         ";
					mTip.gameObject.SetActive(true);
					mTip.text = Game.GetLanguageByKey(mPay.MarkIcon);
				} else {
					mTip.gameObject.SetActive(false);
				}
			} else if(mPay.Type == 3) {
				mText1.text = string.Format (Game.GetLanguageByKey("PayDes100006"), mPay.BuyDay, mPay.Return);
				if(mPay.MarkIcon != "null") {
					mObtain.transform.localPosition = new Vector3(30f, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
					mTipMark = "         ";
					mTip.gameObject.SetActive(true);
					mTip.text = Game.GetLanguageByKey(mPay.MarkIcon);
				} else {
					mTip.gameObject.SetActive(false);
				}
			} else {
				// FirstGain above 0 takes precedence over GiveGain, and its tag uses FirstMark
				// rather than MarkIcon.
				if(mPay.FirstGain > 0) {
					mText1.text = string.Format (Game.GetLanguageByKey("PayDes100002"), Game.GetLanguageByKey("PayUnit100001"), mPay.FirstGain, mPay.Paynull, mPay.Gain);
					if(mPay.FirstMark != "null") {
						mObtain.transform.localPosition = new Vector3(30f, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
						mTipMark = "         ";
						mTip.gameObject.SetActive(true);
						mTip.text = Game.GetLanguageByKey(mPay.FirstMark);
					} else {
						mTip.gameObject.SetActive(false);
					}
				} else if(mPay.GiveGain > 0) {
					mText1.text = string.Format (Game.GetLanguageByKey("PayDes100003"), Game.GetLanguageByKey("PayUnit100001"), mPay.GiveGain, mPay.Paynull, mPay.Gain);
					if(mPay.MarkIcon != "null") {
						mObtain.transform.localPosition = new Vector3(30f, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
						mTipMark = "         ";
						mTip.gameObject.SetActive(true);
						mTip.text = Game.GetLanguageByKey(mPay.MarkIcon);
					} else {
						mTip.gameObject.SetActive(false);
					}
				} else {
					mText1.text = string.Format (Game.GetLanguageByKey("PayDes100001"), Game.GetLanguageByKey("PayUnit100001"), mPay.Paynull, mPay.Gain);
					mObtain.transform.localPosition = new Vector3(0, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
					mTipMark = null;
					mTip.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			// Once bought, types 2 and 3 show the left value from the proxy status, and other
			// types drop the first-purchase text.
			if(mPay.Type == 2) {
				mText1.text = string.Format (Game.GetLanguageByKey("PayDes100005"), 
				                             mVIPProxy.PayStatusDic[(uint)mPay.ID].left, mPay.Return);
				if(mPay.MarkIcon != "null") {
					mObtain.transform.localPosition = new Vector3(30f, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
					mTipMark = "         ";
					mTip.gameObject.SetActive(true);
					mTip.text = Game.GetLanguageByKey(mPay.MarkIcon);
				} else {
					mTip.gameObject.SetActive(false);
				}
			} else if(mPay.Type == 3) {
				mText1.text = string.Format (Game.GetLanguageByKey("PayDes100007"), 
				                             mVIPProxy.PayStatusDic[(uint)mPay.ID].left, mPay.Return);
				if(mPay.MarkIcon != "null") {
					mObtain.transform.localPosition = new Vector3(30f, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
					mTipMark = "         ";
					mTip.gameObject.SetActive(true);
					mTip.text = Game.GetLanguageByKey(mPay.MarkIcon);
				} else {
					mTip.gameObject.SetActive(false);
				}
			} else {
				if(mPay.GiveGain > 0) {
					mText1.text = string.Format (Game.GetLanguageByKey("PayDes100003"), Game.GetLanguageByKey("PayUnit100001"), mPay.GiveGain, mPay.Paynull, mPay.Gain);
					if(mPay.MarkIcon != "null") {
						mObtain.transform.localPosition = new Vector3(30f, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
						mTipMark = "         ";
						mTip.gameObject.SetActive(true);
						mTip.text = Game.GetLanguageByKey(mPay.MarkIcon);
					} else {
						mTip.gameObject.SetActive(false);
					}
				} else {
					mText1.text = string.Format (Game.GetLanguageByKey("PayDes100001"), Game.GetLanguageByKey("PayUnit100001"), mPay.Paynull, mPay.Gain);
					mObtain.transform.localPosition = new Vector3(0, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
					mTipMark = null;
					mTip.gameObject.SetActive(false);
				}
			}
		}
		
		//初始化价格标签
		if(Game.GetSDKProxy().payItemInfoDic.ContainsKey(mPay.ItemID))
		{
			// If the SDK reported a price for this ItemID, that string is shown as it is;
			// otherwise the table amount Paynull is formatted and the [ddba7f] colour tag removed
			// from the result.
			mPrice.text = string.Format("[b]{0}",Game.GetSDKProxy().payItemInfoDic[mPay.ItemID]);
		}
		else
		{
			mPrice.text = string.Format(Game.GetLanguageByKey("VipUI00000003"), mPay.Paynull).Replace("[ddba7f]",string.Empty);
		}
		
		// The final position is x 0, centred, whatever the branches above set.
		mObtain.transform.localPosition = new Vector3(0, mObtain.transform.localPosition.y, mObtain.transform.localPosition.z);
		mObtain.alignment = NGUIText.Alignment.Center;
		mObtain.text = string.Format ( Game.GetLanguageByKey("VipUI00000004"), mPay.Gain);
		
		// Types 2 and 3 get their own obtain text with Gain in a [bbfd5b] colour and a fixed icon
		// at 0.8 scale.
		if(mPay.Type == 2) {
			mObtain.text = string.Format(Game.GetLanguageByKey("LingKai1015030"), "[-][bbfd5b]" + mPay.Gain);
			mIcon1.spriteName = string.Format("SG_UI_BRecharge_8");
			mIcon1.MakePixelPerfect();
			mIcon1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		} else if(mPay.Type == 3) {
			mObtain.text = string.Format(Game.GetLanguageByKey("LingKai1015031"), "[-][bbfd5b]" + mPay.Gain);
			mIcon1.spriteName = string.Format("SG_UI_BRecharge_7");
			mIcon1.MakePixelPerfect();
			mIcon1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
	}
	
	/// <summary>
	/// Ascending by Level, used for mVIPXMLList: levels 2, 0, 1 sort to 0, 1, 2.
	/// </summary>
	private int CompareList(Vip a, Vip b) {
        return a.Level.CompareTo(b.Level);
    }
	
	/// <summary>
	/// Builds the VIP level view: a header with the player's level, the amount still needed for the
	/// next level and a progress bar, then the level wrap list. bol is passed to VIPShow.Reset; it
	/// is the page to open at, and 0 or less opens at the player's own level. While the recharge
	/// panel is showing, the list reset is deferred through oncebol.
	/// </summary>
	public void InitPropsList(bool bol,int it) {
		
		InitDataCase();
		
		// Arrows go back to 1.1 scale because InitDataRecharge shrinks them to zero.
		CaseMove1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		CaseMove2.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		
		// Level and exp come from PlayerProxy; the level is also written to the static
		// PlayerVIPWnd.mVIPType, which InitItemDataShow reads.
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		PlayerBaseInfo baseInfo = playerProxy.playerBaseInfo;
	
		PlayerVIPWnd.mVIPType = baseInfo.vipLevel;
		
		mLabelTip1.text = string.Format("[b]Z{0}",PlayerVIPWnd.mVIPType);
		
		// Level 0 shows the bare prefix without a number.
		if( PlayerVIPWnd.mVIPType == 0 )
		{
			mLabelTip1.text = string.Format("[b]Z");	
		}
			
		int Values = 0;												//计算相差数或当前达到数
		int Value = baseInfo.vipExp;
		
		int Valu = 0;
		
		// GetMaxVIP is the count of levels, so max - 1 is the top level; at or above it the bar is
		// drawn full at 310 by 36 and only the total exp is shown.
		if(PlayerVIPWnd.mVIPType >= GetMaxVIP()-1)					//若当前VIP为最高级
		{
			mLabelTip21.text = string.Format( Game.GetLanguageByKey("VipUI00000005") );
			mLabelTip22.text = null;
			mLabelTip21.gameObject.GetComponentByLocalPath<UISprite>("Day").enabled = false;
			mLabelTip21.gameObject.GetComponentByLocalPath<UILabel>("Day1").enabled = false;
			mLabelTip3.text = string.Format("[b]{0}",Value);
			mLabelTip4.SetDimensions(310,36);
			mLabelTip4.enabled = true;
		}
		else
		{
			// The next level's Pay is the exp needed to reach it; Values is how much is still
			// missing.
			Valu = DBStore.instance.getVip(PlayerVIPWnd.mVIPType+1).Pay;
		
			Values = Valu - Value;
		
			// A negative gap means exp already passed the next threshold. The VipDic values are
			// walked from last to first, and the first entry whose Pay is below exp becomes the
			// level in both baseInfo and mVIPType; then the gap is recomputed. With thresholds 0,
			// 100, 1000, 2000, exp 1500 and stored level 1: the gap is 1000 - 1500 = -500, the
			// walk stops at the 1000 entry, and the next threshold 2000 gives a gap of 500.
			if( Values < 0 )										//若玩家暂时没特定权限获得VIP，此处仍然按XML文件中VIP的总额确定
			{
				List<Vip> mVIPLists = new List<Vip>(DBStore.instance.VipDic().Values);
				for( int i=mVIPLists.Count-1; i>=0; i-- )
				{
					if( Value > mVIPLists[i].Pay )
					{
						baseInfo.vipLevel = mVIPLists[i].Level;
						PlayerVIPWnd.mVIPType = baseInfo.vipLevel;
						Valu = DBStore.instance.getVip(PlayerVIPWnd.mVIPType+1).Pay;
						Values = Valu - Value;
						break;
					}
				}
			}
			
			mLabelTip21.text = string.Format(Game.GetLanguageByKey("AdditionalWord34"), Values);
			mLabelTip22.text = string.Format(Game.GetLanguageByKey("AdditionalWord35"));
			UISprite mD = mLabelTip21.gameObject.GetComponentByLocalPath<UISprite>("Day");
			mLabelTip21.gameObject.GetComponentByLocalPath<UILabel>("Day1").text = string.Format("Z{0}",PlayerVIPWnd.mVIPType+1);
			mLabelTip21.gameObject.GetComponentByLocalPath<UILabel>("Day1").enabled = true;
			mD.enabled = true;
			mLabelTip3.text = string.Format("[b]{0}/{1}",Value,Valu);
		
			// Bar width is exp divided by the next threshold, times 310 pixels: exp 500 of 1000
			// gives 155. Widths of 16 or less, including 0 exp, which is bumped to 0.001, hide the
			// sprite and leave it 16 wide.
			float Set = 0;
			Set = (float)Value/(float)Valu;
			if( Set <= 0 )
			{
				Set = 0.001f;	
			}
			Set = 310 * Set;
			if( Set <= 16 )
			{
				mLabelTip4.SetDimensions(16,36);
				mLabelTip4.enabled = false;
			}
			else
			{
				mLabelTip4.enabled = true;
				mLabelTip4.SetDimensions((int)Set,36);
			}
		}

		
		// Rewires active colliders only, so buttons created since Start, such as reward icons, get
		// the shared handler.
		BoxCollider[] mListBoxCollider = this.gameObject.GetComponentsInChildren<BoxCollider> ();
		
		foreach (BoxCollider mBoxCollider in mListBoxCollider)
		{
			UIEventListener Listener = UIEventListener.Get(mBoxCollider.gameObject);
			Listener.onClick = DealClickUIButton;
		}
		
		// ChooseVIP and the list's first page start at the player's level, or at it when it is
		// given, never below 0.
		ChooseVIP = PlayerVIPWnd.mVIPType;
		
		if( ChooseVIP <= 0 )
		{
			ChooseVIP = 0;	
		}
		
		VIPShow.maxNum = GetMaxVIP();
		if(it <= 0)
		{
			VIPShow.first = PlayerVIPWnd.mVIPType;
		}
		else
		{
			VIPShow.first = it;
		}
		
		if( VIPShow.first <= 0 )
		{
			VIPShow.first = 0;	
		}
		// Fill, click and centre callbacks are installed before any reset, so the new pages are
		// filled by InitItemDataShow.
		VIPShow.updateItemCallback = InitItemDataShow;
		VIPShow.clickCallback = DealClickUIButton;
		VIPShow.centerCallback = WhenDragFinish1;
		// The reset is skipped while the recharge panel is showing; oncebol makes BtnGoToVIP do it
		// on return.
		if( !VIPProxy.mPanelRechargeSign )
		{
			VIPShow.Reset(bol);
		}
		else
		{
			oncebol = true;	
		}
		
		// Left arrow disabled on the first page, right arrow on the last (GetMaxVIP - 1).
		if( VIPShow.first == 0 )
		{
			CaseMove1.enabled = false;	
		}
		else
		{
			CaseMove1.enabled = true;	
		}
		if( VIPShow.first == GetMaxVIP()-1 )
		{
			CaseMove2.enabled = false;	
		}
		else
		{
			CaseMove2.enabled = true;	
		}
	}
	
	/// <summary>
	/// Centre callback of the level list: the centred item's index becomes ChooseVIP and the arrows
	/// are disabled at either end. InitDataSoHard gets false, so the list is not sprung again. The
	/// panel's clip softness is then set to 0 by 20.
	/// </summary>
	private void WhenDragFinish1(GameObject obj) {
		int index = VIPShow.GetIndex(obj);
		ChooseVIP = index;
		InitDataSoHard(index,false);
		
		if( index == 0 )
		{
			CaseMove1.enabled = false;	
		}
		else
		{
			CaseMove1.enabled = true;	
		}
		if( index == GetMaxVIP()-1 )
		{
			CaseMove2.enabled = false;	
		}
		else
		{
			CaseMove2.enabled = true;	
		}
		VIPShow.transform.parent.GetComponent<UIPanel>().clipSoftness = new Vector2 (0,20);
	}
	
	/// <summary>
	/// Builds the fly-to-bag animation after a gift claim or purchase. The level and source object
	/// are read from the proxy's mSendGetVIPDatas and mSendGetVIPObj; the click handler passes a
	/// level and the button's parent to the proxy's send calls. Each reward item starts from the
	/// matching "Icon" + (i + 1) label under that object. Type 1 uses the level's free gift
	/// dropbox, 2 the dropbox of the shop item whose ID equals the level's ShopID, and 3 the daily
	/// gift dropbox; any other type sends an empty collection.
	/// </summary>
	public void InitDataRefreshList(int type)
	{
		VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
		if(mVIPProxy != null)
		{
			ErrorCodeWnd.ItemCoinCollect collect = new ErrorCodeWnd.ItemCoinCollect();
			collect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
			collect.useItemPos = true;
			collect.playItemScale = false;
			collect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
			// When the animation ends, InitDataRefreshList1 redraws the level list.
			collect.playEndCallBack = InitDataRefreshList1;
			
			int giftLevel = 0;
			
			if(type == 1)
			{
				giftLevel = mVIPProxy.mSendGetVIPDatas; 
				for(int i=0;i<DBStore.instance.DropboxDic()[mVIPGiftDic[giftLevel].FreeGiftID].Items.Count;i++)
				{
					ErrorCodeWnd.ItemCoinCollectInfo collectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
					collectInfo.type = 0;
					collectInfo.tid = (uint)(DBStore.instance.DropboxDic()[mVIPGiftDic[giftLevel].FreeGiftID].Items[i].id);
					collectInfo.count = DBStore.instance.DropboxDic()[mVIPGiftDic[giftLevel].FreeGiftID].Items[i].count;
					collectInfo.pos = mVIPProxy.mSendGetVIPObj.GetComponentByLocalPath<UILabel>("Icon" + (i+1)).transform.position;
					UIIconManager mUIIconManager = mVIPProxy.mSendGetVIPObj.GetComponentByLocalPath<UIIconManager>("Icon" + (i+1) + "/BtnIcon");
					
					collect.collects.Add(collectInfo);
				}
			}
			else if(type == 2)
			{
				giftLevel = mVIPProxy.mSendGetVIPDatas;
				List<Shopitem> mVIPGiftLists = new List<Shopitem>();
				mVIPGiftLists.Clear();
				Dictionary<int, Shopitem> mShelfitems = DBStore.instance.ShopitemDic();
				foreach(var mitem in mShelfitems.Values)
				{
					if(mVIPGiftDic[giftLevel].ShopID == mitem.ID)
					{
						for(int i=0;i<DBStore.instance.DropboxDic()[mitem.ShopItemID].Items.Count;i++)
						{
							ErrorCodeWnd.ItemCoinCollectInfo collectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
							collectInfo.type = 0;
							collectInfo.tid = (uint)(DBStore.instance.DropboxDic()[mitem.ShopItemID].Items[i].id);
							collectInfo.count = DBStore.instance.DropboxDic()[mitem.ShopItemID].Items[i].count;
							collectInfo.pos = mVIPProxy.mSendGetVIPObj.GetComponentByLocalPath<UILabel>("Icon" + (i+1)).transform.position;
							UIIconManager mUIIconManager = mVIPProxy.mSendGetVIPObj.GetComponentByLocalPath<UIIconManager>("Icon" + (i+1) + "/BtnIcon");
							
							collect.collects.Add(collectInfo);
						}
						break;
					}
				}
			}
			else if(type == 3)
			{
				giftLevel = mVIPProxy.mSendGetVIPDatas; 
				for(int i=0;i<DBStore.instance.DropboxDic()[mVIPGiftDic[giftLevel].DailyGiftID].Items.Count;i++)
				{
					ErrorCodeWnd.ItemCoinCollectInfo collectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
					collectInfo.type = 0;
					collectInfo.tid = (uint)(DBStore.instance.DropboxDic()[mVIPGiftDic[giftLevel].DailyGiftID].Items[i].id);
					collectInfo.count = DBStore.instance.DropboxDic()[mVIPGiftDic[giftLevel].DailyGiftID].Items[i].count;
					collectInfo.pos = mVIPProxy.mSendGetVIPObj.GetComponentByLocalPath<UILabel>("Icon" + (i+1)).transform.position;
					UIIconManager mUIIconManager = mVIPProxy.mSendGetVIPObj.GetComponentByLocalPath<UIIconManager>("Icon" + (i+1) + "/BtnIcon");
					
					collect.collects.Add(collectInfo);
				}
			}
			
			// Handed to the proxy even when no branch matched and the collection is empty.
			mVIPProxy.SetFlyGift(collect);
		}
	}
	
	/// <summary>
	/// End callback of the fly animation; the level list is refreshed only when the recharge panel
	/// is not the active one, the same rule InitPropsList uses.
	/// </summary>
	public void InitDataRefreshList1()
	{
		if( !VIPProxy.mPanelRechargeSign )
		{
			VIPShow.RefreshList();
		}
	}
	
	/// <summary>
	/// Removes every drag forwarder from an item, including those on inactive children, and shows
	/// its BuyAn marker only when the item's level is ChooseVIP.
	/// </summary>
	private void InitItemDataType(GameObject item, int index)
	{
		UIDragScrollView[] mUIDragScrollView = item.gameObject.GetComponentsInChildren <UIDragScrollView>(true);
		foreach (UIDragScrollView mUIDragScrollViews in mUIDragScrollView)
		{
			if (mUIDragScrollViews != null){
				UnityEngine.Object.Destroy(mUIDragScrollViews);
			}
		} 	

		Vip mVIPXml = mVIPXMLList[index];
		GameObject mBuyAn = item.gameObject.GetComponentByLocalPath<Transform>("BuyAn").gameObject;
		
		if( ChooseVIP == mVIPXml.Level )
		{
			mBuyAn.SetActive(true);
		}
		else
		{
			mBuyAn.SetActive(false);
		}
	}
	
	/// <summary>
	/// Fills one level page, index being the position in the ascending mVIPXMLList. It reads the
	/// page's status from the proxy (0 when the level is absent), lays out and fills the daily
	/// (Side1), free (Side4) and paid shop (Side2) reward icons, builds the privilege text (Side3),
	/// then sets the claim, buy and lock buttons from the status and the player's level.
	/// </summary>
	private void InitItemDataShow(GameObject item, int index)
	{
		// The player's level from the static field, compared with the page level for the button
		// and lock states.
		int ActivateVipLevel = PlayerVIPWnd.mVIPType;			//buyNum目前获得特权的vip等级
		int Num = 0;
		
		Vip mVIPXml = mVIPXMLList[index];						//VIPchooselevel
		int initViplevel = PlayerVIPWnd.mVIPType;
		VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
		if(mVIPProxy != null)
		{
			// Status is matched by level; the first matching entry wins.
			for(int i=0;i<mVIPProxy.mVIPDataList.Count;i++)
			{
				if((long)mVIPProxy.mVIPDataList[i].level == mVIPXml.Level)
				{
					Num = mVIPProxy.mVIPDataList[i].status;
					break;
				}
			}
		}

		if( mVIPXml.Level == 0 )
		{
			item.gameObject.GetComponentByLocalPath<UILabel>("Side3/TextTip").text = Game.GetLanguageByKey("VipUI00000017");
		}
		else
		{
			item.gameObject.GetComponentByLocalPath<UILabel>("Side3/TextTip").text = string.Format( Game.GetLanguageByKey("VipUI00000020"), mVIPXml.Level );
		}
		UILabel TablabName = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/TipLab");
		UILabel TabName = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/TiP");
		UILabel Name = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/TiP1");
		UILabel Price = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Text1");
		UISprite Si = item.gameObject.GetComponentByLocalPath<UISprite>("Side2/Text1/Side");
		UILabel Obtain = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Text2");
		UILabel BuyText = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Buy1/Label");
		GameObject Buy = item.gameObject.GetComponentByLocalPath<Transform>("Side2/Buy1").gameObject;
		GameObject BuyAn = item.gameObject.GetComponentByLocalPath<Transform>("Side2/Buy1An").gameObject;
		GameObject BuyAn1 = item.gameObject.GetComponentByLocalPath<Transform>("Side2/Buy1An1").gameObject;
		GameObject BuyAn4 = item.gameObject.GetComponentByLocalPath<Transform>("Side4/Buy1An").gameObject;
		GameObject BuyAn5 = item.gameObject.GetComponentByLocalPath<Transform>("Side4/Buy1An1").gameObject;
		UILabel BuyText1 = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Buy1An1/Label");
		UILabel BuyText2 = item.gameObject.GetComponentByLocalPath<UILabel>("Side4/Buy1An1/Label");
		UILabel BuyText3 = item.gameObject.GetComponentByLocalPath<UILabel>("Side4/Buy1/Label");
		GameObject Buy1 = item.gameObject.GetComponentByLocalPath<Transform>("Side4/Buy1").gameObject;
		
		List<UILabel> dayIconList0 = new List<UILabel>();
		// All daily slots are reactivated first, since a recycled page may have some hidden, then
		// laid out for the dropbox item count.
		for(int i=1;i<(5);i++)
		{
			item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon"+i).gameObject.SetActive(true);
			dayIconList0.Add(item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon"+i));
		}
		SetGiftObj(dayIconList0, DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].DailyGiftID].Items.Count);
		
		List<UILabel> dayIconList = new List<UILabel>();
		for(int i=1;i<(5);i++)
		{
			dayIconList.Add(item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Icon"+i));
		}
		List<UILabel> dayIconList2 = new List<UILabel>();
		for(int i=1;i<(5);i++)
		{
			dayIconList2.Add(item.gameObject.GetComponentByLocalPath<UILabel>("Side4/Icon"+i));
		}
		SetGiftObj (dayIconList2, DBStore.instance.DropboxDic()[mVIPGiftDic [mVIPXml.Level].FreeGiftID].Items.Count);
		
		// For 3 or 2 daily items the unused slots are also dropped from the list, so the fill loop
		// below only walks slots that have an item.
		if(DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].DailyGiftID].Items.Count == 3)
		{
			dayIconList0.Remove(item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon4"));
			item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon4").gameObject.SetActive(false);
		}
		if(DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].DailyGiftID].Items.Count == 2){
			dayIconList0.Remove(item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon3"));
			dayIconList0.Remove(item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon4"));
			item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon3").gameObject.SetActive(false);
			item.gameObject.GetComponentByLocalPath<UILabel>("Side1/Icon4").gameObject.SetActive(false);
		}
		
		
		// Icon reuse: an existing child named BtnIcon is handed to GetIconByKey, otherwise null is
		// passed; the result is renamed BtnIcon so the next refresh finds it. Items of ItemType 5
		// use the gem icon set. The slot label keeps the item id as hidden text for the BtnIcon
		// click, which parses it to open the item tip.
		for(int i=0;i<dayIconList0.Count;i++)
		{
			if(DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].DailyGiftID].Items.Count-1 < i)
			{
				break;
			}
			int id = DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].DailyGiftID].Items[i].id;
			int itemCount = DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].DailyGiftID].Items[i].count;
			
			Transform slot = dayIconList0[i].transform;
			
			bool found = false;
			
			GameObject icon = null;
			
			for(int j=0;j<slot.childCount;j++)
			{
				GameObject child = slot.GetChild(j).gameObject;
				if(child.name == "BtnIcon")
				{			
					if(DBStore.instance.ItemDic()[id].ItemType == (int)PlayerBagProxy.BagItemType.GEM)
					{
						icon = Game.GetResourceManager().GetIconByKey(child,id,IconType.GemIcon,8,IconSize.Fine);	
					}
					else
					{
						icon = Game.GetResourceManager().GetIconByKey(child,id,IconType.ItemIcon,8,IconSize.Fine);
					}
					found = true;
				}
			}
			if(!found)
			{
				if(DBStore.instance.ItemDic()[id].ItemType == (int)PlayerBagProxy.BagItemType.GEM)
				{
					icon = Game.GetResourceManager().GetIconByKey(icon,id,IconType.GemIcon,8,IconSize.Fine);
				}
				else
				{
					icon = Game.GetResourceManager().GetIconByKey(icon,id,IconType.ItemIcon,8,IconSize.Fine);
				}
			}
			icon.transform.parent = dayIconList0[i].transform;
			icon.transform.localPosition = Vector3.zero;
			icon.transform.localScale = new Vector3(0.85f,0.85f,1);
			icon.name = "BtnIcon";
			dayIconList0[i].text = id.ToString();
			dayIconList0[i].enabled = false;
			
			// The count badge is shown only for stacks larger than one.
			if(itemCount>1)
			{
				icon.GetComponent<UIIconManager>().quantity.text = "[b]"+itemCount.ToString();
				icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
			}
			else
			{
				icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
			}
			
			// The drag forwarder makes a drag that starts on the icon scroll the level list
			// instead of stopping at the icon's collider.
			UIDragScrollView mUIDragScrollView = null;		//拖拽Icon
			mUIDragScrollView = icon.GetComponent<UIDragScrollView>();
			if (mUIDragScrollView == null) {
				mUIDragScrollView = icon.AddComponent<UIDragScrollView>();
			}
			mUIDragScrollView.scrollView = VIPShow.transform.parent.GetComponent<UIScrollView>();
			
			// Icons may be newly created, so their colliders are wired to the shared handler on
			// each fill.
			BoxCollider[] mListBoxCollider = icon.gameObject.GetComponentsInChildren<BoxCollider> (true);			
			foreach (BoxCollider mBoxCollider in mListBoxCollider)
			{
				UIEventListener Listener = UIEventListener.Get(mBoxCollider.gameObject);
				Listener.onClick = DealClickUIButton;
			} 
		}
		
		// Privilege text: each privilege with a count above 0 whose VipBase Reveal is 1 adds its
		// language format filled with the count, then every VipShow entry for this level appends
		// its language text.
		UILabel mPrivilege = item.gameObject.GetComponentByLocalPath<UILabel>("Side3/Text1/Text1");
		mPrivilege.text = "[b]";
		for(int i=0;i<mVIPXMLDic[mVIPXml.Level].Privilege.Count;i++) {
			if(mVIPXMLDic[mVIPXml.Level].Privilege[i].count > 0 && mVIPBaseDic[mVIPXMLDic[mVIPXml.Level].Privilege[i].id].Reveal == 1) {
				mPrivilege.text += string.Format(Game.GetLanguageByKey(mVIPBaseDic[mVIPXMLDic[mVIPXml.Level].Privilege[i].id].Value) + string.Empty, mVIPXMLDic[mVIPXml.Level].Privilege[i].count);
			}
		} 
		
		List<VipShow> mVIPShowList = new List<VipShow>(DBStore.instance.VipShowDic().Values);
		for(int i=0;i<mVIPShowList.Count;i++)
		{
			if(mVIPShowList[i].Level == mVIPXml.Level){
				mPrivilege.text += string.Format ( Game.GetLanguageByKey(mVIPShowList[i].Language));
			}
		}
		
		// The Move collider is enabled only when the privilege label's drawingDimensions.y exceeds
		// 300; the label is then put back at y 136.
		item.gameObject.GetComponentByLocalPath<BoxCollider>("Side3/Move").enabled = item.gameObject.GetComponentByLocalPath<UILabel>("Side3/Text1/Text1").drawingDimensions.y > 300;
		item.gameObject.GetComponentByLocalPath<UILabel>("Side3/Text1/Text1").transform.localPosition = new Vector3(0, 136 , 0);

		// Level 0 shows the name label instead of the Z prefix tag.
		if(mVIPXml.Level > 0)
		{
			TabName.text = string.Format("[b]Z{0}",mVIPXml.Level);
			Name.text = null;
		}
		else{	
			TabName.text = null;
			Name.text = Game.GetLanguageByKey("VipUI00000017");
		}
		
		// Free gift icons use the item icon set only; the loop stops when the dropbox has fewer
		// items than there are slots.
		for(int i=0;i<dayIconList2.Count;i++)
		{
			if(DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].FreeGiftID].Items.Count-1 < i)
			{
				break;
			}
			int id = DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].FreeGiftID].Items[i].id;
			int itemCount = DBStore.instance.DropboxDic()[mVIPGiftDic[mVIPXml.Level].FreeGiftID].Items[i].count;
			
			Transform slot = dayIconList2[i].transform;
			
			bool found = false;
			
			GameObject icon = null;
			
			for(int j=0;j<slot.childCount;j++)
			{
				GameObject child = slot.GetChild(j).gameObject;
				if(child.name == "BtnIcon")
				{
					icon = Game.GetResourceManager().GetIconByKey(child,id,IconType.ItemIcon,8,IconSize.Fine);
					found = true;
				}
			}
			if(!found)
			{
				icon = Game.GetResourceManager().GetIconByKey(icon,id,IconType.ItemIcon,8,IconSize.Fine);
			}
			icon.transform.parent = dayIconList2[i].transform;
			icon.transform.localPosition = Vector3.zero;
			icon.transform.localScale = new Vector3(0.85f,0.85f,1);
			icon.name = "BtnIcon";
			dayIconList2[i].text = id.ToString();
			dayIconList2[i].enabled = false;
			
			if(itemCount>1)
			{
				icon.GetComponent<UIIconManager>().quantity.text = "[b]"+itemCount.ToString();
				icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
			}
			else
			{
				icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
			}
			
			UIDragScrollView mUIDragScrollView = null;		//拖拽Icon
			mUIDragScrollView = icon.GetComponent<UIDragScrollView>();
			if (mUIDragScrollView == null) {
				mUIDragScrollView = icon.AddComponent<UIDragScrollView>();
			}
			mUIDragScrollView.scrollView = VIPShow.transform.parent.GetComponent<UIScrollView>();
			
			BoxCollider[] mListBoxCollider = icon.gameObject.GetComponentsInChildren<BoxCollider> (true);			
			foreach (BoxCollider mBoxCollider in mListBoxCollider)
			{
				UIEventListener Listener = UIEventListener.Get(mBoxCollider.gameObject);
				Listener.onClick = DealClickUIButton;
			} 
		}
		
		TablabName.text = string.Format(Game.GetLanguageByKey("VipUI00000009"));
		
		// Paid pack lookup: shop items of shop 1 whose ID equals some VipGift ShopID, at most one
		// per gift. The one whose Limit[1] equals this level supplies the price PayValue[1], the
		// amount CostValue[1] and the dropbox id ShopItemID; if several match, the last one wins.
		Dictionary<int, Shopitem> Shelfitems = DBStore.instance.ShopitemDic();					//从ShopItem.xml表中进行数据填入
		List<Shopitem> mVIPGiftLists = new List<Shopitem>();
		
		mVIPGiftLists.Clear();

		List<VipGift> gf = new List<VipGift>();
		foreach(VipGift vg in DBStore.instance.VipGiftDic().Values){
			gf.Add(vg);
		}
			
		for(int j=0;j<gf.Count;j++)
		{
			foreach(Shopitem itemShop in Shelfitems.Values)
			{
				if(itemShop.ShopID == 1)
				{
					if(gf[j].ShopID == itemShop.ID)
					{
						mVIPGiftLists.Add(itemShop);
						break;
					}
				}
			}
		}
		
		int ids = 0;
		for(int i=0;i<mVIPGiftLists.Count;i++)
		{
			if(mVIPGiftLists[i].Limit[1] == mVIPXml.Level)
			{
				ids = mVIPGiftLists[i].ShopItemID;
				Price.text = string.Format("[b][FF6400]{0}", mVIPGiftLists[i].PayValue[1]);
				Obtain.text = string.Format("[b][4E9E12]{0}", mVIPGiftLists[i].CostValue[1]);
			}
		}

		// With no pack for this level the method returns here, so the Side2 icons and all button
		// states stay as this recycled page last had them.
		if(ids == 0)
		{
			Debug.LogWarning("没有找到该物品");
			return;
		}
		SetGiftObj(dayIconList, DBStore.instance.DropboxDic()[ids].Items.Count);
		
		UILabel lab1 = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Icon1/aa");
		UILabel lab2 = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Icon2/aa");
		UILabel lab3 = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Icon3/aa");
		UILabel lab4 = item.gameObject.GetComponentByLocalPath<UILabel>("Side2/Icon4/aa");
		// Paid pack slots also show each item's name, coloured by PlayerShopWnd.AddColourWithLabel
		// from the item id.
		for(int i=0;i<dayIconList.Count;i++)
		{
			UILabel lab5 = dayIconList[i].gameObject.GetComponentByLocalPath<UILabel>("aa");
			if(DBStore.instance.DropboxDic()[ids].Items.Count-1 < i)
			{
				break;
			}
			int id = DBStore.instance.DropboxDic()[ids].Items[i].id;
			int itemCount = DBStore.instance.DropboxDic()[ids].Items[i].count;
			
			lab5.text = string.Format("[b]{0}",Game.GetLanguageByKey( DBStore.instance.ItemDic()[id].ItemName));
			
			PlayerShopWnd.AddColourWithLabel(lab5,id);
			
			Transform slot = dayIconList[i].transform;
			
			bool found = false;
			
			GameObject icon = null;
			
			for(int j=0;j<slot.childCount;j++)
			{
				GameObject child = slot.GetChild(j).gameObject;
				if(child.name == "BtnIcon")
				{
					icon = Game.GetResourceManager().GetIconByKey(child,id,IconType.ItemIcon,8,IconSize.Fine);
					found = true;
				}
			}
			if(!found)
			{
				icon = Game.GetResourceManager().GetIconByKey(icon,id,IconType.ItemIcon,8,IconSize.Fine);
			}
			icon.transform.parent = dayIconList[i].transform;
			icon.transform.localPosition = Vector3.zero;
			icon.transform.localScale = new Vector3(0.85f,0.85f,1);
			icon.name = "BtnIcon";
			dayIconList[i].text = id.ToString();
			dayIconList[i].enabled = false;
			
			if(itemCount>1)
			{
				icon.GetComponent<UIIconManager>().quantity.text = "[b]"+itemCount.ToString();
				icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
			}
			else
			{
				icon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
			}
			
			UIDragScrollView mUIDragScrollView = null;		//拖拽Icon
			mUIDragScrollView = icon.GetComponent<UIDragScrollView>();
			if (mUIDragScrollView == null) {
				mUIDragScrollView = icon.AddComponent<UIDragScrollView>();
			}
			mUIDragScrollView.scrollView = VIPShow.transform.parent.GetComponent<UIScrollView>();
			
			BoxCollider[] mListBoxCollider = icon.gameObject.GetComponentsInChildren<BoxCollider> (true);			
			foreach (BoxCollider mBoxCollider in mListBoxCollider) {
				UIEventListener Listener = UIEventListener.Get(mBoxCollider.gameObject);
				Listener.onClick = DealClickUIButton;
			} 
		}
		
		// Buttons by status Num: 0 shows the free claim button (or its greyed twin when the player
		// is below this level) and the paid buy button; any non-zero value shows the Side4 claimed
		// label; 1 keeps the paid buy button; 2 swaps it for its bought state; 3 shows bought plus
		// the free claim button again, greyed below the player's level.
		if( Num == 0 )
		{
			if( ActivateVipLevel >= mVIPXml.Level )
			{
				// The Side4 text VipUI00000013 is also what the Buy1 click compares against to
				// tell a free claim from a paid purchase.
				BuyText3.text = Game.GetLanguageByKey("VipUI00000013");
				Buy1.SetActive(true);
				BuyAn4.SetActive(false);
			}
			else
			{
				BuyText3.text = Game.GetLanguageByKey("VipUI00000013");
				Buy1.SetActive(false);
				BuyAn4.SetActive(true);
			}
			BuyText.text = Game.GetLanguageByKey("VipUI00000011");
			BuyAn.SetActive(false);
			Buy.SetActive(true);
			BuyAn5.SetActive(false);
		}
		else
		{
			BuyText3.text = Game.GetLanguageByKey("VipUI00000014");
			BuyText2.text = string.Format("[CC3D3D]{0}",Game.GetLanguageByKey("VipUI00000014"));
			Buy1.SetActive(false);
			BuyAn4.SetActive(false);
			BuyAn5.SetActive(true);
			if( Num == 1 )
			{
				BuyText.text = Game.GetLanguageByKey("VipUI00000011");
				BuyAn.SetActive(false);
				Buy.SetActive(true);
			}
			else if( Num == 2 )
			{
				BuyText.text = Game.GetLanguageByKey("VipUI00000012");
				BuyAn.SetActive(true);
				BuyAn1.SetActive(false);
				Buy.SetActive(false);
			}
			else if( Num == 3 )
			{
				if( ActivateVipLevel >= mVIPXml.Level )
				{
					BuyText3.text = Game.GetLanguageByKey("VipUI00000013");
					Buy1.SetActive(true);
					BuyAn4.SetActive(false);
				}
				else
				{
					BuyText3.text = Game.GetLanguageByKey("VipUI00000013");
					Buy1.SetActive(false);
					BuyAn4.SetActive(true);
				}
				BuyAn5.SetActive(false);
				BuyText.text = Game.GetLanguageByKey("VipUI00000012");
				BuyAn.SetActive(true);
				BuyAn1.SetActive(false);
				Buy.SetActive(false);
			}
		}
		
		// Pages above the player's level get the lock overlay and lose both paid buy states,
		// overriding the status above.
		if( mVIPXml.Level <= PlayerVIPWnd.mVIPType )
		{
			BuyAn1.SetActive(false);
		}
		else
		{
			BuyAn1.SetActive(true);
			BuyAn.SetActive(false);
			Buy.SetActive(false);
		}
		
		BuyText1.text = string.Format( Game.GetLanguageByKey("VipUI00000016"), mVIPXml.Level );
	}

	/// <summary>
	/// Springs the level list to page id when iss is true; with false it does nothing.
	/// </summary>
	private void InitDataSoHard(int id,bool iss)
	{
		if( iss )
		{
			VIPShow.SpringList(id);
		}
	}

	/// <summary>
	/// Single click handler for every wired collider, chosen by the GameObject's name, so renaming
	/// a button in the prefab detaches it. Target data comes from the hierarchy: parent label text
	/// for item ids and package indexes, parent or grandparent names for levels; int.TryParse
	/// leaves 0 when the text is not a number.
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn) {
		
		// Closing the window also sends the login pay sum and level gift record (2) requests and
		// re-runs the pay bill check.
		if( clickBtn.name.Equals("CloseBtn") )
		{
			Game.GetAudioManager().PlayUIAudio(700007,0);
			Game.GetUIManager().CloseWnd(PlayerVIPWnd.NAME, false);
			
			VIPProxy mKK = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			
			mKK.SendReqLoginPaySum();
			VIPProxy.SendReqLevelGiftRecord(2);
			
			VIPProxy.VerificationPayBill();
		}
		else if( clickBtn.name.Equals("BtnIcon") )
		{
			
			// The slot label's hidden text, set by InitItemDataShow, holds the item id.
			int itemId = 0;
			int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text,out itemId);
			VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			if(mVIPProxy != null)
			{
				Game.GetAudioManager().PlayUIAudio(1001,0);
				mVIPProxy.OpenTipById(itemId);
			}
		}
		else if( clickBtn.name.Equals("Buy") )
		{
			// Buy items are named by level; the parsed level becomes ChooseVIP and the list
			// springs there.
			Game.GetAudioManager().PlayUIAudio(1001,0);
			int level = 0;
			int.TryParse(clickBtn.transform.parent.name,out level);
			ChooseVIP = level;
			InitDataSoHard(ChooseVIP,true);
		}
		else if( clickBtn.name.Equals("BtnGoToCharge") )
		{
			Game.GetAudioManager().PlayUIAudio(1001,0);
			
			// The recharge panel opens when VIPProxy.IsOpenPay or OpenCharge is set; otherwise a
			// localized error notice is sent.
			if( VIPProxy.IsOpenPay || OpenCharge )
			{
				// Same SDK shortcut for "vt" channels as in Start.
				if( SDKProxy.GetSDKChannel().StartsWith("vt") ) {
					Game.GetSDKProxy().PayWithAmount(string.Empty,string.Empty,string.Empty,string.Empty,
					                                 string.Empty,string.Empty,string.Empty);
					return;
				}
				
				InitDataCase();
				
				// The static flag is set before InitDataRecharge, which resets the list only while
				// the flag is true.
				VIPProxy.mPanelRechargeSign = true;
				PanelRecharge.SetActive(true);
				InitDataRecharge();
			}
			else
			{
				Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("ErrorTestcode000001"));
			}
		}
		else if( clickBtn.name.Equals("BuyRecharge") )
		{
			Game.GetAudioManager().PlayUIAudio(1001,0);
			
			// Cooldown gate; see Update for how LatterTime returns to 0.
			if(LatterTime > 0){
				return;
			}
			
			LatterTime = 1.0F;
			
			int ItemID = 0;
			// The parent label text is the package's index in mPayList, written by InitItemData.
			int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text,out ItemID);
			
			Pay mPay = mPayList[ItemID];
			
			PlayerProxy mPlayerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);			
			PlayerBaseInfo baseInfo = mPlayerProxy.playerBaseInfo;
			
			VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			// Types 2 and 3 are refused when the stored left value exceeds the limit in role-base
			// entry 130 or 224; packages not in PayStatusDic always pass. int.Parse throws if
			// those entries are not numeric.
			if(mPay.Type == 2) {
				//没有充值过或者小于5天
				if(mVIPProxy.PayStatusDic.ContainsKey((uint)mPay.ID) && mVIPProxy.PayStatusDic[(uint)mPay.ID].left > 
				   int.Parse(DBStore.instance.getRoleBase(130).Value)) {
					//model.txt 不足5天不能购买
					Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("PayCodeDes100001"));
					return;
				}
			} else if(mPay.Type == 3) {
				if(mVIPProxy.PayStatusDic.ContainsKey((uint)mPay.ID) && mVIPProxy.PayStatusDic[(uint)mPay.ID].left > int.Parse(DBStore.instance.getRoleBase(224).Value)) {
					//model.txt 不足5天不能购买
					Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("PayCodeDes100002"));
					return;
				}
			}
			
			
			
			
			// Order request fields: account from the SDK user id, the selected server, the package
			// id and the channel.
			WWWForm form = new WWWForm();
			form.AddField("account", Game.GetSDKProxy().userID);
			form.AddField("serverid", LoginWnd.selectedServer);
			form.AddField("itemid", mPay.ID);
			form.AddField("channel", SDKProxy.GetSDKChannel());
			
			// The package name and ItemID are stored on the proxy before the post; a missing proxy
			// skips this, but the request still goes out.
			VIPProxy mVIPPayProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			if(mVIPPayProxy != null) {
				mVIPPayProxy.PayBillIdSuccessName = Game.GetLanguageByKey(mPay.NameID);
				mVIPPayProxy.PayBillIdSuccessId = mPay.ItemID;
			}
			
			//发送加元宝包的请求
			Game.GetNetManager().ReqPostHttpURL(
					ClientConfig.instance.payNoIDAddress, 
					form.data, 
					2097159, 
					2097160);
		}
		else if( clickBtn.name.Equals("BtnGoToVIP") )
		{				
			// Back to the level pages: arrows restored, the static flag cleared and the recharge
			// panel hidden.
			CaseMove1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			CaseMove2.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			
			VIPProxy.mPanelRechargeSign = false;
			Game.GetAudioManager().PlayUIAudio(1001,0);
			
			PanelRecharge.SetActive(false);
			
			// If InitPropsList deferred its reset, the list is reset from the first page
			// InitPropsList chose; otherwise it reopens at VIPShow.GetNowSize().
			if( oncebol )
			{
				VIPShow.maxNum = GetMaxVIP();
				VIPShow.Reset(false);
				oncebol = false;
			}
			else
			{
				VIPShow.first = VIPShow.GetNowSize();
				VIPShow.maxNum = GetMaxVIP();
				VIPShow.Reset(false);
				oncebol = false;
			}
		}
		else if( clickBtn.name.Equals("Sprite1") )
		{
			// The arrows spring one page back or forward from ChooseVIP.
			Game.GetAudioManager().PlayUIAudio(1001,0);
			VIPShow.SpringList(ChooseVIP-1);
		}
		else if( clickBtn.name.Equals("Sprite2") )
		{
			Game.GetAudioManager().PlayUIAudio(1001,0);
			VIPShow.SpringList(ChooseVIP+1);
		}
		else if( clickBtn.name.Equals("GetDayGift") )
		{
			// Daily gift button: the page root two levels up is named by level.
			int level = 0;
			int.TryParse(clickBtn.transform.parent.parent.name,out level);
			VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			if(mVIPProxy != null)
			{
				Game.GetAudioManager().PlayUIAudio(1001,0);
				mVIPProxy.SendGetDayVIPDatas(level,clickBtn.transform.parent.gameObject);
			}
		}
		else if( clickBtn.name.Equals("Buy1") )
		{
			// Both the Side2 buy button and the Side4 claim button are named Buy1, and the label
			// text tells them apart: the claim text sends the free gift request, anything else is
			// a purchase.
			Game.GetAudioManager().PlayUIAudio(1001,0);
			int Num = 0;
			int.TryParse(clickBtn.transform.parent.parent.name,out Num);
			UILabel BuyText = clickBtn.gameObject.GetComponentByLocalPath<UILabel>("Label");
		
			if( BuyText.text == Game.GetLanguageByKey("VipUI00000013"))
			{			
				VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
				if(mVIPProxy != null){
					mVIPProxy.SendGetVIPDatas(Num,clickBtn.transform.parent.gameObject);
				}
			}
			else
			{
				// Purchase: for each matching shop pack of this level with cost type 1, the
				// diamond balance is checked against CostValue[1], returning without sending when
				// the check fails, and the spend is recorded before the proxy sends the shop
				// request.
				Dictionary<int, Shopitem> Shelfitems = DBStore.instance.ShopitemDic();					//从ShopItem.xml表中进行数据填入
				List<Shopitem> mVIPGiftLists = new List<Shopitem>();
				
				mVIPGiftLists.Clear();
				
				List<VipGift> gf = new List<VipGift>();
				foreach(VipGift vg in DBStore.instance.VipGiftDic().Values){
					gf.Add(vg);
				}
				foreach(Shopitem itemShop in Shelfitems.Values)
				{
					for(int j=0;j<gf.Count;j++)
					{
						if(itemShop.ShopID == 1)
						{
							if(gf[j].ShopID == itemShop.ID)
							{
								mVIPGiftLists.Add(itemShop);
								break;
							}
						}
					}
				}
				for(int i=0;i<mVIPGiftLists.Count;i++)
				{
					if(mVIPGiftLists[i].Limit[1] == Num && mVIPGiftLists[i].CostValue[0] == 1)
					{
						if(!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,mVIPGiftLists[i].CostValue[1],false))
						{
							return;
						}
						
						PlayerProxy mPlayerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
						mPlayerProxy.SetDiamondUse(PlayerProxy.DiamondUse.BUY_VIPGIFT,1,mVIPGiftLists[i].CostValue[1],Num);
					}
				}
				VIPProxy mVIPProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
				if(mVIPProxy != null){
					mVIPProxy.SendShopingFrag(Num,clickBtn.transform.parent.gameObject);
				}
			}
		}
	}
	//测试用网络请求
	private void SendWWWPay(){
		// Sends a fixed GET order request through the net manager with both reply codes set to 0.
		string url = string.Format("http://pay.example/?m=paycenter&c=index&a=createOrder&account=testuser&serverid=1&channel=xy&itemid=100001");
		Game.GetNetManager().ReqHttpURL(url,0,0);
	}
	//客户端调用SDK
	private void SendPay(string price, string billNo, string billTitle, string roleId, string zoneId) {
		
		// Starts an SDK payment with the given price, bill number and title, the player's userID
		// and the selected server; the last two SDK arguments are empty.
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		PlayerBaseInfo mPlayerBaseInfo = playerProxy.playerBaseInfo;		
		
		Game.GetSDKProxy().PayWithAmount(price,billNo,billTitle,mPlayerBaseInfo.userID.ToString(),LoginWnd.selectedServer.ToString(),string.Empty,string.Empty);
	}

	/// <summary>
	/// Returns the MD5 of a file's bytes as 32 uppercase hex characters, or an empty string when
	/// the path does not exist.
	/// </summary>
	public static string GenerateFileMD5Upper(string url) {
		if(!System.IO.File.Exists(url)) {
			return string.Empty;
		}
		byte [] buffer = System.IO.File.ReadAllBytes(url);
		if(buffer == null){
			return string.Empty;
		}
		byte [] retVal = new MD5CryptoServiceProvider().ComputeHash(buffer);
		return byteArrayToString(retVal);
	}
	
	/// <summary>
	/// Two uppercase hex digits per byte, so bytes 0x0A and 0xFF give "0AFF"; the builder starts at
	/// the input length and grows as needed.
	/// </summary>
	private static string byteArrayToString(byte[] arrInput){
        System.Text.StringBuilder sOutput = new System.Text.StringBuilder(arrInput.Length);
        for (int i = 0; i < arrInput.Length; i++)
        {
            sOutput.Append(arrInput[i].ToString("X2"));
        }
        return sOutput.ToString();
    }
	
	/// <summary>
	/// Centres 1 to 4 icon slots around x 0, 84 apart: 1 gives 0; 2 give -42 and 42; 3 give -84, 0
	/// and 84; 4 give -126, -42, 42 and 126. Only x changes; unused slots 1 to 3 are hidden and
	/// used ones shown. Slot 0 is never toggled, and lists under 4 entries or counts outside 1 to 4
	/// are left as they are.
	/// </summary>
	private void SetGiftObj(List<UILabel> giftLabels, int giftCount){
		if(giftLabels.Count >= 4) {
			if(giftCount == 1){
				giftLabels[0].transform.localPosition = new Vector3(0, giftLabels[0].transform.localPosition.y,0);
				if(giftLabels[1].gameObject.activeSelf){
					giftLabels[1].gameObject.SetActive(false);
				}
				if(giftLabels[2].gameObject.activeSelf){
					giftLabels[2].gameObject.SetActive(false);
				}
				if(giftLabels[3].gameObject.activeSelf){
					giftLabels[3].gameObject.SetActive(false);
				}
			}
			else if(giftCount == 2){
				giftLabels[0].transform.localPosition = new Vector3(-42f, giftLabels[0].transform.localPosition.y, 0);
				giftLabels[1].transform.localPosition = new Vector3(42f, giftLabels[1].transform.localPosition.y, 0);
				if(!giftLabels[1].gameObject.activeSelf){
					giftLabels[1].gameObject.SetActive(true);
				}
				if(giftLabels[2].gameObject.activeSelf){
					giftLabels[2].gameObject.SetActive(false);
				}
				if(giftLabels[3].gameObject.activeSelf){
					giftLabels[3].gameObject.SetActive(false);
				}
			}
			else if(giftCount == 3){
				giftLabels[0].transform.localPosition = new Vector3(-84f, giftLabels[0].transform.localPosition.y, 0);
				giftLabels[1].transform.localPosition = new Vector3(0, giftLabels[1].transform.localPosition.y, 0);
				giftLabels[2].transform.localPosition = new Vector3(84f, giftLabels[2].transform.localPosition.y, 0);
				if(!giftLabels[1].gameObject.activeSelf){
					giftLabels[1].gameObject.SetActive(true);
				}
				if(!giftLabels[2].gameObject.activeSelf){
					giftLabels[2].gameObject.SetActive(true);
				}
				if(giftLabels[3].gameObject.activeSelf){
					giftLabels[3].gameObject.SetActive(false);
				}
			}
			else if(giftCount == 4){
				giftLabels[0].transform.localPosition = new Vector3(-126f, giftLabels[0].transform.localPosition.y, 0);
				giftLabels[1].transform.localPosition = new Vector3(-42, giftLabels[1].transform.localPosition.y, 0);
				giftLabels[2].transform.localPosition = new Vector3(42f, giftLabels[2].transform.localPosition.y, 0);
				giftLabels[3].transform.localPosition = new Vector3(126f, giftLabels[3].transform.localPosition.y, 0);
				if(!giftLabels[1].gameObject.activeSelf){
					giftLabels[1].gameObject.SetActive(true);
				}
				if(!giftLabels[2].gameObject.activeSelf){
					giftLabels[2].gameObject.SetActive(true);
				}
				if(!giftLabels[3].gameObject.activeSelf){
					giftLabels[3].gameObject.SetActive(true);
				}
			}
		}
	}
	
	/// <summary>
	/// MD5 of the text's bytes under Encoding.Default, written as lowercase hex with two digits per
	/// byte, 32 characters in all.
	/// </summary>
	public static string MD5Encrypt(string CryptText)
    {
    	MD5 md5 = new MD5CryptoServiceProvider();
  
        Byte[] bytCT = System.Text.Encoding.Default.GetBytes(CryptText);
        bytCT = md5.ComputeHash(bytCT);
        System.Text.StringBuilder byte2String = new System.Text.StringBuilder();
        foreach (byte b in bytCT)
        {
         	byte2String.AppendFormat("{0:x2}", b);
        }
        return byte2String.ToString();
    }
	
	/// <summary>
	/// Level count from the proxy's ELITE_FINAL function value; VIPShow.maxNum takes it directly,
	/// and the last page is this value minus one.
	/// </summary>
	private int GetMaxVIP()
	{
		VIPProxy mVIPPayProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
		return mVIPPayProxy.GetFunctionNumByVIPLv (VipBase.EnumKeys.ELITE_FINAL);
	}
#endregion
}
