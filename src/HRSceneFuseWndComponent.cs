/*
 * Drives a tabbed window built on several proxies. Tab 1 gathers same-color artifacts and sends
 * their equip ids in NGReqEquipCompound. Tab 5 gathers treasures and sends NGReqCimeliaFusion. Tab
 * 2 fills the material slots of a chosen drawing and sends SendReqForge. Tab 3 lists drawings and
 * sends SendReqDrawingCombine. Tab 4 hands over to ArtifactSwitchWndComponent. ChooseCase switches
 * tabs through InitDataByType, and DealClickUIButton dispatches every click by object name,
 * changes the shared selection state and redraws the wrap lists and slot rings. The public Ack
 * methods show result popups and reset that state; tabs 1 and 5 first run a two-second LateDo, and
 * clicks are ignored while it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;

/// <summary>
/// Tabs are numbered 1 to 5 in NowChoosetype. Tabs 1 and 5 share WindegetBg1, wrap1 and the
/// BtnGift/Lock ring, so InitItemData1 and InitItemData5 each return at once unless their own tab
/// is active.
/// </summary>
public class HRSceneFuseWndComponent : MonoBehaviour
{

    /// <summary>
    /// Start forces this to false, so any value set in the inspector only lasts until the window
    /// starts.
    /// </summary>
    public bool DebugSign = true;

    /// <summary>
    /// Radius, in local units, of the ring on which Do1 and InitShowList2 place the BtnGift and
    /// BtnMap buttons.
    /// </summary>
    private int hight = 155;
    /// <summary>
    /// Number of BtnGift slots on the ring. ChooseCase reloads it from role-base config 226 for tab
    /// 1 and sets it to 6 for tab 5, and Do1 caps it at 16 because only BtnGift0..15 are searched.
    /// </summary>
    public int allnum = 10;

    /// <summary>
    /// wrap1 lists artifacts (tab 1) or treasures (tab 5), wrap2 lists the picker entries of tab 2,
    /// and wrap3 lists drawings (tab 3).
    /// </summary>
    public PUIWrapContent wrap1;
    public PUIWrapContent wrap2;
    public PUIWrapContent wrap3;

    /// <summary>
    /// Static hand-off values that other windows set before this one opens. Start copies
    /// pBagChooseType into NowChoosetype. It takes pBagChooseId as the preselected drawing only
    /// when it is nonzero, then resets it to 0 so a later opening does not reuse it.
    /// </summary>
    public static int pBagChooseType;
    public static int pBagChooseId;

    /// <summary>
    /// True from the moment an Ack method starts the bone spin until LateDo stops it.
    /// DealClickUIButton ignores every click while it is set.
    /// </summary>
    private bool IsShowLateDo;
    /// <summary>
    /// Color shared by the selected artifacts: 1, 2 or 3 selects ArtifactList1..3, and 0 means
    /// nothing is selected, so lists show AllArtifactList and every lock is hidden.
    /// </summary>
    private int NowChooseColor;
    /// <summary>
    /// Mode of the tab 2 picker list in wrap2, set by InitPropsList2: 0 lists drawing items in the
    /// bag, 1 lists equips of one color, 2 lists equips whose dwItemId is in a given id list.
    /// </summary>
    private int mChoosetype;
    /// <summary>
    /// Item id of the drawing chosen on tab 2. 0 means none, and most tab 2 code branches on it
    /// before indexing DrawingDic.
    /// </summary>
    private int NowChooseMap;

    //数据
    private TreasureProxy mTreasureProxy;
    /// <summary>
    /// Treasures shown in wrap1 on tab 5, rebuilt and sorted by SetData5.
    /// </summary>
    private List<TreasureProxy.TreasureData> TreasureDataList = new List<TreasureProxy.TreasureData>();
    /// <summary>
    /// ChooseTreasureList keeps the selected treasures in selection order and is what gets sent.
    /// ChooseTreasureDic maps a ring slot index to the treasure drawn in BtnGift slot i. Add and
    /// remove always touch both.
    /// </summary>
    private List<TreasureProxy.TreasureData> ChooseTreasureList = new List<TreasureProxy.TreasureData>();
    private Dictionary<int, TreasureProxy.TreasureData> ChooseTreasureDic = new Dictionary<int, TreasureProxy.TreasureData>();

    private ArtifactProxy mArtifactProxy;
    /// <summary>
    /// SetData fills AllArtifactList with every bag artifact of color 1, 2 or 3 and copies each one
    /// into the matching ArtifactList1..3. Artifacts of other colors appear in none of them.
    /// </summary>
    private List<ArtifactProxy.EquipBase> ArtifactDatas = new List<ArtifactProxy.EquipBase>();
    private List<ArtifactProxy.EquipBase> AllArtifactList = new List<ArtifactProxy.EquipBase>();
    private List<ArtifactProxy.EquipBase> ArtifactList1 = new List<ArtifactProxy.EquipBase>();
    private List<ArtifactProxy.EquipBase> ArtifactList2 = new List<ArtifactProxy.EquipBase>();
    private List<ArtifactProxy.EquipBase> ArtifactList3 = new List<ArtifactProxy.EquipBase>();
    /// <summary>
    /// Same pairing as the treasure selection: ChooseArtifactList keeps selection order for
    /// SendReqCompound, and ChooseArtifactDic maps BtnGift slot index to artifact.
    /// </summary>
    private List<ArtifactProxy.EquipBase> ChooseArtifactList = new List<ArtifactProxy.EquipBase>();
    private Dictionary<int, ArtifactProxy.EquipBase> ChooseArtifactDic = new Dictionary<int, ArtifactProxy.EquipBase>();

    private PlayerBagProxy mPlayerBagProxy;
    /// <summary>
    /// Index of the BtnMap slot that the open tab 2 picker will fill when a Buy2 entry is clicked.
    /// -1 means no slot is being filled.
    /// </summary>
    private int mNowchooseMapData = -1;
    /// <summary>
    /// Picker sources for InitItemData2: mGetMapNumInBag in mode 0, mEquipInBag in modes 1 and 2.
    /// </summary>
    private List<SanGuo.DB.Item> mGetMapNumInBag = new List<SanGuo.DB.Item>();
    private List<ArtifactProxy.EquipBase> mEquipInBag = new List<ArtifactProxy.EquipBase>();
    /// <summary>
    /// Filled material slots of the chosen drawing, keyed by BtnMap index. DoBtnDoMap sends these
    /// entries in key order. BtnDoMap only allows that once the count equals the drawing's
    /// Cost.Count.
    /// </summary>
    private Dictionary<int, cosumeforge> mMapDataDic = new Dictionary<int, cosumeforge>();

    /// <summary>
    /// Drawings shown on tab 3, sorted by CompareDrawingList.
    /// </summary>
    private List<mDrawing> mDrawingList = new List<mDrawing>();
    /// <summary>
    /// Pairs a drawing row with num, the held count of its first Forgetype material as returned by
    /// GetItemHaveNum.
    /// </summary>
    public class mDrawing
    {
        public SanGuo.DB.Drawing Drawing;
        public int num;
    }

    //三个界面
    public int NowChoosetype = 1;
    /// <summary>
    /// Tab roots and list panels, looked up by path on first use in InitDataByType and hidden or
    /// shown there on every tab switch.
    /// </summary>
    private Transform WindegetBg1;
    private Transform WindegetBg2;
    private Transform WindegetBg3;
    /// <summary>
    /// Popup used by tab 3 to show one drawing and its combine material, filled by
    /// ShowmPlayerTipWnd.
    /// </summary>
    private Transform mPlayerTipWnd;

    public ArtifactSwitchWndComponent mArtifactSwitchWndComp;
    private Transform PanelShow1;
    private Transform PanelShow2;
    private Transform PanelShow3;

    //menu按钮
    private UILabel BtnChoose1Lab;
    private UILabel BtnChoose2Lab;
    private UILabel BtnChoose3Lab;
    private UILabel BtnChoose4Lab;
    private UILabel BtnChoose5Lab;
    private UILabel BtnChooseCaseLab;

    /// <summary>
    /// Unity start-up. It wires the click handler, fetches the proxies and opens the starting tab.
    /// ChooseCase must run last because it needs the proxies and the NowChoosetype taken from the
    /// static hand-off.
    /// </summary>
    void Start()
    {
        mPlayerTipWnd = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PlayerTipWnd");

        // Config value 226 sets the ring size. Dobol asks Update to lay out the ring on the next
        // frame.
        allnum = int.Parse(DBStore.instance.getRoleBase(226).Value);
        Dobol = true;

        DebugSign = false;

        // Every BoxCollider below this object, inactive ones included, sends its clicks to
        // DealClickUIButton. That is why the click handler tells buttons apart by GameObject name.
        var listeners = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var listener in listeners)
        {
            UIEventListener eventListener = UIEventListener.Get(listener.gameObject);
            eventListener.onClick = this.DealClickUIButton;
        }

        mTreasureProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        mArtifactProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        mPlayerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        //从图纸界面返回带入的神兵
        if (pBagChooseId != 0)
        {
            NowChooseMap = pBagChooseId;
            pBagChooseId = 0;
        }
        NowChoosetype = pBagChooseType;
        //从背包界面打开，神兵界面
        if (PlayerFuseWnd.NoJumpBag == false)
        {
            PackageWndComponent.buttonState = PackageWndComponent.ButtonState.ARTIFACT_ITEMS;
        }
        //如果从背包墓葬界面打开，则跳到墓葬界面
        if (PlayerFuseWnd.NoJumpBag == false && NowChoosetype == 5)
        {
            PackageWndComponent.buttonState = PackageWndComponent.ButtonState.TREASURE_ITEMS;
        }

        ChooseCase(NowChoosetype);
    }

    public bool Dobol = false;
    /// <summary>
    /// Runs the ring layout once, on the frame after Dobol is set, for tabs 1 and 5 only, then
    /// clears the flag. Start and ChooseCase set the flag, so every switch to tab 1 or 5 lays the
    /// ring out again.
    /// </summary>
    void Update()
    {
        if (Dobol)
        {
            if (NowChoosetype == 1 || NowChoosetype == 5)
            {
                Do1();
            }
            Dobol = false;
        }
    }

    /// <summary>
    /// Lays out the first allnum BtnGift buttons on a ring of radius hight and places Lock sprites
    /// on the highest-numbered ones. GetNowChooseSign later switches those Lock sprites on or off.
    /// </summary>
    private void Do1()
    {
        // The divisor AllNum comes from the capped allnum: allnum 10 gives 2 + 57 * 10 = 572, so
        // each button is rotated 360/572 ≈ 0.629 further. Math.Cos and Math.Sin read that as
        // radians.
        int AllNum = 20;
        if (allnum >= 16)
        {
            allnum = 16;
        }

        AllNum = 2 + 57 * allnum;

        // Hides every existing BtnGift0..15 and Lock0..15 first, so a smaller ring (tab 5's 6
        // slots after tab 1's larger one) leaves no stale buttons.
        for (int i = 0; i < 16; i++)
        {
            if (PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}", i)) != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}", i)).gameObject.SetActive(false);
            }
            if (PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}", i)) != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}", i)).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < allnum; i++)
        {
            Transform giftButton = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}", i));

            // Stops at the first missing BtnGift, and the lock placement below is skipped too.
            if (giftButton == null)
            {
                return;
            }

            // MathTan(0) adds π/2. For i = 0 this gives y = 155 and x close to 0, so the first
            // button sits at the top of the ring, and later buttons follow by the fixed step.
            float x = -hight * (float)Math.Cos((i * (360f / AllNum)) + MathTan(0));
            float y = hight * (float)Math.Sin((i * (360f / AllNum)) + MathTan(0));

            // When a coordinate comes out exactly 0, it is recomputed with an offset of π/2 (x) or
            // 3π/2 (y) instead.
            if (x == 0)
            {
                x = -hight * (float)Math.Cos((i * (360f / AllNum)) + MathTan(1));
            }
            if (y == 0)
            {
                y = hight * (float)Math.Sin((i * (360f / AllNum)) + MathTan(2));
            }

            giftButton.transform.localPosition = new Vector3(x, y, 0);
            giftButton.gameObject.SetActive(true);
        }

        // Walks the active buttons from the last one down, placing Lock0 on BtnGift(allnum-1),
        // Lock1 on the one before, and so on. With allnum 10, Lock0..3 land on BtnGift9..6, so the
        // locks GetNowChooseSign turns on cover the highest slots.
        int lockIndex = 0;
        for (int i = allnum - 1; i >= 0; i--)
        {
            Transform giftButton = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}", i));
            if (giftButton != null && giftButton.gameObject.activeSelf)
            {
                Transform lockTransform = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}", lockIndex));

                if (lockTransform != null)
                {
                    lockTransform.localPosition = giftButton.localPosition;
                    lockIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Angle offset for the ring: 1 gives π/2, 2 gives 3π/2, and any other value gives Atan(+∞),
    /// which is also π/2.
    /// </summary>
    private float MathTan(int xory = 0)
    {
        if (xory == 1)
        {
            return Mathf.PI / 2;
        }
        if (xory == 2)
        {
            return Mathf.PI * 3 / 2;
        }

        return (float)Math.Atan(Double.PositiveInfinity);
    }

    /// <summary>
    /// Callback for PlayerBagTipWnd after a successful compound. It copies each returned item of
    /// mArtifactProxy.EquipCompound.vecItemId into an IdCount and shows them. With nothing returned
    /// it only logs.
    /// </summary>
    private void OnClickYes()
    {
        List<SanGuo.Protocol.IdCount> lists = new List<SanGuo.Protocol.IdCount>();
        for (int i = 0; i < mArtifactProxy.EquipCompound.vecItemId.Count; i++)
        {
            SanGuo.Protocol.IdCount idCount = new SanGuo.Protocol.IdCount();
            idCount.id = mArtifactProxy.EquipCompound.vecItemId[i].dwId;
            idCount.count = mArtifactProxy.EquipCompound.vecItemId[i].dwCount;
            lists.Add(idCount);
        }
        if (lists.Count > 0)
        {
            mPlayerBagProxy.OpenShowGiftWnd(lists, false, false, null, null, Game.GetLanguageByKey("Artifact00060"));
        }
        else
        {
            Debug.Log("合成成功，没有返回消耗品");
        }
    }
    /// <summary>
    /// Same as OnClickYes, but for the items returned in mPlayerBagProxy.mNGAckForge after a forge.
    /// AckForge registers it.
    /// </summary>
    private void OnClickYes2()
    {
        List<SanGuo.Protocol.IdCount> lists = new List<SanGuo.Protocol.IdCount>();
        for (int i = 0; i < mPlayerBagProxy.mNGAckForge.vecItemId.Count; i++)
        {
            SanGuo.Protocol.IdCount idCount = new SanGuo.Protocol.IdCount();
            idCount.id = mPlayerBagProxy.mNGAckForge.vecItemId[i].id;
            idCount.count = mPlayerBagProxy.mNGAckForge.vecItemId[i].count;
            lists.Add(idCount);
        }
        if (lists.Count > 0)
        {
            mPlayerBagProxy.OpenShowGiftWnd(lists, false, false, null, null, Game.GetLanguageByKey("Artifact00060"));
        }
        else
        {
            Debug.Log("锻造成功，没有返回消耗品");
        }
    }

    //局部刷新处理部分
    public void AckEquipCompound()
    {
        IsShowLateDo = true;
        Game.GetAudioManager().PlayUIAudio(700029);
        //开始骷髅头转圈
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BoneIng").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/Bone").gameObject.SetActive(false);

        StartCoroutine(LateDo(1));
    }

    /// <summary>
    /// Treasure result entry point. It works like AckEquipCompound but runs LateDo(5), which pays
    /// out from the still-held ChooseTreasureList.
    /// </summary>
    public void AckCimeliaFusion()
    {
        IsShowLateDo = true;
        Game.GetAudioManager().PlayUIAudio(700029);
        //开始骷髅头转圈
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BoneIng").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/Bone").gameObject.SetActive(false);

        StartCoroutine(LateDo(5));
    }

    /// <summary>
    /// Shows the result after a two-second spin and then resets the tab's selection. Type 5 handles
    /// treasures, type 1 handles artifacts, and any other value only yields once.
    /// </summary>
    IEnumerator LateDo(int type)//1锻神兵,5墓葬
    {
        if (type == 5)
        {
            //等待2秒
            yield return new WaitForSeconds(2);

            Game.GetAudioManager().PlayUIAudio(700044);
            //停止骷髅头转圈，骷髅头变亮
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BoneIng").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/Bone").gameObject.SetActive(true);
            // Clicks are accepted again from here on, before the popups open.
            IsShowLateDo = false;

            List<IdCount> slist = new List<IdCount>();
            IdCount sIdCount = new IdCount();
            sIdCount.id = 91000002;//银币
            // Adds up the RewardCoin of every selected treasure into one IdCount. This has to run
            // before the selection is cleared below. For example, two treasures with RewardCoin
            // 100 and 250 give count 350.
            ChooseTreasureList.ForEach(x =>
            {
                sIdCount.count = sIdCount.count + (uint)x.GetTreasureRecycleDB.RewardCoin;
            });
            slist.Add(sIdCount);
            PlayerBagProxy mPlayerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            mPlayerBagProxy.OpenShowGiftWnd(slist, true, true, Game.GetLanguageByKey("Lottery1000007"), null, null, null);


            //初始化数据
            ChooseTreasureDic.Clear();
            ChooseTreasureList.Clear();
            InitPropsList5(true);

            InitShowList5();
        }
        else if (type == 1)//锻神兵完毕
        {
            //等待2秒
            yield return new WaitForSeconds(2);

            Game.GetAudioManager().PlayUIAudio(700044);
            //停止骷髅头转圈，骷髅头变亮
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BoneIng").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/Bone").gameObject.SetActive(true);
            IsShowLateDo = false;


            List<SanGuo.Protocol.IdCount> lists = new List<SanGuo.Protocol.IdCount>();
            // dwCompoundResult 1 takes the branch that shows only the first equip of vecEquipId.
            // Any other value shows every returned item plus each consumed equip.
            if (mArtifactProxy.EquipCompound.dwCompoundResult == 1)
            {
                foreach (var artifact in mArtifactProxy.BagArtufactDic.Values)
                {
                    for (int i = 0; i < mArtifactProxy.EquipCompound.vecEquipId.Count; i++)
                    {
                        if (mArtifactProxy.EquipCompound.vecEquipId[i] == artifact.ServerEquipInfo.qwEquipId)
                        {
                            // Only the artifact whose id is vecEquipId[0] is put into the
                            // recycling list. PlayerBagTipWnd shows it, and OnClickYes is set as
                            // its callback to list the returned items.
                            if (mArtifactProxy.EquipCompound.vecEquipId[0] == artifact.ServerEquipInfo.qwEquipId)
                            {//主神兵

                                RecyclingProxy mRecyclingProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                                mRecyclingProxy.mRecyclingGoodsList.Clear();
                                HeroBaseInfo.RecycleItem recycleItem = new HeroBaseInfo.RecycleItem();
                                recycleItem.tid = artifact.ItemID;
                                recycleItem.count = 1;
                                mRecyclingProxy.mRecyclingGoodsList.Add(recycleItem);

                                PlayerBagProxy.mCallback = OnClickYes;

                                PlayerBagProxy.CampResSign = true;
                                Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
                            }
                        }
                    }

                }
            }
            else
            {
                for (int i = 0; i < mArtifactProxy.EquipCompound.vecItemId.Count; i++)
                {
                    SanGuo.Protocol.IdCount idCount = new SanGuo.Protocol.IdCount();
                    idCount.id = mArtifactProxy.EquipCompound.vecItemId[i].dwId;
                    idCount.count = mArtifactProxy.EquipCompound.vecItemId[i].dwCount;
                    lists.Add(idCount);
                }

                // Adds one entry, count 1, for each bag artifact with non-null Artifact whose
                // equip id appears in vecEquipId. An id listed twice adds that artifact twice.
                foreach (var artifact in mArtifactProxy.BagArtufactDic.Values)
                {
                    if (artifact.Artifact != null)
                    {
                        if (mArtifactProxy.EquipCompound.vecEquipId.Count > 0)
                        {
                            for (int i = 0; i < mArtifactProxy.EquipCompound.vecEquipId.Count; i++)
                            {
                                if (mArtifactProxy.EquipCompound.vecEquipId[i] == artifact.ServerEquipInfo.qwEquipId)
                                {
                                    SanGuo.Protocol.IdCount idCount = new SanGuo.Protocol.IdCount();
                                    idCount.id = (uint)artifact.ItemID;
                                    idCount.count = 1;
                                    lists.Add(idCount);
                                }
                            }
                        }
                    }
                }

                mPlayerBagProxy.OpenShowGiftWnd(lists, false, false, null, Game.GetLanguageByKey("Artifact00069"), Game.GetLanguageByKey("Artifact00059"));
            }

            //初始化数据
            NowChooseColor = 0;
            GetNowChooseSign();
            ChooseArtifactDic.Clear();
            ChooseArtifactList.Clear();
            InitPropsList1(true);

            InitShowList1();
        }

        yield return null;
    }

    /// <summary>
    /// Drawing combine result. It closes the tip popup and refreshes wrap3 counts without moving
    /// the scroll. It then shows the combined drawid through the recycling list in PlayerBagTipWnd.
    /// </summary>
    public void AckDrawingCombine()
    {
        mPlayerTipWnd.gameObject.SetActive(false);
        InitPropsList3(false);

        RecyclingProxy mRecyclingProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        mRecyclingProxy.mRecyclingGoodsList.Clear();
        mRecyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
        HeroBaseInfo.RecycleItem recycleItem = new HeroBaseInfo.RecycleItem();
        recycleItem.tid = (int)mPlayerBagProxy.mNGAckDrawingCombine.drawid;
        recycleItem.count = 1;
        mRecyclingProxy.mRecyclingGoodsList.Add(recycleItem);

        PlayerBagProxy.CampResSign = true;
        Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Forge result. It drops the chosen drawing and its filled slots, redraws tab 2 if it is
    /// showing, and lists each bag artifact whose equip id is in mNGAckForge.vecEquipId.
    /// OnClickYes2 is registered as the callback.
    /// </summary>
    public void AckForge()
    {
        NowChooseMap = 0;
        mMapDataDic.Clear();
        if (NowChoosetype == 2)
        {
            InitShowList2();
        }

        //弹出领取提示
        RecyclingProxy mRecyclingProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        mRecyclingProxy.mRecyclingGoodsList.Clear();
        mRecyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
        for (int i = 0; i < mPlayerBagProxy.mNGAckForge.vecEquipId.Count; i++)
        {
            foreach (var artifact in mArtifactProxy.BagArtufactDic.Values)
            {
                if (artifact.ServerEquipInfo.qwEquipId == mPlayerBagProxy.mNGAckForge.vecEquipId[i])
                {
                    HeroBaseInfo.RecycleItem recycleItem = new HeroBaseInfo.RecycleItem();
                    recycleItem.tid = artifact.ItemID;
                    recycleItem.count = 1;
                    mRecyclingProxy.mRecyclingGoodsList.Add(recycleItem);
                }
            }
        }

        PlayerBagProxy.mCallback = OnClickYes2;
        PlayerBagProxy.CampResSign = true;
        Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    //筛选并排序数据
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
        ArtifactList1.Clear();
        ArtifactList2.Clear();
        ArtifactList3.Clear();
        foreach (var artifact in mArtifactProxy.BagArtufactDic.Values)
        {
            if (artifact.Artifact != null)
            {
                if (ItemDic()[artifact.ItemID].ItemColor == 1)
                {//所有数据
                    AllArtifactList.Add(artifact);
                    ArtifactList1.Add(artifact);
                }

                if (ItemDic()[artifact.ItemID].ItemColor == 2)
                {
                    AllArtifactList.Add(artifact);
                    ArtifactList2.Add(artifact);
                }

                if (ItemDic()[artifact.ItemID].ItemColor == 3)
                {
                    AllArtifactList.Add(artifact);
                    ArtifactList3.Add(artifact);
                }

            }
        }

        AllArtifactList.Sort(CompareList);
        ArtifactList1.Sort(CompareList);
        ArtifactList2.Sort(CompareList);
        ArtifactList3.Sort(CompareList);


    }
    /// <summary>
    /// Reloads TreasureDataList from mTreasureProxy.GetAllTreasureList and sorts it with the
    /// treasure CompareList. On either null check it logs and leaves the old list untouched.
    /// </summary>
    private void SetData5()
    {
        if (mTreasureProxy == null)
        {
            Debug.LogWarning("mArtifactProxy == null");
            return;
        }
        if (mArtifactProxy.BagArtufactDic == null)
        {
            Debug.LogWarning("mArtifactProxy.BagArtufactDic == null");
            return;
        }

        TreasureDataList = mTreasureProxy.GetAllTreasureList();

        TreasureDataList.Sort(CompareList);
    }

    /// <summary>
    /// Refills the buckets and sets wrap1 to the size of the bucket for NowChooseColor, or
    /// AllArtifactList when no color is chosen. InitItemData1 indexes the same bucket, so the two
    /// must agree on NowChooseColor. firstRow lets callers keep the current scroll.
    /// </summary>
    private void InitPropsList1(bool resetPosition, float firstRow = 0)
    {
        SetData();
        if (NowChooseColor == 1)
        {
            PublicFunction.SetPUIWrapContent(wrap1, resetPosition, ArtifactList1.Count, 4, DealClickUIButton, InitItemData1, firstRow);
        }
        else if (NowChooseColor == 2)
        {
            PublicFunction.SetPUIWrapContent(wrap1, resetPosition, ArtifactList2.Count, 4, DealClickUIButton, InitItemData1, firstRow);
        }
        else if (NowChooseColor == 3)
        {
            PublicFunction.SetPUIWrapContent(wrap1, resetPosition, ArtifactList3.Count, 4, DealClickUIButton, InitItemData1, firstRow);
        }
        else
        {
            PublicFunction.SetPUIWrapContent(wrap1, resetPosition, AllArtifactList.Count, 4, DealClickUIButton, InitItemData1, firstRow);
        }
    }
    /// <summary>
    /// With resetPosition true it sets wrap1 up again for the current TreasureDataList count. With
    /// false it only redraws the existing items, so selection marks update without moving the
    /// scroll.
    /// </summary>
    private void InitPropsList5(bool resetPosition, float firstRow = 0)
    {
        SetData5();
        if (resetPosition)
        {
            PublicFunction.SetPUIWrapContent(wrap1, resetPosition, TreasureDataList.Count, 4, DealClickUIButton, InitItemData5, firstRow);
        }
        else
        {
            wrap1.RefreshList();
        }

    }
    /// <summary>
    /// Redraws the tab 1 summary (luck bar, cost, success text) and the icons in the BtnGift ring
    /// from ChooseArtifactDic.
    /// </summary>
    private void InitShowList1()
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/Text").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Background/").gameObject.SetActive(true);

        // With no color or no selection it shows "-" placeholders. GetNowChooseSign hides every
        // lock here because NowChooseColor is then 0, or is 0 when the list was emptied through a
        // BtnGift click.
        if (NowChooseColor == 0 || ChooseArtifactList.Count == 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/LuckNum").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/Luck").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = "-";
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/probability").text = string.Format(Game.GetLanguageByKey("Artifact00057"), "-");
            GetNowChooseSign();
        }
        else
        {
            float luckvalue = 0;
            float luckvaluemax = 1;
            // Luck is capped at LuckyMax. The label truncates to one decimal: luck 37 with max 120
            // gives 37 / 120 * 1000 = 308.3, truncated to 308, shown as 30.8%. The bar is 150 wide
            // at full luck, so that case draws (int)(150 * 0.308) = 46.
            luckvalue = (float)mPlayerBagProxy.GetLuckyFormColor((uint)NowChooseColor);
            if (DBStore.instance.ArtifactUpgradeDic().ContainsKey(NowChooseColor))
            {
                luckvaluemax = DBStore.instance.ArtifactUpgradeDic()[NowChooseColor].LuckyMax;
                if (luckvalue >= luckvaluemax)
                {
                    luckvalue = luckvaluemax;
                }

                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/LuckNum").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/Luck").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/LuckNum").text = string.Format("[b]{0}%", (int)(luckvalue / luckvaluemax * 1000) / 10.0f);
                PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/Luck").SetDimensions((int)(150 * (luckvalue / luckvaluemax)), 22);
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/LuckNum").gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/Luck").gameObject.SetActive(false);
                Debug.LogWarning("Color is Error = " + NowChooseColor);
            }

            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = DBStore.instance.ArtifactUpgradeDic()[NowChooseColor].CostResource[0].count.ToString();
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/probability").text = string.Format(Game.GetLanguageByKey("Artifact00057"), DBStore.instance.ArtifactUpgradeDic()[NowChooseColor].SuccessRate / 1000);
        }

        // Slots without an entry hide their icon. Filled slots get the artifact icon and star
        // count. The icon's collider is disabled after SetBoxIcon so the click falls through to
        // the BtnGift button, which removes the slot.
        for (int i = 0; i < allnum; i++)
        {
            if (ChooseArtifactDic.ContainsKey(i))
            {
                GameObject theIcon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1", i)).gameObject;
                theIcon.gameObject.SetActive(true);
                GameObject obj = theIcon.SetPic(ChooseArtifactDic[i].ItemID);
                SetBoxIcon(obj);

                if (ChooseArtifactDic[i].ServerEquipInfo.dwStar > 0)
                {
                    obj.GetComponent<UIIconManager>().SetStar((int)ChooseArtifactDic[i].ServerEquipInfo.dwStar);
                }

                obj.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1", i)).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Redraws the tab 5 summary and ring. Luck widgets are always hidden, and the cost label shows
    /// the coin total with the Treasure0025 text in front.
    /// </summary>
    private void InitShowList5()
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/Text").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/LuckNum").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/Luck").gameObject.SetActive(false);
        if (ChooseTreasureList.Count == 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = "-";

            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/probability").text = string.Format(Game.GetLanguageByKey("Artifact00057"), "-");

            // Reads back the placeholder just written and prefixes it, giving "<Treasure0025 text>
            // -".
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = string.Format("{0}  {1}", Game.GetLanguageByKey("Treasure0025"), PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text);

            GetNowChooseSign();
        }
        else
        {
            //计算最大
            int maxcost = 0;
            // Sums RewardCoin over the selection, as LateDo does for the payout. With 100 and 250
            // the label ends as "<Treasure0025 text>  [b]350".
            ChooseTreasureList.ForEach(x =>
            {
                maxcost = maxcost + x.GetTreasureRecycleDB.RewardCoin;
            });
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = string.Format("[b]{0}", maxcost);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/probability").text = null;

            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = string.Format("{0}  {1}", Game.GetLanguageByKey("Treasure0025"), PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text);
        }

        for (int i = 0; i < allnum; i++)
        {
            if (ChooseTreasureDic.ContainsKey(i))
            {
                GameObject theIcon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1", i)).gameObject;
                theIcon.gameObject.SetActive(true);
                GameObject obj = theIcon.SetPic(ChooseTreasureDic[i].GetTreasureItemID);
                obj.GetComponent<UIIconManager>().ShowIconFrameColor((int)ChooseTreasureDic[i].GetTreasureColor);
                SetBoxIcon(obj);
                obj.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1", i)).gameObject.SetActive(false);
            }
        }
    }

    //Item实例赋值
    private void InitItemData1(GameObject item, int index)
    {
        if (NowChoosetype != 1)
        {
            return;
        }

        // The row keeps its data index in its own label text.
        item.GetComponent<UILabel>().text = index.ToString();

        ArtifactProxy.EquipBase data;
        if (NowChooseColor == 1)
        {
            data = ArtifactList1[index];
        }
        else if (NowChooseColor == 2)
        {
            data = ArtifactList2[index];
        }
        else if (NowChooseColor == 3)
        {
            data = ArtifactList3[index];
        }
        else
        {
            if (index >= AllArtifactList.Count)
            {
                return;
            }
            data = AllArtifactList[index];
        }

        //设置Buy1是否选中
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
        for (int i = 0; i < ChooseArtifactList.Count; i++)
        {
            if (ChooseArtifactList[i].ServerEquipInfo.qwEquipId == data.ServerEquipInfo.qwEquipId)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(true);
                break;
            }
        }

        GameObject theIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Buy1/Icon").gameObject;

        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy1/Gold").text = string.Format(Game.GetLanguageByKey("EquipUI000053"), data.Strengthen.Level);
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy1/Name").text = CommonDefine.NameColor(ItemDic()[data.ItemID].ItemColor, Game.GetLanguageByKey(ItemDic()[data.ItemID].ItemName));
        if (data.ServerEquipInfo.dwStar > 0)
        {
            GameObject obj = theIcon.SetPic(data.ItemID);
            obj.GetComponent<UIIconManager>().SetStar((int)data.ServerEquipInfo.dwStar);
            SetBoxIcon(obj);
        }
        else
        {
            GameObject obj = theIcon.SetPic(data.ItemID);
            SetBoxIcon(obj);
        }
    }
    /// <summary>
    /// Fills one wrap1 row for tab 5 from TreasureDataList. Selected rows are marked by matching
    /// GetTreasureUID, and the icon frame takes the treasure's own color.
    /// </summary>
    private void InitItemData5(GameObject item, int index)
    {
        if (NowChoosetype != 5)
        {
            return;
        }

        var data = TreasureDataList[index];
        //设置Buy1是否选中
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
        for (int i = 0; i < ChooseTreasureList.Count; i++)
        {
            if (ChooseTreasureList[i].GetTreasureUID == data.GetTreasureUID)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(true);
                break;
            }
        }

        GameObject theIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Buy1/Icon").gameObject;

        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy1/Gold").text = string.Format(Game.GetLanguageByKey("Treasure0008"), data.GetTreasureLevelDB.Level);
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy1/Name").text = CommonDefine.NameColor((int)data.GetTreasureColor, Game.GetLanguageByKey(ItemDic()[data.GetTreasureItemID].ItemName));
        GameObject obj = theIcon.SetPic(data.GetTreasureItemID);
        obj.GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);
        SetBoxIcon(obj);

    }

    //排序方案
    int CompareList(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {
        if (ItemDic()[a.ItemID].ItemColor.CompareTo(ItemDic()[b.ItemID].ItemColor) == 0)
        {
            if (a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar) == 0)
            {
                if (a.Strengthen.Level.CompareTo(b.Strengthen.Level) == 0)
                {
                    if (a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId) == 0)
                    {
                        return a.ServerEquipInfo.qwEquipId.CompareTo(b.ServerEquipInfo.qwEquipId);
                    }
                    else
                    {
                        return a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId);
                    }
                }
                else
                {
                    return a.Strengthen.Level.CompareTo(b.Strengthen.Level);
                }
            }
            else
            {
                return a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar);
            }
        }
        return ItemDic()[a.ItemID].ItemColor.CompareTo(ItemDic()[b.ItemID].ItemColor);
    }
    /// <summary>
    /// Treasures in ascending order by color, then level, then item id.
    /// </summary>
    int CompareList(TreasureProxy.TreasureData a, TreasureProxy.TreasureData b)
    {
        if (a.GetTreasureColor.CompareTo(b.GetTreasureColor) == 0)
        {
            if (a.GetTreasureLevelDB.Level.CompareTo(b.GetTreasureLevelDB.Level) == 0)
            {
                return a.GetTreasureItemID.CompareTo(b.GetTreasureItemID);
            }
            else
            {
                return a.GetTreasureLevelDB.Level.CompareTo(b.GetTreasureLevelDB.Level);
            }
        }
        return a.GetTreasureColor.CompareTo(b.GetTreasureColor);
    }

    //IEquipBase加入ChooseArtifactDic
    private void AddChooseArtifactDic(ArtifactProxy.EquipBase rEquipBase)
    {
        for (int i = 0; i < GetNowChooseSign(); i++)
        {
            if (!ChooseArtifactDic.ContainsKey(i))
            {
                ChooseArtifactDic.Add(i, rEquipBase);
                return;
            }
        }
        Debug.LogWarning("存储字典异常，数据已满");
    }
    /// <summary>
    /// Treasure version of AddChooseArtifactDic. On tab 5 the limit is always 6.
    /// </summary>
    private void AddChooseTreasureDic(TreasureProxy.TreasureData rEquipBase)
    {
        for (int i = 0; i < GetNowChooseSign(); i++)
        {
            if (!ChooseTreasureDic.ContainsKey(i))
            {
                ChooseTreasureDic.Add(i, rEquipBase);
                return;
            }
        }
        Debug.LogWarning("存储字典异常，数据已满");
    }

    /// <summary>
    /// Sends the selected equip ids in selection order, together with the current color.
    /// </summary>
    public void SendReqCompound()
    {
        NGReqEquipCompound dat = new NGReqEquipCompound();

        ChooseArtifactList.ForEach(x =>
        {
            dat.vecEquipId.Add(x.ServerEquipInfo.qwEquipId);
        });

        ArtifactProxy.SendReqCompound(dat, (uint)NowChooseColor);
    }

    /// <summary>
    /// Sends the UIDs of the selected treasures, in selection order, to mTreasureProxy.
    /// </summary>
    public void SendReqTreasureCompound()
    {
        NGReqCimeliaFusion msg = new NGReqCimeliaFusion();
        ChooseTreasureList.ForEach(x =>
        {
            msg.cmuuid.Add(x.GetTreasureUID);
        });
        mTreasureProxy.SendReqCimeliaFusion(msg);
    }

    //锻神兵数量
    private int GetNowChooseSign()
    {
        if (NowChooseColor == 0)
        {//清除所有

            for (int i = 0; i < allnum; i++)
            {
                if (PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}", i)) != null)
                {
                    PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}", i)).gameObject.SetActive(false);
                }
            }

        }

        if (NowChoosetype == 5)
        {
            return 6;
        }

        if (DBStore.instance.ArtifactUpgradeDic().ContainsKey(NowChooseColor))
        {
            for (int i = 0; i < allnum - DBStore.instance.getArtifactUpgrade(NowChooseColor).Num; i++)
            {
                if (PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}", i)) != null)
                {
                    PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}", i)).gameObject.SetActive(true);
                }
            }
            return DBStore.instance.getArtifactUpgrade(NowChooseColor).Num;
        }

        // An unknown nonzero color returns 0, and no lock is changed.
        return 0;
    }

    //锻神兵数量
    private int GetNowChooseSign(int i)
    {
        if (DBStore.instance.ArtifactUpgradeDic().ContainsKey(i))
        {
            return DBStore.instance.getArtifactUpgrade(i).Num;
        }
        return 0;
    }

    /// <summary>
    /// Opens the tab 2 picker and fills wrap2. Type 0 lists drawing items from the bag, type 1
    /// lists unplaced equips whose ItemColor equals color, and type 2 lists unplaced equips whose
    /// dwItemId is in uid. Other types leave wrap2 as it was.
    /// </summary>
    private void InitPropsList2(int type, bool resetPosition, float firstRow = 0, int color = 0, List<int> uid = null)
    {
        PanelShow2.gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(false);

        mChoosetype = type;

        switch (mChoosetype)
        {
            case 0:
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Up/ChooseLabel").text = Game.GetLanguageByKey("DrawForgeShow004");
                mGetMapNumInBag = GetMapNumInBag();
                PublicFunction.SetPUIWrapContent(wrap2, resetPosition, mGetMapNumInBag.Count, 4, DealClickUIButton, InitItemData2, firstRow);
                break;
            case 1:
                mEquipInBag = GetEquipInBag(color);
                PublicFunction.SetPUIWrapContent(wrap2, resetPosition, mEquipInBag.Count, 4, DealClickUIButton, InitItemData2, firstRow);
                break;
            case 2:
                mEquipInBag = GetEquipInBag(uid);
                PublicFunction.SetPUIWrapContent(wrap2, resetPosition, mEquipInBag.Count, 4, DealClickUIButton, InitItemData2, firstRow);
                break;
        }
    }
    /// <summary>
    /// Fills one wrap2 row according to mChoosetype. Drawings show no level label and no stars.
    /// Equips show strengthen level and stars. Any other mode hides the row.
    /// </summary>
    private void InitItemData2(GameObject item, int index)
    {
        if (NowChoosetype != 2)
        {
            return;
        }

        item.GetComponent<UILabel>().text = index.ToString();

        if (mChoosetype == 0)
        {
            var data = mGetMapNumInBag[index];

            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);

            GameObject theIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Buy2/Icon").gameObject;

            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy2/Gold").text = null;
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy2/Name").text = CommonDefine.NameColor(ItemDic()[data.ItemID].ItemColor, Game.GetLanguageByKey(ItemDic()[data.ItemID].ItemName));
            GameObject obj = theIcon.SetPic(data.ItemID);
            SetBoxIcon(obj);

            obj.GetComponent<UIIconManager>().SetStar(0);
        }
        else if (mChoosetype == 1 || mChoosetype == 2)
        {
            var data = mEquipInBag[index];
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);

            GameObject theIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Buy2/Icon").gameObject;

            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy2/Gold").text = string.Format(Game.GetLanguageByKey("EquipUI000053"), data.Strengthen.Level);
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy2/Name").text = CommonDefine.NameColor(ItemDic()[data.ItemID].ItemColor, Game.GetLanguageByKey(ItemDic()[data.ItemID].ItemName));
            GameObject obj = theIcon.SetPic(data.ItemID);
            SetBoxIcon(obj);

            obj.GetComponent<UIIconManager>().SetStar((int)data.ServerEquipInfo.dwStar);
        }
        else
        {
            item.gameObject.SetActive(false);
            return;
        }
    }
    /// <summary>
    /// Returns the clientInfo of every bag entry whose ItemType is 16. These entries make up the
    /// picker's drawing list.
    /// </summary>
    private List<SanGuo.DB.Item> GetMapNumInBag()
    {
        List<SanGuo.DB.Item> data = new List<SanGuo.DB.Item>();
        PlayerBagProxy tPlayerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach (var item in tPlayerBagProxy.packItems.Values)
        {
            if (item.clientInfo.ItemType == 16)
            {
                data.Add(item.clientInfo);
            }
        }

        return data;
    }
    /// <summary>
    /// Equips whose ItemColor equals type and whose qwEquipId is not already in a mMapDataDic slot,
    /// so one equip cannot fill two slots. The result is sorted by CompareListInBag.
    /// </summary>
    private List<ArtifactProxy.EquipBase> GetEquipInBag(int type = 0)
    {
        List<ArtifactProxy.EquipBase> datalist = new List<ArtifactProxy.EquipBase>();

        foreach (var artifact in mArtifactProxy.BagArtufactDic.Values)
        {
            if (ItemDic()[artifact.ItemID].ItemColor == type)
            {
                bool alreadyPlaced = false;
                foreach (var placed in mMapDataDic.Values)
                {
                    if (placed.equipid == artifact.ServerEquipInfo.qwEquipId)
                    {
                        alreadyPlaced = true;
                    }
                }
                if (!alreadyPlaced)
                {
                    datalist.Add(artifact);
                }
            }
        }

        datalist.Sort(CompareListInBag);

        return datalist;
    }
    /// <summary>
    /// Same filter, but matching dwItemId against the uid list. A null list returns an empty
    /// result. An equip is added once per matching uid entry.
    /// </summary>
    private List<ArtifactProxy.EquipBase> GetEquipInBag(List<int> uid = null)
    {
        List<ArtifactProxy.EquipBase> datalist = new List<ArtifactProxy.EquipBase>();

        if (uid == null)
        {
            return datalist;
        }

        foreach (var artifact in mArtifactProxy.BagArtufactDic.Values)
        {
            for (int i = 0; i < uid.Count; i++)
            {
                if (artifact.ServerEquipInfo.dwItemId == uid[i])
                {
                    bool alreadyPlaced = false;
                    foreach (var placed in mMapDataDic.Values)
                    {
                        if (placed.equipid == artifact.ServerEquipInfo.qwEquipId)
                        {
                            alreadyPlaced = true;
                        }
                    }
                    if (!alreadyPlaced)
                    {
                        datalist.Add(artifact);
                    }
                }
            }
        }

        datalist.Sort(CompareListInBag);

        return datalist;
    }
    /// <summary>
    /// Ascending order by dwItemId, then star, then dwStrength.
    /// </summary>
    int CompareListInBag(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {
        if (a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId) == 0)
        {
            if (a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar) == 0)
            {
                return a.ServerEquipInfo.dwStrength.CompareTo(b.ServerEquipInfo.dwStrength);
            }
            return a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar);
        }
        return a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId);
    }

    /// <summary>
    /// Returns the count of the first stack with this tid, searching packItems first and
    /// heroFragmentItems second, or 0 when none exists. Further stacks of the same tid are not
    /// added.
    /// </summary>
    private int GetItemHaveNum(int id)
    {
        PlayerBagProxy tPlayerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach (var item in tPlayerBagProxy.packItems.Values)
        {
            if (item.serverInfo.tid == id)
            {
                return (int)item.serverInfo.count;
            }
        }
        foreach (var item in tPlayerBagProxy.heroFragmentItems.Values)
        {
            if (item.serverInfo.tid == id)
            {
                return (int)item.serverInfo.count;
            }
        }
        return 0;
    }

    /// <summary>
    /// Redraws tab 2 for NowChooseMap. It closes the picker, hides all BtnMap0..15 and, when a
    /// drawing is chosen, shows its cost, product and one ring slot per Cost entry. It then calls
    /// DoAporBoxSet, but only if the loop did not return early.
    /// </summary>
    private void InitShowList2()
    {
        PanelShow2.gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive(false);

        for (int i = 0; i < 16; i++)
        {
            if (PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)) != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)).gameObject.SetActive(false);
            }
        }
        // No drawing chosen: show the tips, hide cost and details, and destroy the icons left by
        // the previous drawing.
        if (NowChooseMap == 0)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Cost").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down/Icon").gameObject.DestoryTargeAllChildren();
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down/Icon1").gameObject.DestoryTargeAllChildren();
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Icon1").gameObject.DestoryTargeAllChildren();
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Ap").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Down/Name").text = Game.GetLanguageByKey("DrawForgeShow004");
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Down/Text").text = null;
        }
        else if (DrawingDic().ContainsKey(NowChooseMap))
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Cost").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg2/Cost/GoldSprite").spriteName = string.Format("Icon_{0}", DrawingDic()[NowChooseMap].CostCoin[0].id);

            string colorPrefix = null;
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The cost is tinted red only when it exceeds the player's silver. Cost 5000 with 3000
            // silver gives "[b][ff0000]5000", while cost 3000 gives "[b]3000".
            if (DrawingDic()[NowChooseMap].CostCoin[0].count > playerProxy.playerBaseInfo.silver)
            {
                colorPrefix = "[ff0000]";
            }
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Cost").text = string.Format("[b]{0}{1}", colorPrefix, DrawingDic()[NowChooseMap].CostCoin[0].count);
            PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down/Icon").gameObject, NowChooseMap).GetComponent<BoxCollider>().enabled = false;

            // The product icon sends its clicks to DealClickUIButton.
            UIEventListener.Get(PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down/Icon1").gameObject, DrawingDic()[NowChooseMap].Goods)).onClick = DealClickUIButton;

            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Ap").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Down/Name").text = CommonDefine.NameColor(ItemDic()[NowChooseMap].ItemColor, Game.GetLanguageByKey(ItemDic()[NowChooseMap].ItemName));
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Down/Text").text = Game.GetLanguageByKey(ItemDic()[NowChooseMap].ItemDes);
            PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Icon1").gameObject, NowChooseMap).GetComponent<BoxCollider>().enabled = false;

            SanGuo.DB.Drawing data = DrawingDic()[NowChooseMap];

            int AllNum = 20;

            // Same ring formula as Do1, with the slot count taken from data.Cost.Count: 3 slots
            // give AllNum 173.
            AllNum = 2 + 57 * data.Cost.Count;
            for (int i = 0; i < data.Cost.Count; i++)
            {
                Transform mapButton = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i));
                if (mapButton == null)
                {
                    return;
                }
                PublicFunction.GetComponentByLocalPath<Transform>(mapButton.gameObject, "Icon1/Ap").gameObject.SetActive(false);

                float x = -hight * (float)Math.Cos((i * (360f / AllNum)) + MathTan(0));
                float y = hight * (float)Math.Sin((i * (360f / AllNum)) + MathTan(0));

                if (x == 0)
                {
                    x = -hight * (float)Math.Cos((i * (360f / AllNum)) + MathTan(1));
                }
                if (y == 0)
                {
                    y = hight * (float)Math.Sin((i * (360f / AllNum)) + MathTan(2));
                }

                mapButton.transform.localPosition = new Vector3(x, y, 0);

                mapButton.gameObject.SetActive(true);

                if (ForgeDic().ContainsKey(data.Cost[i]))
                {
                    SanGuo.DB.Forge forge = ForgeDic()[data.Cost[i]];
                    // Forgetype 1 slots fill themselves with an entry that has equipid 0, count 0
                    // and cost 1. They show the material icon with a "held/needed" count. Other
                    // types clear their icon and wait for the player to pick an equip. Existing
                    // mMapDataDic entries of those slots are not removed here.
                    if (forge.Forgetype == 1)
                    {
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Ap", i)).gameObject.SetActive(false);
                        cosumeforge newii = new cosumeforge();
                        newii.equipid = 0;
                        newii.count = 0;
                        newii.cost = (uint)forge.Forgetype;
                        mMapDataDic[i] = newii;
                        UIIconManager mUIIconManager = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1", i)).gameObject, forge.Material1[0].id).GetComponent<UIIconManager>();
                        SetBoxIcon(mUIIconManager.gameObject);
                        mUIIconManager.SetStar(0);
                        mUIIconManager.SetIconCount(string.Format("{0}/{1}", GetItemHaveNum(forge.Material1[0].id), forge.Material1[0].count));
                        mUIIconManager.GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Ap", i)).gameObject.SetActive(false);
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1", i)).gameObject.DestoryTargeAllChildren();
                    }
                }
                else
                {
                    Debug.LogWarning("ForgeDic not have " + data.Cost[i]);
                }
            }
        }
        else
        {
            Debug.LogWarning("DrawingDic not have " + NowChooseMap);
        }

        DoAporBoxSet();
    }

    /// <summary>
    /// Enables the material slots by type. While any Forgetype 3 slot has no mMapDataDic entry,
    /// every Forgetype 2 slot gets its collider disabled, its Ad marker hidden and half alpha. All
    /// other slots are enabled at full alpha. Type 3 slots therefore have to be filled before type
    /// 2 slots can be clicked.
    /// </summary>
    private void DoAporBoxSet()
    {
        if (NowChooseMap == 0)
        {
            return;
        }

        SanGuo.DB.Drawing data = DrawingDic()[NowChooseMap];

        bool forgeType3Missing = false;
        for (int i = 0; i < data.Cost.Count; i++)
        {
            if (ForgeDic().ContainsKey(data.Cost[i]))
            {
                SanGuo.DB.Forge forge = ForgeDic()[data.Cost[i]];
                if (forge.Forgetype == 3)
                {
                    if (!mMapDataDic.ContainsKey(i))
                    {
                        forgeType3Missing = true;
                    }
                }
            }
        }

        for (int i = 0; i < data.Cost.Count; i++)
        {
            if (ForgeDic().ContainsKey(data.Cost[i]))
            {
                SanGuo.DB.Forge forge = ForgeDic()[data.Cost[i]];

                if (forgeType3Missing)
                {
                    if (forge.Forgetype == 2)
                    {
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Ad", i)).gameObject.SetActive(false);

                        PublicFunction.GetComponentByLocalPath<BoxCollider>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)).enabled = false;
                        PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)).color = new Color(1, 1, 1, 0.5f);
                    }
                    else
                    {
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Ad", i)).gameObject.SetActive(true);

                        PublicFunction.GetComponentByLocalPath<BoxCollider>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)).enabled = true;
                        PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)).color = new Color(1, 1, 1, 1);
                    }
                }
                else
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Ad", i)).gameObject.SetActive(true);

                    PublicFunction.GetComponentByLocalPath<BoxCollider>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)).enabled = true;
                    PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}", i)).color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                Debug.LogWarning("ForgeDic not have " + data.Cost[i]);
            }
        }
    }

    /// <summary>
    /// Descending order by ShowOrder.
    /// </summary>
    private int CompareDrawingList(mDrawing a, mDrawing b)
    {
        return b.Drawing.ShowOrder.CompareTo(a.Drawing.ShowOrder);
    }

    /// <summary>
    /// Rebuilds the tab 3 list from DrawingDic entries whose ShowOrNot is 1. Each entry records the
    /// held count of its first Forgetype material. wrap3 uses 2 instead of the 4 used by the other
    /// lists.
    /// </summary>
    private void InitPropsList3(bool resetPosition, float firstRow = 0)
    {
        mDrawingList.Clear();
        foreach (var drawing in DrawingDic().Values)
        {
            if (drawing.ShowOrNot == 1)
            {
                mDrawing drawingEntry = new mDrawing();
                drawingEntry.num = GetItemHaveNum(drawing.Forgetype[0].id);
                drawingEntry.Drawing = drawing;
                mDrawingList.Add(drawingEntry);
            }
        }

        mDrawingList.Sort(CompareDrawingList);

        PublicFunction.SetPUIWrapContent(wrap3, resetPosition, mDrawingList.Count, 2, DealClickUIButton, InitItemData3, firstRow);
    }
    /// <summary>
    /// Fills one wrap3 row. The Buy3 click reads the index written into this row's label, so that
    /// index must stay in the item's own UILabel.
    /// </summary>
    private void InitItemData3(GameObject item, int index)
    {
        if (NowChoosetype != 3)
        {
            return;
        }

        item.GetComponent<UILabel>().text = index.ToString();

        var data = mDrawingList[index].Drawing;

        GameObject theIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Buy3/Icon").gameObject;

        float haveCount = mDrawingList[index].num;
        float needCount = data.Forgetype[0].count;

        UISprite spriteHp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy3/Hp");
        UISprite spriteMax = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy3/Max");
        // Progress bar 74 wide. A full bar plus the Max sprite when the material count is reached.
        // Hidden when either count is 0. Otherwise proportional: 3 of 10 gives (int)(74 * 0.3) =
        // 22.
        if (haveCount >= needCount)
        {
            spriteMax.enabled = true;
            spriteHp.enabled = true;
            spriteHp.SetDimensions(74, 18);
        }
        else if (haveCount == 0 || needCount == 0)
        {
            spriteMax.enabled = false;
            spriteHp.enabled = false;
        }
        else
        {
            spriteMax.enabled = false;
            spriteHp.enabled = true;
            spriteHp.SetDimensions((int)(74 * (haveCount / needCount)), 18);
        }

        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy3/Gold").text = string.Format("{0}/{1}", haveCount, needCount);
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy3/Name").text = CommonDefine.NameColor(ItemDic()[data.ID].ItemColor, Game.GetLanguageByKey(ItemDic()[data.ID].ItemName));
        UIIconManager theIconManager = theIcon.SetPic(data.ID).GetComponent<UIIconManager>();
        SetBoxIcon(theIconManager.gameObject);

        // The icon's level text shows how many of the drawing item itself are held, and is blank
        // when none are.
        if (GetItemHaveNum(data.ID) > 0)
        {
            theIconManager.SetHeroIconLv(GetItemHaveNum(data.ID) + string.Empty);
            theIconManager.heroLv.SetDimensions(132, 30);
            theIconManager.heroLv.fontSize = 30;
        }
        else
        {
            theIconManager.SetHeroIconLv(string.Empty);
        }
        theIconManager.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Single click handler for every collider of the window and for the icons wired through
    /// SetBoxIcon. It acts by the clicked object's name. After the if/else chain, the BtnMap and
    /// BtnGift loops below also check the name for every click.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (IsShowLateDo)
        {
            return;
        }

        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);

            // Opened from the bag: reopen the bag on the artifact tab, or the treasure tab when
            // leaving tab 5. NoJumpBag is then set to true before closing.
            if (!PlayerFuseWnd.NoJumpBag)
            {
                PackageWndComponent.buttonState = PackageWndComponent.ButtonState.ARTIFACT_ITEMS;
                if (NowChoosetype == 5)
                {
                    PackageWndComponent.buttonState = PackageWndComponent.ButtonState.TREASURE_ITEMS;
                }
                Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME,true,true,null,EUILayer.MaxLayer);
            }

            PlayerFuseWnd.NoJumpBag = true;
            Game.GetUIManager().CloseWnd(PlayerFuseWnd.NAME);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            if (NowChoosetype == 5)
            {
                // On tab 5 the row index is the name of the fourth ancestor of the icon. The tip
                // opens by treasure UID instead of item id.
                int rowIndex = int.Parse(clickBtn.transform.parent.parent.parent.parent.name);
                VIPProxy mVIPProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

                Game.GetAudioManager().PlayUIAudio(1001);
                mVIPProxy.OpenTreasureTipById((int)TreasureDataList[rowIndex].GetTreasureUID);
                return;
            }

            VIPProxy mVIPProxy1 = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

            int iconTid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001);
            mVIPProxy1.OpenTipById(iconTid);
        }
        else if (clickBtn.name.Equals("BtnRefineryAdd"))
        {
            // Tab 5 auto-fill: walks TreasureDataList in sorted order and adds every treasure not
            // already selected until 6 are chosen.
            if (NowChoosetype == 5)
            {
                Dictionary<uint, TreasureProxy.TreasureData> mTreasureUids = new Dictionary<uint, TreasureProxy.TreasureData>();
                for (int i = 0; i < ChooseTreasureList.Count; i++)
                {
                    mTreasureUids[ChooseTreasureList[i].GetTreasureUID] = ChooseTreasureList[i];
                }
                for (int i = 0; i < TreasureDataList.Count; i++)
                {
                    if (!mTreasureUids.ContainsKey(TreasureDataList[i].GetTreasureUID) && ChooseTreasureList.Count < GetNowChooseSign())
                    {
                        ChooseTreasureList.Add(TreasureDataList[i]);
                        AddChooseTreasureDic(TreasureDataList[i]);
                    }
                }
                InitPropsList5(false, wrap1.GetNowSize());
                InitShowList5();
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700013);

            Dictionary<ulong, ArtifactProxy.EquipBase> mUids = new Dictionary<ulong, ArtifactProxy.EquipBase>();
            for (int i = 0; i < ChooseArtifactList.Count; i++)
            {
                mUids[ChooseArtifactList[i].ServerEquipInfo.qwEquipId] = ChooseArtifactList[i];
            }

            // With a color already chosen, auto-fill tops up from that color's bucket, skipping
            // selected equip ids, until the color's limit is reached.
            if (NowChooseColor == 1)
            {
                for (int i = 0; i < ArtifactList1.Count; i++)
                {
                    if (!mUids.ContainsKey(ArtifactList1[i].ServerEquipInfo.qwEquipId) && ChooseArtifactList.Count < GetNowChooseSign())
                    {
                        ChooseArtifactList.Add(ArtifactList1[i]);
                        AddChooseArtifactDic(ArtifactList1[i]);
                    }
                }
            }
            else if (NowChooseColor == 2)
            {
                for (int i = 0; i < ArtifactList2.Count; i++)
                {
                    if (!mUids.ContainsKey(ArtifactList2[i].ServerEquipInfo.qwEquipId) && ChooseArtifactList.Count < GetNowChooseSign())
                    {
                        ChooseArtifactList.Add(ArtifactList2[i]);
                        AddChooseArtifactDic(ArtifactList2[i]);
                    }
                }
            }
            else if (NowChooseColor == 3)
            {
                for (int i = 0; i < ArtifactList3.Count; i++)
                {
                    if (!mUids.ContainsKey(ArtifactList3[i].ServerEquipInfo.qwEquipId) && ChooseArtifactList.Count < GetNowChooseSign())
                    {
                        ChooseArtifactList.Add(ArtifactList3[i]);
                        AddChooseArtifactDic(ArtifactList3[i]);
                    }
                }
            }
            else
            {
                // With nothing chosen, it takes the first color whose bucket holds at least that
                // color's Num and adds its first Num items. If no bucket is large enough, it takes
                // every item of the first non-empty bucket, which fits because that bucket is
                // below its limit. For example, color 1 needs 5 but has 3, and color 2 needs 5 and
                // has 7: color 2 is chosen and its first 5 are added.
                if (ArtifactList1.Count >= GetNowChooseSign(1))
                {
                    NowChooseColor = 1;
                    for (int i = 0; i < GetNowChooseSign(); i++)
                    {
                        ChooseArtifactList.Add(ArtifactList1[i]);
                        AddChooseArtifactDic(ArtifactList1[i]);
                    }
                }
                else if (ArtifactList2.Count >= GetNowChooseSign(2))
                {
                    NowChooseColor = 2;
                    for (int i = 0; i < GetNowChooseSign(); i++)
                    {
                        ChooseArtifactList.Add(ArtifactList2[i]);
                        AddChooseArtifactDic(ArtifactList2[i]);
                    }
                }
                else if (ArtifactList3.Count >= GetNowChooseSign(3))
                {
                    NowChooseColor = 3;
                    for (int i = 0; i < GetNowChooseSign(); i++)
                    {
                        ChooseArtifactList.Add(ArtifactList3[i]);
                        AddChooseArtifactDic(ArtifactList3[i]);
                    }
                }
                else if (ArtifactList1.Count > 0)
                {
                    NowChooseColor = 1;
                    ArtifactList1.ForEach(x =>
                    {
                        ChooseArtifactList.Add(x);
                        AddChooseArtifactDic(x);
                    });
                }
                else if (ArtifactList2.Count > 0)
                {
                    NowChooseColor = 2;
                    ArtifactList2.ForEach(x =>
                    {
                        ChooseArtifactList.Add(x);
                        AddChooseArtifactDic(x);
                    });
                }
                else if (ArtifactList3.Count > 0)
                {
                    NowChooseColor = 3;
                    ArtifactList3.ForEach(x =>
                    {
                        ChooseArtifactList.Add(x);
                        AddChooseArtifactDic(x);
                    });
                }
                else
                {
                    NowChooseColor = 0;
                    Debug.LogWarning("没有可以自动添加的神兵");
                }
            }

            // Keeps the current scroll position while redrawing.
            InitPropsList1(false, wrap1.GetNowSize());
            InitShowList1();
        }
        else if (clickBtn.name.Equals("BtnRefinery"))
        {
            // Tab 5 sends as soon as anything is selected. Any treasure with color above 2 routes
            // through the Artifact00119 confirmation first.
            if (NowChoosetype == 5)
            {
                if (ChooseTreasureList.Count > 0)
                {
                    //二次确认
                    for (int i = 0; i < ChooseTreasureList.Count; i++)
                    {
                        if (ChooseTreasureList[i].GetTreasureColor > 2)
                        {
                            Game.GetAudioManager().PlayUIAudio(1001);
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00119"), SendReqTreasureCompound);
                            return;
                        }
                    }
                    SendReqTreasureCompound();
                }
                return;
            }

            // Artifacts are sent only when exactly the color's limit is selected. A strengthen
            // level above 1 or any star asks for Artifact00119 confirmation first. Failing that, a
            // color-3 artifact asks for Artifact00137. With a partial selection a notice shows the
            // required count.
            if (ChooseArtifactList.Count == GetNowChooseSign() && ChooseArtifactList.Count != 0)
            {
                //二次确认
                for (int i = 0; i < ChooseArtifactList.Count; i++)
                {
                    if (ChooseArtifactList[i].Strengthen.Level > 1 || ChooseArtifactList[i].ServerEquipInfo.dwStar > 0)
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00119"), SendReqCompound);
                        return;
                    }
                }
                //二次确认
                for (int i = 0; i < ChooseArtifactList.Count; i++)
                {
                    if (ItemDic()[ChooseArtifactList[i].ItemID].ItemColor == 3)
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00137"), SendReqCompound);
                        return;
                    }
                }

                Game.GetAudioManager().PlayUIAudio(1001);
                SendReqCompound();

            }
            else
            {
                if (ChooseArtifactList.Count != 0)
                {
                    CALNEREN.Patterns.Facade.Instance.SendNotification(GameCommand.EQUIP_NOTICE, string.Format(Game.GetLanguageByKey("Artifact00134"), GetNowChooseSign()));
                }
            }
        }
        else if (clickBtn.name.Equals("Buy1"))
        {
            Game.GetAudioManager().PlayUIAudio(700013);

            // The row index is the name of the row object two levels up.
            int rowIndex = int.Parse(clickBtn.transform.parent.parent.name);

            // Tab 5 adds the clicked treasure while fewer than 6 are selected.
            if (NowChoosetype == 5)
            {
                if (ChooseTreasureList.Count < GetNowChooseSign())
                {
                    ChooseTreasureList.Add(TreasureDataList[rowIndex]);
                    AddChooseTreasureDic(TreasureDataList[rowIndex]);
                    InitPropsList5(false, wrap1.GetNowSize());
                    InitShowList5();
                }
                return;
            }

            float firstRow = 0;
            // The first pick comes from AllArtifactList and fixes NowChooseColor. Later picks
            // index the bucket of that color, which is what wrap1 lists once a color is set. With
            // the limit reached the click is ignored.
            if (ChooseArtifactList.Count == 0)
            {
                firstRow = 0;
                NowChooseColor = ItemDic()[AllArtifactList[rowIndex].ItemID].ItemColor;
                ChooseArtifactList.Add(AllArtifactList[rowIndex]);
                AddChooseArtifactDic(AllArtifactList[rowIndex]);
            }
            else
            {
                if (ChooseArtifactList.Count >= GetNowChooseSign())
                {
                    Debug.LogWarning("ChooseArtifactList is full");
                    return;
                }

                firstRow = wrap1.GetNowSize();//当前略额高度
                if (NowChooseColor == 1)
                {
                    ChooseArtifactList.Add(ArtifactList1[rowIndex]);
                    AddChooseArtifactDic(ArtifactList1[rowIndex]);
                }
                else if (NowChooseColor == 2)
                {
                    ChooseArtifactList.Add(ArtifactList2[rowIndex]);
                    AddChooseArtifactDic(ArtifactList2[rowIndex]);
                }
                else if (NowChooseColor == 3)
                {
                    ChooseArtifactList.Add(ArtifactList3[rowIndex]);
                    AddChooseArtifactDic(ArtifactList3[rowIndex]);
                }
                else
                {
                    ChooseArtifactList.Add(AllArtifactList[rowIndex]);
                    AddChooseArtifactDic(AllArtifactList[rowIndex]);
                }
            }
            InitPropsList1(false, firstRow);

            //显示东西
            InitShowList1();
        }
        else if (clickBtn.name.Equals("BtnChoose1"))
        {
            if (NowChoosetype == 1)
            {
                return;
            }

            Game.GetAudioManager().PlayUIAudio(1001);
            NowChoosetype = 1;
            ChooseCase(NowChoosetype);
        }
        else if (clickBtn.name.Equals("BtnChoose2"))
        {
            if (NowChoosetype == 2)
            {
                return;
            }

            // Tab 2 needs the player level from config 242. Below it, CanShowFuse shows a notice
            // and the tab stays as it is.
            if (!CanShowFuse())
            {
                return;
            }

            Game.GetAudioManager().PlayUIAudio(1001);
            NowChoosetype = 2;
            ChooseCase(NowChoosetype);
        }
        else if (clickBtn.name.Equals("BtnChoose3"))
        {
            if (NowChoosetype == 3)
            {
                return;
            }

            Game.GetAudioManager().PlayUIAudio(1001);
            NowChoosetype = 3;
            ChooseCase(NowChoosetype);
        }
        else if (clickBtn.name.Equals("BtnChoose4"))
        {
            if (NowChoosetype == 4)
            {
                return;
            }

            Game.GetAudioManager().PlayUIAudio(1001);
            NowChoosetype = 4;
            ChooseCase(NowChoosetype);
        }
        else if (clickBtn.name.Equals("BtnChoose5"))
        {
            if (NowChoosetype == 5)
            {
                return;
            }

            Game.GetAudioManager().PlayUIAudio(1001);
            NowChoosetype = 5;
            ChooseCase(NowChoosetype);
        }
        else if (clickBtn.name.Equals("BtnChooseMap"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Opens the drawing picker. If a drawing is already chosen, it and its filled slots
            // are dropped first and the ring is cleared.
            if (NowChooseMap == 0)
            {
                //参数0背包所有，1合成，2封号
                InitPropsList2(0, true);
            }
            else
            {
                NowChooseMap = 0;
                mMapDataDic.Clear();
                InitShowList2();
                //参数0背包所有，1合成
                InitPropsList2(0, true);
            }
        }
        else if (clickBtn.name.Equals("Buy2"))
        {
            Game.GetAudioManager().PlayUIAudio(700022);

            int rowIndex = int.Parse(clickBtn.transform.parent.parent.name);

            // Picker mode 0 makes the clicked drawing item the chosen drawing and redraws the
            // ring. Modes 1 and 2 put the clicked equip into slot mNowchooseMapData, with count 1
            // and cost set to that slot's Cost entry. DoAporBoxSet runs afterwards, so filling the
            // last type 3 slot unlocks the type 2 slots.
            if (mChoosetype == 0)
            {
                var data = mGetMapNumInBag[rowIndex];

                NowChooseMap = data.ItemID;

                InitShowList2();
            }
            else if (mChoosetype == 1 || mChoosetype == 2)
            {
                PanelShow2.gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(true);

                SanGuo.DB.Drawing data = DrawingDic()[NowChooseMap];

                cosumeforge forgeEntry = new cosumeforge();
                forgeEntry.equipid = mEquipInBag[rowIndex].ServerEquipInfo.qwEquipId;
                forgeEntry.count = 1;
                forgeEntry.cost = (uint)data.Cost[mNowchooseMapData];

                mMapDataDic[mNowchooseMapData] = forgeEntry;

                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Ap", mNowchooseMapData)).gameObject.SetActive(true);
                UIIconManager mUIIconManager = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1", mNowchooseMapData)).gameObject, mEquipInBag[rowIndex].ItemID).GetComponent<UIIconManager>();
                mUIIconManager.GetComponent<BoxCollider>().enabled = false;
                mUIIconManager.SetStar((int)mEquipInBag[rowIndex].ServerEquipInfo.dwStar);

                DoAporBoxSet();
            }
            else
            {

            }
        }
        else if (clickBtn.name.Equals("Buy3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The Buy3 button's parent is the wrap3 row, whose label holds the index written by
            // InitItemData3.
            int rowIndex = int.Parse(clickBtn.transform.parent.GetComponent<UILabel>().text);
            var data = mDrawingList[rowIndex].Drawing;
            ShowmPlayerTipWnd(data.ID);
        }
        else if (clickBtn.name.Equals("BtnCloseUp"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            PanelShow2.gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive(false);
            // Closing the picker returns to the drawing details if a drawing is chosen, or to the
            // tips if not.
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(NowChooseMap != 0);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive(NowChooseMap == 0);


        }
        else if (clickBtn.name.Equals("BtnDoMap"))
        {
            if (NowChooseMap == 0)
            {
                return;
            }

            // Forging needs every slot of the drawing filled and enough gold for CostCoin[0]. A
            // placed equip with dwStrength above 1 or any star gets the Artifact00139
            // confirmation. Otherwise the DrawForgeShow003 confirmation is shown. Both confirm
            // into DoBtnDoMap.
            if (mMapDataDic.Count == DrawingDic()[NowChooseMap].Cost.Count)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,DrawingDic()[NowChooseMap].CostCoin[0].count,false))
                {
                    return;
                }

                foreach (var placed in mMapDataDic.Values)
                {
                    if (mArtifactProxy.BagArtufactDic.ContainsKey(placed.equipid))
                    {
                        if (mArtifactProxy.BagArtufactDic[placed.equipid].ServerEquipInfo.dwStrength > 1 || mArtifactProxy.BagArtufactDic[placed.equipid].ServerEquipInfo.dwStar > 0)
                        {
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00139"),DoBtnDoMap);
                            return;
                        }
                    }
                }

                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("DrawForgeShow003"), DoBtnDoMap);
            }
            else
            {
                CALNEREN.Patterns.Facade.Instance.SendNotification(GameCommand.EQUIP_NOTICE, Game.GetLanguageByKey("EquipUI000025"));
            }
        }
        else if (clickBtn.name.Equals("BtnCloseTip"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mPlayerTipWnd.gameObject.SetActive(false);

        }
        else if (clickBtn.name.Equals("BtnFuseTips"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            // Combine is sent only when the held count of the material reaches the count cached by
            // ShowmPlayerTipWnd. Otherwise a notice is shown.
            if (ShowmPlayerTiphave >= ShowmPlayerTipneed)
            {
                PlayerBagProxy.SendReqDrawingCombine((uint)ShowmPlayerTipid);
            }
            else
            {
                CALNEREN.Patterns.Facade.Instance.SendNotification(GameCommand.EQUIP_NOTICE, Game.GetLanguageByKey("Des0xF903"));
            }
        }

        // BtnMap slot clicks. Forgetype 1 slots only open the material tip. A filled slot is
        // cleared by a click and its picker is not opened. An empty slot opens the picker with
        // type 2 filtering by ForgetypePara as color and type 3 filtering by the Material1 ids.
        for (int i = 0; i < 16; i++)
        {
            if (clickBtn.name.Equals(string.Format("BtnMap{0}", i)))
            {
                SanGuo.DB.Drawing data = DrawingDic()[NowChooseMap];

                if (ForgeDic()[data.Cost[i]].Forgetype == 1)
                {
                    VIPProxy mVIPProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                    mVIPProxy.OpenTipById(ForgeDic()[data.Cost[i]].Material1[0].id);
                    Game.GetAudioManager().PlayUIAudio(1001);
                    return;
                }
                else
                {
                    //通过清除，可以看出是一个开关，如果有清除，则不打开道具列表
                    if (mMapDataDic.ContainsKey(i))
                    {
                        PanelShow2.gameObject.SetActive(false);
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive(false);
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(true);
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive(false);

                        mNowchooseMapData = -1;
                        mMapDataDic.Remove(i);
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Ap", i)).gameObject.SetActive(false);
                        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1", i)).gameObject.DestoryTargeAllChildren();
                        DoAporBoxSet();
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                    //参数0背包所有，1合成，2封号

                    Game.GetAudioManager().PlayUIAudio(1001);
                    mNowchooseMapData = i;
                    PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg2/Up/ChooseLabel").text = Game.GetLanguageByKey(ForgeDic()[data.Cost[i]].Explan);
                    if (ForgeDic()[data.Cost[i]].Forgetype == 2)
                    {
                        InitPropsList2(1, true, 0, ForgeDic()[data.Cost[i]].ForgetypePara);
                    }
                    else if (ForgeDic()[data.Cost[i]].Forgetype == 3)
                    {
                        List<int> tmU = new List<int>();
                        ForgeDic()[data.Cost[i]].Material1.ForEach(x =>
                        {
                            tmU.Add(x.id);
                        });
                        InitPropsList2(2, true, 0, 0, tmU);
                    }
                }
            }
        }
        // BtnGift slot clicks remove the item in slot i from both the list and the dictionary. The
        // loop bound is GetNowChooseSign(), so slots at or above the current limit do not react.
        // On tab 1, emptying the selection resets NowChooseColor to 0, so the next pick may choose
        // a new color.
        for (int i = 0; i < GetNowChooseSign(); i++)
        {
            if (clickBtn.name.Equals(string.Format("BtnGift{0}", i)))
            {
                if (NowChoosetype == 1)
                {
                    if (!ChooseArtifactDic.ContainsKey(i))
                    {
                        return;
                    }

                    Game.GetAudioManager().PlayUIAudio(1002);

                    ChooseArtifactList.Remove(ChooseArtifactDic[i]);
                    ChooseArtifactDic.Remove(i);

                    float firstRow = 0;
                    if (ChooseArtifactList.Count == 0)
                    {
                        firstRow = 0;
                        NowChooseColor = 0;
                    }
                    else
                    {
                        firstRow = wrap1.GetNowSize();//当前略额高度
                    }
                    InitPropsList1(false, firstRow);

                    InitShowList1();
                }
                else if (NowChoosetype == 5)
                {
                    if (!ChooseTreasureDic.ContainsKey(i))
                    {
                        return;
                    }

                    Game.GetAudioManager().PlayUIAudio(1002);

                    ChooseTreasureList.Remove(ChooseTreasureDic[i]);
                    ChooseTreasureDic.Remove(i);


                    float firstRow = wrap1.GetNowSize();//当前略额高度

                    InitPropsList5(false, firstRow);

                    InitShowList5();
                }
            }
        }
    }
    /// <summary>
    /// Collects the filled slots in index order 0..15, so the request lists materials in ring
    /// order, and sends them with the chosen drawing id.
    /// </summary>
    private void DoBtnDoMap()
    {
        List<cosumeforge> maps = new List<cosumeforge>();
        for (int nn = 0; nn < 16; nn++)
        {
            if (mMapDataDic.ContainsKey(nn))
            {
                maps.Add(mMapDataDic[nn]);
            }
        }
        PlayerBagProxy.SendReqForge((uint)NowChooseMap, maps);
    }

    /// <summary>
    /// Switches to a tab: caches the menu labels on first use, moves the highlight label onto the
    /// chosen button with that button's text, and calls InitDataByType. Types 1 and 5 also reset
    /// allnum and ask Update to lay out the ring again. Other types log a warning and change
    /// nothing.
    /// </summary>
    public void ChooseCase(int type)
    {
        if (BtnChoose1Lab == null)
        {
            BtnChoose1Lab = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/BtnChoose1/Label");
        }
        if (BtnChoose2Lab == null)
        {
            BtnChoose2Lab = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/BtnChoose2/Label");
        }
        if (BtnChoose3Lab == null)
        {
            BtnChoose3Lab = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/BtnChoose3/Label");
        }
        if (BtnChoose4Lab == null)
        {
            BtnChoose4Lab = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/BtnChoose4/Label");
        }
        if (BtnChoose5Lab == null)
        {
            BtnChoose5Lab = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/BtnChoose5/Label");
        }
        if (BtnChooseCaseLab == null)
        {
            BtnChooseCaseLab = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/BtnChooseCase/Label");
        }
        switch (type)
        {
            case 1:
                allnum = int.Parse(DBStore.instance.getRoleBase(226).Value);
                Dobol = true;

                BtnChooseCaseLab.text = Game.GetLanguageByKey(BtnChoose1Lab.GetComponent<UILocalize>().key);
                BtnChooseCaseLab.transform.parent.localPosition = BtnChoose1Lab.transform.parent.localPosition;
                InitDataByType(type);
                break;
            case 2:
                BtnChooseCaseLab.text = Game.GetLanguageByKey(BtnChoose2Lab.GetComponent<UILocalize>().key);
                BtnChooseCaseLab.transform.parent.localPosition = BtnChoose2Lab.transform.parent.localPosition;
                InitDataByType(type);
                break;
            case 3:
                BtnChooseCaseLab.text = Game.GetLanguageByKey(BtnChoose3Lab.GetComponent<UILocalize>().key);
                BtnChooseCaseLab.transform.parent.localPosition = BtnChoose3Lab.transform.parent.localPosition;
                InitDataByType(type);
                break;
            case 4:
                BtnChooseCaseLab.text = Game.GetLanguageByKey(BtnChoose4Lab.GetComponent<UILocalize>().key);
                BtnChooseCaseLab.transform.parent.localPosition = BtnChoose4Lab.transform.parent.localPosition;
                InitDataByType(type);
                break;
            case 5:
                allnum = 6;
                Dobol = true;
                BtnChooseCaseLab.text = Game.GetLanguageByKey(BtnChoose5Lab.GetComponent<UILocalize>().key);
                BtnChooseCaseLab.transform.parent.localPosition = BtnChoose5Lab.transform.parent.localPosition;
                InitDataByType(type);
                break;
            default:
                Debug.LogWarning("type Error = " + type);
                break;
        }
    }

    /// <summary>
    /// Drawing id, held material count and needed material count of the open tip popup. BtnFuseTips
    /// and OpenFindCkipe read these values after ShowmPlayerTipWnd sets them.
    /// </summary>
    private int ShowmPlayerTipid;
    private int ShowmPlayerTiphave;
    private int ShowmPlayerTipneed;
    /// <summary>
    /// Fills and opens the combine popup for drawing id. The id has to exist in both ItemDic and
    /// DrawingDic. The material count is green when enough is held and red otherwise, and a click
    /// on the material icon goes to OpenFindCkipe.
    /// </summary>
    private void ShowmPlayerTipWnd(int id)
    {
        ShowmPlayerTipid = id;

        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(mPlayerTipWnd.gameObject, "Icon");
        UISprite icons = PublicFunction.GetComponentByLocalPath<UISprite>(mPlayerTipWnd.gameObject, "Icons");
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(mPlayerTipWnd.gameObject, "Name");
        UILabel have = PublicFunction.GetComponentByLocalPath<UILabel>(mPlayerTipWnd.gameObject, "Have");
        UILabel text = PublicFunction.GetComponentByLocalPath<UILabel>(mPlayerTipWnd.gameObject, "Text");

        name.text = CommonDefine.NameColor(ItemDic()[id].ItemColor, Game.GetLanguageByKey(ItemDic()[id].ItemName));
        have.text = string.Format(Game.GetLanguageByKey("ShopUI00000009"), GetItemHaveNum(id));
        text.text = Game.GetLanguageByKey(ItemDic()[id].ItemDes);

        PublicFunction.SetPic(icon.gameObject, id).GetComponent<BoxCollider>().enabled = false;
        SanGuo.DB.Drawing data = DrawingDic()[id];
        GameObject icos = PublicFunction.SetPic(icons.gameObject, data.Forgetype[0].id);
        ShowmPlayerTiphave = GetItemHaveNum(data.Forgetype[0].id);
        ShowmPlayerTipneed = data.Forgetype[0].count;
        if (ShowmPlayerTiphave >= ShowmPlayerTipneed)
        {
            icos.GetComponent<UIIconManager>().SetIconCount(string.Format("[b][00ff00]{0}/{1}", ShowmPlayerTiphave, ShowmPlayerTipneed));
        }
        else
        {
            icos.GetComponent<UIIconManager>().SetIconCount(string.Format("[b][ff0000]{0}/{1}", ShowmPlayerTiphave, ShowmPlayerTipneed));
        }
        UIEventListener.Get(icos).onClick = OpenFindCkipe;

        mPlayerTipWnd.gameObject.SetActive(true);
    }
    /// <summary>
    /// Reacts only to an object named BtnIcon. It opens the source lookup for the tip's first
    /// Forgetype material together with the needed count.
    /// </summary>
    private void OpenFindCkipe(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnIcon"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            ErrorCodeWnd.ItemAndHeroFragGet(DrawingDic()[ShowmPlayerTipid].Forgetype[0].id, ShowmPlayerTipneed);
        }
    }

    //service区分
    private void InitDataByType(int type)
    {
        if (WindegetBg1 == null)
        {
            WindegetBg1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1");
        }
        if (WindegetBg2 == null)
        {
            WindegetBg2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg2");
        }
        if (WindegetBg3 == null)
        {
            WindegetBg3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg3");
        }
        if (mArtifactSwitchWndComp == null)
        {
            mArtifactSwitchWndComp = PublicFunction.GetComponentByLocalPath<ArtifactSwitchWndComponent>(this.gameObject, "ArtifactSwitchWnd");
        }
        if (PanelShow1 == null)
        {
            PanelShow1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow1");
        }
        if (PanelShow2 == null)
        {
            PanelShow2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow2");
        }
        if (PanelShow3 == null)
        {
            PanelShow3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow3");
        }

        WindegetBg1.gameObject.SetActive(false);
        WindegetBg2.gameObject.SetActive(false);
        WindegetBg3.gameObject.SetActive(false);
        mArtifactSwitchWndComp.gameObject.SetActive(false);
        PanelShow1.gameObject.SetActive(false);
        PanelShow2.gameObject.SetActive(false);
        PanelShow3.gameObject.SetActive(false);
        mArtifactSwitchWndComp.gameObject.SetActive(false);
        switch (type)
        {
            case 1:
                WindegetBg1.gameObject.SetActive(true);
                PanelShow1.gameObject.SetActive(true);
                InitPropsList1(true);
                InitShowList1();
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Background/Label").text = Game.GetLanguageByKey("Artifact00003");
                PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost/GoldSprite").spriteName = "Icon_2";
                ChooseTreasureDic.Clear();
                ChooseTreasureList.Clear();
                NowChooseMap = 0;
                mMapDataDic.Clear();
                break;
            // NowChooseColor is reset before GetNowChooseSign so that all ring locks are hidden
            // when leaving tab 1. NowChooseMap and mMapDataDic stay, so a drawing preselected in
            // Start is shown.
            case 2:
                WindegetBg2.gameObject.SetActive(true);
                NowChooseColor = 0;
                GetNowChooseSign();
                ChooseArtifactDic.Clear();
                ChooseArtifactList.Clear();
                ChooseTreasureDic.Clear();
                ChooseTreasureList.Clear();
                InitShowList2();
                break;
            case 3:
                NowChooseMap = 0;
                mMapDataDic.Clear();
                NowChooseColor = 0;
                GetNowChooseSign();
                ChooseArtifactDic.Clear();
                ChooseArtifactList.Clear();
                ChooseTreasureDic.Clear();
                ChooseTreasureList.Clear();
                WindegetBg3.gameObject.SetActive(true);
                PanelShow3.gameObject.SetActive(true);
                InitPropsList3(true);
                break;
            case 4:
                NowChooseMap = 0;
                mMapDataDic.Clear();
                NowChooseColor = 0;
                GetNowChooseSign();
                ChooseArtifactDic.Clear();
                ChooseArtifactList.Clear();
                ChooseTreasureDic.Clear();
                ChooseTreasureList.Clear();
                mArtifactSwitchWndComp.gameObject.SetActive(true);

                // Tab 4 works only when the PlayerFuseWnd mediator is registered. It initialises
                // the switch window, shows it empty and clears the mediator's fromEquip and
                // toEquip.
                PlayerFuseWnd mPlayerFuseWnd = CALNEREN.Patterns.Facade.Instance.RetrieveMediator(PlayerFuseWnd.NAME) as PlayerFuseWnd;
                if (mPlayerFuseWnd != null)
                {
                    mArtifactSwitchWndComp.Init(mPlayerFuseWnd);
                    mArtifactSwitchWndComp.ShowInfo(null, null);
                    mPlayerFuseWnd.fromEquip = null;
                    mPlayerFuseWnd.toEquip = null;
                }
                break;
            case 5:
                WindegetBg1.gameObject.SetActive(true);
                PanelShow1.gameObject.SetActive(true);
                InitPropsList5(true);
                InitShowList5();
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Background/Label").text = Game.GetLanguageByKey("Treasure0019");
                PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost/GoldSprite").spriteName = "TreasureCoins";
                ChooseArtifactDic.Clear();
                ChooseArtifactList.Clear();
                NowChooseMap = 0;
                mMapDataDic.Clear();
                break;
            default:
                Debug.LogWarning("type Error = " + type);
                break;
        }
    }

    //dic只读
    private Dictionary<int, SanGuo.DB.Item> ItemDic()
    {
        return DBStore.instance.ItemDic();
    }
    private Dictionary<int, SanGuo.DB.Forge> ForgeDic()
    {
        return DBStore.instance.ForgeDic();
    }
    private Dictionary<int, SanGuo.DB.Drawing> DrawingDic()
    {
        return DBStore.instance.DrawingDic();
    }

    //是否打开合成
    private bool CanShowFuse()
    {
        PlayerProxy mPlayerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int needLv = int.Parse(DBStore.instance.getRoleBase(242).Value);
        if (mPlayerProxy.playerBaseInfo.level < needLv)
        {
            CALNEREN.Patterns.Facade.Instance.SendNotification(GameCommand.EQUIP_NOTICE, string.Format(Game.GetLanguageByKey("EquipAdd141002"), needLv));
        }
        return mPlayerProxy.playerBaseInfo.level >= needLv;
    }


    /// <summary>
    /// Routes an icon's clicks to DealClickUIButton, but only when the icon has a BoxCollider.
    /// Callers often disable that collider afterwards so the click reaches the button underneath.
    /// </summary>
    private void SetBoxIcon(GameObject obj)
    {
        if (obj.GetComponent<BoxCollider>() != null)
        {
            UIEventListener eventL = UIEventListener.Get(obj.gameObject);
            eventL.onClick = this.DealClickUIButton;
        }
    }
}
