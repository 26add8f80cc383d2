/*
 * Drives the tower floor screen: it draws the current floor's up to three opponents as UI slots
 * plus scene models, lists the floor's rewards and the milestone gifts, and sends fight, sweep,
 * reset, gift, rank and log requests through GetStarProxy. Start wires every collider to one click
 * handler and one press handler that dispatch on the GameObject name, finds the child widgets,
 * requests the base info and loads the player's model. The parameterless InitGetStarData compares
 * the shown floor with the real floor, may open a reward tip, and then draws the floor through
 * InitGetStarData(bool). Floor changes play a move sequence (Callback or SendAckGetStarSweetBack)
 * whose end delegate reaches RefreshOverMove, which syncs the shown floor and redraws. Drawing
 * reads both the proxy's live base info and the static snapshot mGetStarBaseInfo, and the slot
 * objects named "1" to "3" double as 1-based indices into the monster list.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class HRSceneGetStarWndComponent : MonoBehaviour
{
    /// <summary>
    /// Source of all tower state (floors, monsters, gift list, sweep count); assigned first in
    /// Start and read by nearly every method.
    /// </summary>
    private GetStarProxy mGetStarProxy;
    private UILabel mTipsLabel;
    private PUIWrapContent giftwrap;
    private GameObject mGiftShow;
    private GameObject mPanelListShow;
    private GameObject mScene;
    private GameObject mModel1050;
    private GameObject mBattleCamera;
    private UISprite mBtnDown1;
    /// <summary>
    /// Remaining sweep count, refreshed on every InitGetStarData(bool); at zero or below it
    /// disables BtnDown1 and makes the BtnDown1 click show a message instead of asking to sweep.
    /// </summary>
    private int LessVIPTime;
    private UILabel TopLeftText;
    private UISprite BtnLeft4Spr;
    private PlayerProxy mPlayerProxy;
    /// <summary>
    /// Snapshot of the base info used to place and animate NPC models; it is recloned from the
    /// proxy only by InitGetStarData(false), so after a reward tip (call with true) it keeps the
    /// monster statuses this component forced to 2 while the proxy copy may differ.
    /// </summary>
    public static NGAckGetStarBaseInfo mGetStarBaseInfo;

    /// <summary>
    /// UI overlay slots under MainPanel named "1", "2" and "3"; the BtnNPC click parses the
    /// parent's name, so slot "2" fights vecMonster[1].
    /// </summary>
    private GameObject NPC1;
    private GameObject NPC2;
    private GameObject NPC3;
    /// <summary>
    /// Scene anchors named "1" to "3" that receive the loaded NPC models; SetHeroModel parses the
    /// anchor name the same 1-based way.
    /// </summary>
    private GameObject NPC11;
    private GameObject NPC22;
    private GameObject NPC33;

    /// <summary>
    /// Maps a monster ID to its UI slot; SetNPCData writes with the indexer, so a repeated ID
    /// replaces the earlier slot instead of throwing.
    /// </summary>
    private Dictionary<UInt32, GameObject> NPCobjdic = new Dictionary<uint, GameObject>();

    /// <summary>
    /// Field initializer, so the facade lookup runs when the component is constructed, before
    /// Start.
    /// </summary>
    private ChatProxy proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
    /// <summary>
    /// Win rewards of the snapshot's unCurLayer, indexed by InitItemData.
    /// </summary>
    private List<IDCount> WinAwardlist;

    public bool DebugSign = true;
    /// <summary>
    /// Holds Model1050 after SetHeroModelAdd, or the instantiated hero after CreateHeroModel1;
    /// CreateMountModel1 reparents whatever it holds.
    /// </summary>
    private GameObject heroModel1;
    private GameObject heroModel;

    private UnityEngine.Camera m_mainCamera;
    private GameObject modelPar1;
    private GameObject mountModel1;
    /// <summary>
    /// Animation on the player model's "Mesh" child, set only when the asynchronous model load
    /// completes; Callback and SendAckGetStarSweetBack call into it directly.
    /// </summary>
    private Animation ani1;
    /// <summary>
    /// The tip currently opened by pressing a BtnTip, so a new press or any release can hide it.
    /// </summary>
    private GameObject clickobj;
    /// <summary>
    /// One collect description reused for every gift claim; RecyclingListRef clears and refills it
    /// before it is passed to the proxy.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    /// <summary>
    /// Hidden in Start and shown by InitGetStarData(bool) once the floor is at or above the
    /// role-base 155 value with every monster defeated.
    /// </summary>
    private UILabel mTopLabel;
 

    void Start()
    {
        mGetStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        DebugSign = false;
        // The true argument includes inactive children, so buttons in the hidden GiftShow and
        // PanelListShow panels get handlers as well.
        BoxCollider[] allBox = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider box in allBox)
        {
            UIEventListener onClickEvent = UIEventListener.Get(box.gameObject);
            onClickEvent.onClick = DealClickUIButton;
            onClickEvent.onPress = DealPressUIButton;//按钮按下事件监听
        }

        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Must run before the lines below, which dereference the fields it fills.
        FindAllChild();
        mModel1050.SetActive(true);
        mBattleCamera.SetActive(true);
        mModel1050.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        // Only requests the data; the floor is drawn later through InitGetStarData, which Start
        // does not call.
        mGetStarProxy.SendAckGetStarBaseInfo();
        // Every "10" in the label's text is replaced with the role-base 154 value; if the text has
        // no "10" it stays unchanged.
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelListShow/SpriteBG/VIP").text = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelListShow/SpriteBG/VIP").text.Replace("10", DBStore.instance.getRoleBase(154).Value);
        mTopLabel.gameObject.SetActive(false);
        InitNPCState();

        // Starts the asynchronous player model load; ani1 stays null until SetHeroModelAdd runs.
        CloneModel1();
        //打开战报界面
        if (mGetStarProxy.mOpenGetStarFightLog==true)
        {
            // The flag is cleared first so the log window opens only once per request.
            mGetStarProxy.mOpenGetStarFightLog = false;
            Game.GetUIManager().OpenWnd(TopPVPRecordWnd.NAME,true,true,1);
            mGetStarProxy.SendAckGetStarFightLog((uint)mGetStarProxy.mGetStarNowFloor);
        }

        // Stays hidden until InitGetStarGift or InitGetStarData(bool) enables it from
        // CanGetGiftGetStar.
        BtnLeft4Spr.enabled = false ;
    }

    /// <summary>
    /// Hides all six slots; called before move sequences and resets so slots from the old floor do
    /// not show.
    /// </summary>
    private void InitNPCState()
    {
        NPC1.gameObject.SetActive(false);
        NPC2.gameObject.SetActive(false);
        NPC3.gameObject.SetActive(false);
        NPC11.gameObject.SetActive(false);
        NPC22.gameObject.SetActive(false);
        NPC33.gameObject.SetActive(false);
    }

    /**
     * 初始化所有组件
     * */
    private void FindAllChild()
    {
        // Passing null looks "Scene" up from the root rather than under this UI object, so the 3D
        // scene lives outside the window hierarchy.
        mScene = PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene").gameObject;
        mModel1050 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "Model1050").gameObject;
        mBattleCamera = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "BattleCamera").gameObject;
        TopLeftText = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/TopLeft/Text");
        BtnLeft4Spr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/TopLeft/BtnLeft4Spr");
        mGiftShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GiftShow").gameObject;
        mPanelListShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelListShow").gameObject;
        giftwrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mGiftShow.gameObject, "PanelShow/Items");
        mTipsLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Top/Label");
        mTopLabel=PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/TopLabel");

        mBtnDown1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Bottom/BtnDown1");

        NPC1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/1").gameObject;
        NPC2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/2").gameObject;
        NPC3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/3").gameObject;

        NPC11 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "1").gameObject;
        NPC22 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "2").gameObject;
        NPC33 = PublicFunction.GetComponentByLocalPath<Transform>(mScene, "3").gameObject;
    }

    /// <summary>
    /// Re-evaluates the gift badge and, only while the gift list is open, refreshes its rows so
    /// claimed states update in place.
    /// </summary>
    public void InitGetStarGift()
    {
        BtnLeft4Spr.enabled = mGetStarProxy.CanGetGiftGetStar();

        if (mGiftShow.gameObject.activeSelf == true)
        {
            giftwrap.RefreshList();
        }
    }

    

    /// <summary>
    /// Entry for drawing: when mGetStarNowFloorShow lags mGetStarNowFloor (for example shown 4,
    /// real 5 after a win), the rewards of floor 4 are listed before the redraw; otherwise rewards
    /// appear only after a fight that cleared a floor at or above the role-base 155 value.
    /// </summary>
    public void InitGetStarData()
    {
        if (mGetStarProxy.mGetStarNowFloorShow != mGetStarProxy.mGetStarNowFloor)
        {
            List<IDCount> WinAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).WinAward;
            List<IDCount> FirstWinAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).FirstWinAward;
            List<IDCount> VipAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).VipAward;
            RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

            //有战斗结算
            bool allDefeated=true;
            // allDefeated stays true only if every monster has status 2; an empty monster list also leaves
            // it true.
            for (int ii = 0; ii < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; ii++)
            {
                if (mGetStarProxy.mGetStarBaseInfo.vecMonster[ii].unMosterStatus != (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)
                {
                    allDefeated = false;
                }
            }

            if (mGetStarProxy.mGetStarNowFloorShow < int.Parse(DBStore.instance.getRoleBase(155).Value)&&allDefeated==false)
            {
                // Stores Callback in PlayerBagProxy.mCallback; Callback starts the floor-move
                // sequence.
                PlayerBagProxy.mCallback = Callback;
            }

            // Cleared first so items from an earlier tip do not pile up; the list becomes
            // WinAward, then FirstWinAward, then VipAward when vipLevel reaches the role-base 154
            // value.
            mRecyclingProxy.mRecyclingGoodsList.Clear();
            mRecyclingProxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey("TrialUI00000027"); ;

            for (int i = 0; i < WinAward.Count; i++)
            {
                HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                item.tid = WinAward[i].id;
                item.count = WinAward[i].count;
                mRecyclingProxy.mRecyclingGoodsList.Add(item);
            }
            for (int i = 0; i < FirstWinAward.Count; i++)
            {
                HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                item.tid = FirstWinAward[i].id;
                item.count = FirstWinAward[i].count;
                mRecyclingProxy.mRecyclingGoodsList.Add(item);
            }
            PlayerBaseInfo playerInfo = mPlayerProxy.playerBaseInfo;
            if (playerInfo.vipLevel >= int.Parse(DBStore.instance.getRoleBase(154).Value))//VIP等级
            {
                for (int i = 0; i < VipAward.Count; i++)
                {
                    HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                    item.tid = VipAward[i].id;
                    item.count = VipAward[i].count;
                    mRecyclingProxy.mRecyclingGoodsList.Add(item);
                }
            }

            PlayerBagProxy.CampResSign = false;
            Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME,true,false,null,EUILayer.MaxLayer);
            // Marks every snapshot monster as defeated, and the true argument below keeps this
            // snapshot, so the finished floor's NPCs are drawn in their dizzy pose under the tip.
            for(int i=0;i<mGetStarBaseInfo.vecMonster.Count;i++)
            {
                mGetStarBaseInfo.vecMonster[i].unMosterStatus = (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED;
            }
            InitGetStarData(true);
        }
        else
        {
            //战斗结算
            bool allDefeated = true;
            for (int ii = 0; ii < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; ii++)
            {
                if (mGetStarProxy.mGetStarBaseInfo.vecMonster[ii].unMosterStatus != (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)
                {
                    allDefeated = false;
                }
            }

            // Same-floor case: a tip appears only after a fight (inFight) that left every monster
            // defeated on a floor at or above the role-base 155 value, using a different title
            // key; otherwise the floor is just redrawn from a fresh clone.
            if (mGetStarProxy.mGetStarNowFloorShow >= int.Parse(DBStore.instance.getRoleBase(155).Value) && allDefeated == true && mGetStarProxy.inFight == true)
            {
                List<IDCount> WinAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).WinAward;
                List<IDCount> FirstWinAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).FirstWinAward;
                List<IDCount> VipAward = DBStore.instance.getTowerNormalAward(mGetStarProxy.mGetStarNowFloorShow).VipAward;
                RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

                if (mGetStarProxy.mGetStarNowFloorShow < int.Parse(DBStore.instance.getRoleBase(155).Value) && allDefeated == false)
                {
                    PlayerBagProxy.mCallback = Callback;
                }

                mRecyclingProxy.mRecyclingGoodsList.Clear();
                mRecyclingProxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey("TrialUI00000006"); ;

                for (int i = 0; i < WinAward.Count; i++)
                {
                    HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                    item.tid = WinAward[i].id;
                    item.count = WinAward[i].count;
                    mRecyclingProxy.mRecyclingGoodsList.Add(item);
                }
                for (int i = 0; i < FirstWinAward.Count; i++)
                {
                    HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                    item.tid = FirstWinAward[i].id;
                    item.count = FirstWinAward[i].count;
                    mRecyclingProxy.mRecyclingGoodsList.Add(item);
                }
                PlayerBaseInfo playerInfo = mPlayerProxy.playerBaseInfo;
                if (playerInfo.vipLevel >= int.Parse(DBStore.instance.getRoleBase(154).Value))//VIP等级
                {
                    for (int i = 0; i < VipAward.Count; i++)
                    {
                        HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                        item.tid = VipAward[i].id;
                        item.count = VipAward[i].count;
                        mRecyclingProxy.mRecyclingGoodsList.Add(item);
                    }
                }

                PlayerBagProxy.CampResSign = false;
                Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME,true,false,null,EUILayer.MaxLayer);
                for(int i=0;i<mGetStarBaseInfo.vecMonster.Count;i++)
                {
                    mGetStarBaseInfo.vecMonster[i].unMosterStatus = (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED;
                }
                InitGetStarData(true);
            }
            else
            {
                InitGetStarData(false);
            }
        }
        // Cleared on every path so a later redraw without a fight shows no reward tip.
        mGetStarProxy.inFight = false;
    }

    /// <summary>
    /// EventDelegate resolves OverMove by its name string, so renaming OverMove breaks the end of
    /// the move sequence without a compile error.
    /// </summary>
    private void Callback()
    {
        EventDelegate OverMovedelegate = new EventDelegate();
        OverMovedelegate.target = this;
        OverMovedelegate.methodName = "OverMove";

        // Order matters: the old NPC models and slots are removed and the bottom bar hidden before
        // chilun runs for 3 seconds and then calls OverMove.
        DestroyHero();
        ani1.CrossFade("SpeIdle");
        ani1.PlayQueued("Idle");
        Game.GetAudioManager().PlayUIAudio(700037);
        SetBattleCameraTweenPos(true);
        InitNPCState();
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UICHILUN>(null, "Scene/chilun").InitData(1, 3f, OverMovedelegate);

        // Still shows mGetStarNowFloorShow, the old floor; RefreshOverMove updates it only after
        // the move finishes.
        mTipsLabel.text = string.Format(Game.GetLanguageByKey("TowerTitle00001"), mGetStarProxy.mGetStarNowFloorShow);  //"爬塔:第 {0} 层";
    }

    private void SetBattleCameraTweenPos(bool show)
    {
        // The tween is optional on the camera; without one this does nothing.
        if (PublicFunction.GetComponentByLocalPath<TweenPosition>(null, "Scene/BattleCamera") != null)
        {
            PublicFunction.GetComponentByLocalPath<TweenPosition>(null, "Scene/BattleCamera").enabled = show;
        }
    }



    /// <summary>
    /// With false, the snapshot is recloned from the proxy and NPCs use SetHeroModel (per-status
    /// poses); with true the existing snapshot is kept and every NPC uses SetHeroModel1, which
    /// always plays Dizzy.
    /// </summary>
    public void InitGetStarData(bool bol)
    {
        LessVIPTime = mGetStarProxy.GetSweepGetStarLessTime();
        if (bol == false)
        {
            mGetStarBaseInfo = PublicFunction.Clone<NGAckGetStarBaseInfo>(mGetStarProxy.mGetStarBaseInfo);
        }
        mTipsLabel.text = string.Format(Game.GetLanguageByKey("TowerTitle00001"), mGetStarProxy.mGetStarNowFloorShow);  //"爬塔:第 {0} 层";
        // Uses the proxy's live statuses, not the snapshot, to decide whether the floor is
        // finished.
        bool allDefeated = true;
        for (int i = 0; i < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; i++)
        {
            if (mGetStarProxy.mGetStarBaseInfo.vecMonster[i].unMosterStatus != (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)
            {
                allDefeated = false;
            }
        }
        if (mGetStarProxy.mGetStarNowFloorShow >= int.Parse(DBStore.instance.getRoleBase(155).Value) && allDefeated == true)
        {
            // Hides the reset button and shows the top label; this method never shows them again.
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom/BtnDown2").gameObject.SetActive(false);
            mTopLabel.gameObject.SetActive(true);
        }
        BtnLeft4Spr.enabled = mGetStarProxy.CanGetGiftGetStar();

        // Rebuilt from empty, appending "name: tip" lines for slots 3, 2, then 1, so with two
        // monsters the text holds monster 2's line above monster 1's and slot 3 is hidden.
        TopLeftText.text = null;
        
		if(mGetStarBaseInfo.vecMonster.Count>2)
		{
        	Tower NPC3Tower = DBStore.instance.getTower((int)mGetStarBaseInfo.vecMonster[2].unMosterID);
        	if (NPC3Tower.TipsLanguage != null && NPC3Tower.TipsLanguage != string.Empty)
        	{
				TopLeftText.text = string.Format("{0}{1}: {2}\n", TopLeftText.text, Game.GetLanguageByKey(NPC3Tower.NameLanguageId), Game.GetLanguageByKey(NPC3Tower.TipsLanguage));
        	}

            NPC3.SetActive(true);
            NPC33.SetActive(true);
            if (NPC33 != null)
            {
                if (bol == true)
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[2], NPC3, NPC33, false);
                }
                else
                {
                    SetNPCData(mGetStarBaseInfo.vecMonster[2], NPC3, NPC33);
                }
            }
            else
            {
                Debug.LogWarning("未找到场景");
            }
        }
        else
        {
            NPC3.SetActive(false);
            NPC33.SetActive(false);
        }
        if(mGetStarBaseInfo.vecMonster.Count>1)
		{
   			Tower NPC2Tower = DBStore.instance.getTower((int)mGetStarBaseInfo.vecMonster[1].unMosterID);
			if (NPC2Tower.TipsLanguage != null && NPC2Tower.TipsLanguage != string.Empty)
			{
				TopLeftText.text = string.Format("{0}{1}: {2}\n", TopLeftText.text, Game.GetLanguageByKey(NPC2Tower.NameLanguageId), Game.GetLanguageByKey(NPC2Tower.TipsLanguage));
			}

			NPC2.SetActive(true);
			NPC22.SetActive(true);
			if(NPC22!=null)
			{
                if (bol == true)
				{
                    SetNPCData(mGetStarBaseInfo.vecMonster[1],NPC2,NPC22,false);
				}
				else
				{
					SetNPCData(mGetStarBaseInfo.vecMonster[1],NPC2,NPC22);
				}
			}
			else
			{
				Debug.LogWarning("未找到场景");
			}
        }
        else
        {
            NPC2.SetActive(false);
            NPC22.SetActive(false);
        }

        if(mGetStarBaseInfo.vecMonster.Count>0)
		{
	        
			Tower NPC1Tower = DBStore.instance.getTower((int)mGetStarBaseInfo.vecMonster[0].unMosterID);
			if (NPC1Tower.TipsLanguage != null && NPC1Tower.TipsLanguage != string.Empty)
			{
				TopLeftText.text = string.Format("{0}{1}: {2}\n", TopLeftText.text, Game.GetLanguageByKey(NPC1Tower.NameLanguageId), Game.GetLanguageByKey(NPC1Tower.TipsLanguage));
			}
			NPC1.SetActive(true);
			NPC11.SetActive(true);
			if(NPC11!=null)
			{
                if (bol == true)
				{
                    SetNPCData(mGetStarBaseInfo.vecMonster[0],NPC1,NPC11,false);
				}
				else
				{
					SetNPCData(mGetStarBaseInfo.vecMonster[0],NPC1,NPC11);
				}
			}
			else
			{
				Debug.LogWarning("未找到场景");
			}
		}
		else
		{
			NPC1.SetActive(false);
			NPC11.SetActive(false);
		}

        // Reads the snapshot's layer, which can differ from the proxy's after a call with true.
        WinAwardlist = DBStore.instance.getTowerNormalAward((int)mGetStarBaseInfo.unCurLayer).WinAward;

        // Greys out the sweep button by disabling its collider, blacking the sprite and dimming
        // the label outline; nothing here turns them back on when sweeps return.
        if(LessVIPTime <= 0)
        {
            mBtnDown1.GetComponent<BoxCollider>().enabled = false;
            mBtnDown1.color = new Color(0f, 0f, 0f);
            PublicFunction.GetComponentByLocalPath<UILabel>(mBtnDown1.gameObject, "Label").effectColor = new Color(71f/255f, 71f/255f, 71f/255f);//描边
        }
        Game.GetAudioManager().PlayUIAudio(700036);
    }

    private void SetHeroModelAdd(string id, UnityEngine.Object prefab, object userData = null)
    {

        // Model1050 is used as the container, so the loaded model replaces nothing and is parented
        // under it with an identity pose.
        heroModel1 = mModel1050;
        if (prefab != null)
        {
            GameObject tempModel = UnityEngine.Object.Instantiate(prefab) as GameObject;
            float size = tempModel.transform.localScale.x;
            tempModel.transform.parent = heroModel1.transform;
            tempModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            tempModel.transform.localScale = new Vector3(1f, 1f, 1f);
            tempModel.transform.localPosition = new Vector3(0, 0, 0);

            heroModel = tempModel;

            if (heroModel.GetComponent<CapsuleCollider>() != null)
            {
                // DestroyImmediate removes the collider in the same frame, before anything can hit
                // it.
                UnityEngine.Object.DestroyImmediate(heroModel.GetComponent<CapsuleCollider>());
            }

            SkinnedMeshRenderer[] renders = heroModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            // 直接把模型的包围盒变成+-0.5大小，从引擎角度来说是完全错误的做法，需要改变的话还是走优化艺术资源的方式
            foreach (SkinnedMeshRenderer ren in renders)
            {
                Bounds newBound = ren.localBounds;
				newBound.extents = new UnityEngine.Vector3(0.5f, 0.5f, 0.5f);
                ren.localBounds = newBound;
            }
            // Searches by name for the "Mesh" transform anywhere under the model; the Callback and
            // sweep sequences animate this component.
            ani1 = Util.FindTransformByName(heroModel.gameObject.transform, "Mesh").GetComponent<Animation>();
        }
    }

    private void CloneModel1()
    {
        // playerPicID is tried as a hero first and then as a role avatar; if neither table has it,
        // no model loads and ani1 stays null.
        Hero h = DBStore.instance.getHero((int)mPlayerProxy.playerBaseInfo.playerPicID);
        if (h != null)
        {
            Game.GetResourceManager().LoadResByKey(h.Model, SetHeroModelAdd);

        }
        else
        {
            RoleAvatar ra = DBStore.instance.getRoleAvatar((int)mPlayerProxy.playerBaseInfo.playerPicID);
            if(ra != null)
            {
                Game.GetResourceManager().LoadResByKey(ra.Model, SetHeroModelAdd);

            }
        }
    }

    /// <summary>
    /// Sorts loaded assets into slot 0 when the key contains userData's text (the hero) and slot 1
    /// otherwise (the mount); Dictionary.Add throws if two assets fall into one slot, and objBox[0]
    /// throws if none matched.
    /// </summary>
    void OnAssetListLoadFinish1(Dictionary<string, UnityEngine.Object> objDic, object userData)
    {
        Dictionary<int, UnityEngine.Object> objBox = new Dictionary<int, UnityEngine.Object>();

        foreach (var item in objDic)
        {
            if (item.Key.Contains(userData.ToString()))
            {
                objBox.Add(0, item.Value);
            }
            else
            {
                objBox.Add(1, item.Value);
            }
        }
        CreateHeroModel1(userData.ToString(), objBox[0]);

        if (objBox.Count > 1)
        {
            CreateMountModel1(userData.ToString(), objBox[1]);
        }
    }

    void CreateHeroModel1(string key, UnityEngine.Object prefab, object userData = null)
    {

        List<GameObject> childRenList1 = new List<GameObject>();
        // The array includes modelPar1 itself at index 0, so the loop starting at 1 deletes only
        // its active descendants.
        Transform[] childs1 = modelPar1.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in childs1)
        {
            childRenList1.Add(child.gameObject);
        }
        for (int i = 1; i < childRenList1.Count; i++)
        {
            if (childRenList1.Count > 1)
            {
                UnityEngine.Object.DestroyImmediate(childRenList1[i]);
            }
        }

        GameObject tempModel = UnityEngine.Object.Instantiate(prefab) as GameObject;
        // The prefab's world scale is kept as the local scale under modelPar1.
        float size = tempModel.transform.lossyScale.x;
        float scale = size;
        tempModel.transform.parent = modelPar1.transform;
        tempModel.transform.localRotation = Quaternion.identity;
        tempModel.transform.localPosition = Vector3.zero;
        tempModel.transform.localScale = new Vector3(scale, scale, scale);

        heroModel1 = tempModel;

        //加载阴影
        Game.GetResourceManager().LoadResByKey("ActorShadow", CreateHeroShadow1);


    }
    void CreateMountModel1(string key, UnityEngine.Object prefab, object userData = null)
    {

        GameObject tempModel = UnityEngine.Object.Instantiate(prefab) as GameObject;
        float size = tempModel.transform.localScale.x;
        float scale = 1;
        tempModel.transform.parent = modelPar1.transform;
        tempModel.transform.localRotation = Quaternion.identity;
        tempModel.transform.localPosition = Vector3.zero;
        mountModel1 = tempModel;
        // The hero is moved onto the mount's actorMeshPosPoint and zeroed there, so it rides the
        // mount instead of standing beside it.
        heroModel1.transform.parent = mountModel1.GetComponent<Battle.MountCfg>().actorMeshPosPoint;
        heroModel1.transform.localPosition = Util.zeroVec3;
        heroModel1.transform.localRotation = Util.indentityQuaternion;
        tempModel.transform.localScale = new Vector3(scale, scale, scale);

        // Transform.Find looks only at direct children, unlike the recursive search in
        // SetHeroModelAdd.
        ani1 = heroModel1.transform.Find("Mesh").GetComponent<Animation>(); ;
    }

    private void CreateHeroShadow1(string key, UnityEngine.Object prefab, object userData)
    {
        GameObject tempModel = UnityEngine.Object.Instantiate(prefab) as GameObject;
        tempModel.transform.parent = modelPar1.transform;
        tempModel.transform.localPosition = Vector3.zero;
        // Non-uniform scale stretches the shadow into an ellipse under the model.
        tempModel.transform.localScale = new Vector3(1.8f, 1.2f, 3f);
    }

    /// <summary>
    /// Row callback for the wrap list; the index is written into the row's label so it can be read
    /// back later.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = (index).ToString();
        IDCount mIDCount = WinAwardlist[index];
        GameObject Background = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon/Background").gameObject;
        SetPic(Background, mIDCount.id, 25, mIDCount.count);
    }

    /// <summary>
    /// Gift row callback: the row index is kept in the root label, which the BtnGetGift click
    /// parses back to find the entry.
    /// </summary>
    private void InitItemData1(GameObject item, int index)
    {

        item.GetComponent<UILabel>().text = (index).ToString();

        TGiftList mTGiftList = mGetStarProxy.mTowerAwardList[index];
        UISprite BtnGetGift = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BtnGetGift");
        UISprite HasGift = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "HasGift");
        UILabel GiftLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "GiftLabel");
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);

        // The award table is 1-based while the gift list is 0-based, so row 0 shows award 1.
        TowerAward mTowerAward = DBStore.instance.getTowerAward(index + 1);
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text").text = String.Format(Game.GetLanguageByKey("TowerTitle00029"), mTowerAward.TowerId);//"爬{0}层通关奖励";
        for (int i = 0; i < mTowerAward.WinAward.Count; i++)
        {
            UISprite tempBtnIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            tempBtnIcon.gameObject.SetActive(true);
            // UIDragScrollView lets a drag that starts on an icon scroll the list instead of being
            // swallowed by the icon's collider.
            SetPic(tempBtnIcon.gameObject, mTowerAward.WinAward[i].id, 20, mTowerAward.WinAward[i].count).AddComponent<UIDragScrollView>();
        }

        //未开启
        if (mTGiftList.unStatus == 0)
        {
            HasGift.gameObject.SetActive(false);
            BtnGetGift.gameObject.SetActive(false);
            GiftLabel.gameObject.SetActive(true);
        }
        else if (mTGiftList.unStatus == 1)//开启
        {
            HasGift.gameObject.SetActive(false);
            BtnGetGift.gameObject.SetActive(true);
            GiftLabel.gameObject.SetActive(false);
        }
        else if (mTGiftList.unStatus == 2)//领取
        {
            HasGift.gameObject.SetActive(true);
            BtnGetGift.gameObject.SetActive(false);
            GiftLabel.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Variant for a live floor: loads the model through SetHeroModel into the scene anchor
    /// objwait; status 1 shows name, type, power and an active fight button, status 2 hides them
    /// and disables the button.
    /// </summary>
    private void SetNPCData(TCurMonsterList mTCurMonsterList ,GameObject obj ,GameObject objwait)
    {
        Tower NPCTower = DBStore.instance.getTower((int)mTCurMonsterList.unMosterID);

        NPCobjdic[mTCurMonsterList.unMosterID] = obj;

        Game.GetResourceManager().LoadResByKey(NPCTower.Model, SetHeroModel, objwait);

        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name");
        UILabel Name1 = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name1");
        UILabel Power = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Power");
        UISprite Sprite = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Sprite");

        BoxCollider BtnNPC = PublicFunction.GetComponentByLocalPath<BoxCollider>(obj.gameObject, "BtnNPC");

        //挑战中
        if (mTCurMonsterList.unMosterStatus ==1)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);

            Name.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPCTower.NameLanguageId));
            Name1.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPCTower.TypeName));
            Power.gameObject.SetActive(true);
            Power.text = string.Format("[b]{0}", NPCTower.Power);
            Sprite.enabled = true;
            BtnNPC.enabled = true;
        }
        else if (mTCurMonsterList.unMosterStatus == (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)//已挑战
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);

            BtnNPC.enabled = false;
            // Only Name is cleared here; Name1 keeps its text, unlike the four-argument overload.
            Name.text = null;
            Power.gameObject.SetActive(false);
            Sprite.enabled = false;
        }
        else
        {
            Debug.LogWarning("状态异常 mTCurMonsterList.unMosterStatus = " + mTCurMonsterList.unMosterStatus);
        }

    }

    /// <summary>
    /// Variant used after a reward tip: loads through SetHeroModel1 so every model plays Dizzy, and
    /// status 2 also clears Name1. The bool argument only selects this overload.
    /// </summary>
    private void SetNPCData(TCurMonsterList mTCurMonsterList, GameObject obj, GameObject objwait,bool bol)
    {
        Tower NPCTower = DBStore.instance.getTower((int)mTCurMonsterList.unMosterID);

        NPCobjdic[mTCurMonsterList.unMosterID] = obj;

        Game.GetResourceManager().LoadResByKey(NPCTower.Model, SetHeroModel1, objwait);

        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name");
        UILabel Name1 = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name1");
        UILabel Power = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Power");
        UISprite Sprite = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Sprite");

        BoxCollider BtnNPC = PublicFunction.GetComponentByLocalPath<BoxCollider>(obj.gameObject, "BtnNPC");

        //挑战中
        if (mTCurMonsterList.unMosterStatus == 1)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);
            
            Name.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPCTower.NameLanguageId));
            Name1.text = string.Format("[b]{0}", Game.GetLanguageByKey(NPCTower.TypeName));
            Power.gameObject.SetActive(true);
            Power.text = string.Format("[b]{0}", NPCTower.Power);
            Sprite.enabled = true;
            BtnNPC.enabled = true;
        }
        else if (mTCurMonsterList.unMosterStatus == (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)//已挑战
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Die").gameObject.SetActive(false);

            BtnNPC.enabled = false;
            Name.text = null;
            Name1.text = null;
            Power.gameObject.SetActive(false);
            Sprite.enabled = false;
        }
        else
        {
            Debug.LogWarning("状态异常 mTCurMonsterList.unMosterStatus = " + mTCurMonsterList.unMosterStatus);
        }

    }

    /// <summary>
    /// Load callback for NPCs; userData is the scene anchor, whose name is parsed as a 1-based
    /// index, so anchor "3" reads vecMonster[2] of the snapshot.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object prefab, object userData = null)
    {

        if (prefab != null)
        {
            GameObject tempModel = UnityEngine.Object.Instantiate(prefab) as GameObject;
            tempModel.transform.parent = (userData as GameObject).transform;
            tempModel.transform.localEulerAngles = new Vector3(0, 180f, 0);
            tempModel.transform.localScale = new Vector3(1f, 1f, 1f);
            tempModel.transform.localPosition = new Vector3(0, 0, 0);
            tempModel.name = "Hero";
            TCurMonsterList mTCurMonsterList = mGetStarBaseInfo.vecMonster[int.Parse((userData as GameObject).transform.name) - 1];

            //死亡
            if (mTCurMonsterList.unMosterStatus == (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)
            {
                Animation tempAni = PublicFunction.GetComponentByLocalPath<Animation>(tempModel.gameObject, "Mesh");
                if (tempAni != null)
                {
                    // mNPCDieList remembers monsters whose fall has already been shown: the first
                    // time it cross-fades into Dizzy, later redraws snap straight to it.
                    if (mGetStarProxy.mNPCDieList.ContainsKey(mTCurMonsterList.unMosterID))
                    {
                        tempAni.Play("Dizzy");
                        tempAni.clip = tempAni.GetClip("Dizzy");
                    }
                    else
                    {
                        mGetStarProxy.mNPCDieList.Add(mTCurMonsterList.unMosterID,mTCurMonsterList.unMosterID);
                        tempAni.CrossFade("Dizzy");
                        tempAni.clip = tempAni.GetClip("Dizzy");
                    }
                }
            }
            else//未死亡
            {
                Animation tempAni = PublicFunction.GetComponentByLocalPath<Animation>(tempModel.gameObject, "Mesh");
                bool hasFallDown = false;
                // Plays FallDown only if the model has that clip, then queues Idle and makes Idle
                // the default clip.
                foreach (AnimationState state in tempAni)
                {
                    if (state.name == "FallDown")
                    {
                        hasFallDown = true;
                        break;
                    }
                }
                if (hasFallDown == true)
                {
                    tempAni.Play("FallDown");
                }
                else
                {
                    tempAni.Play("Idle");
                }
                tempAni.PlayQueued("Idle");
                tempAni.clip = tempAni.GetClip("Idle");
            }
        }

    }

    /// <summary>
    /// Every model here ends in Dizzy; only the anchor matching mNowWartoNPC, the slot last chosen
    /// to fight, cross-fades into it, the rest snap.
    /// </summary>
    private void SetHeroModel1(string id, UnityEngine.Object prefab, object userData = null)
    {
        if (prefab != null)
        {
            GameObject tempModel = UnityEngine.Object.Instantiate(prefab) as GameObject;
            tempModel.transform.parent = (userData as GameObject).transform;
            tempModel.transform.localEulerAngles = new Vector3(0, 180f, 0);
            tempModel.transform.localScale = new Vector3(1f, 1f, 1f);
            tempModel.transform.localPosition = new Vector3(0, 0, 0);
            tempModel.name = "Hero";

            Animation tempAni = PublicFunction.GetComponentByLocalPath<Animation>(tempModel.gameObject, "Mesh");
            if (tempAni != null)
            {
                if ((userData as GameObject).transform.name == mGetStarProxy.mNowWartoNPC.ToString())
                {
                    tempAni.CrossFade("Dizzy");
                    tempAni.clip = tempAni.GetClip("Dizzy");
                }
                else
                {
					tempAni.Play("Dizzy");
					tempAni.clip = tempAni.GetClip("Dizzy");
                }
            }
        }
    }

    void OpenGiftPanel()
    {
        mPanelListShow.gameObject.SetActive(true);
        GameObject listPanel = PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG").gameObject;

        // Curve from 0 to 1 with a steep start tangent of 2 and a flat end, so the panel grows
        // fast and eases into full size.
        Keyframe[] StartkeyframeList = new Keyframe[2];
        StartkeyframeList[0] = new Keyframe(0, 0);
        StartkeyframeList[0].inTangent = 2f;
        StartkeyframeList[0].outTangent = 2f;
        StartkeyframeList[1] = new Keyframe(1, 1);
        StartkeyframeList[1].inTangent = 0;
        StartkeyframeList[1].outTangent = 0f;

        listPanel.transform.localScale = Vector3.zero;
        TweenScale scalecom = listPanel.AddComponent<TweenScale>();
        scalecom.animationCurve = new UnityEngine.AnimationCurve(StartkeyframeList);
        scalecom.from = new Vector3(0, 0, 0);
        scalecom.to = new Vector3(1f, 1f, 1f);
        scalecom.duration = 0.2f;
        scalecom.delay = 0f;
        scalecom.ignoreTimeScale = false;

        // A new TweenScale is added on each open and removed after its 0.2 second run so they do
        // not accumulate.
        UnityEngine.Object.Destroy(scalecom, 0.2f);

    }

    private void SetDayGift()
    {
        OpenGiftPanel();
        // Uses the proxy's live layer, while WinAwardlist uses the snapshot's layer.
        TowerNormalAward mTowerNormalAward = DBStore.instance.getTowerNormalAward((int)mGetStarProxy.mGetStarBaseInfo.unCurLayer);
        SetDayGiftLess(mTowerNormalAward.FirstWinAward, PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG/First").gameObject);
        SetDayGiftLess(mTowerNormalAward.WinAward, mTowerNormalAward.VipAward, PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG/Day").gameObject);
    
    }

    /// <summary>
    /// A row has six icon slots; all are hidden before the used ones are switched back on.
    /// </summary>
    private void InitIconState(GameObject giftItem)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(giftItem.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(giftItem.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(giftItem.gameObject, "Icon3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(giftItem.gameObject, "Icon4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(giftItem.gameObject, "Icon5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(giftItem.gameObject, "Icon6").gameObject.SetActive(false);
    
    }


    private void SetDayGiftLess(List<IDCount> list , GameObject giftItem)
    {
        InitIconState(giftItem);

        for (int i = 0; i < list.Count; i++)
        {
            UISprite tempIcon = PublicFunction.GetComponentByLocalPath<UISprite>(giftItem.gameObject, string.Format("Icon{0}",i+1));
            tempIcon.gameObject.SetActive(true);
            SetPic(tempIcon.gameObject , list[i].id ,20 ,list[i].count);
        }
    }

    /// <summary>
    /// VIP icons follow the regular ones: with 2 regular and 3 VIP items, Icon1 and Icon2 are
    /// regular and Icon3 to Icon5 carry the VIP badge.
    /// </summary>
    private void SetDayGiftLess(List<IDCount> list, List<IDCount> VIPlist, GameObject giftItem)
    {
        InitIconState(giftItem);

        for (int i = 0; i < list.Count; i++)
        {
            UISprite tempIcon = PublicFunction.GetComponentByLocalPath<UISprite>(giftItem.gameObject, string.Format("Icon{0}", i + 1));
            tempIcon.gameObject.SetActive(true);
            SetPic(tempIcon.gameObject, list[i].id ,20 ,list[i].count);
            SetPic(tempIcon, false);
        }
        for (int i = 0; i < VIPlist.Count; i++)
        {
            UISprite tempIcon = PublicFunction.GetComponentByLocalPath<UISprite>(giftItem.gameObject, string.Format("Icon{0}", i + 1 + list.Count));
            tempIcon.gameObject.SetActive(true);
            SetPic(tempIcon.gameObject, VIPlist[i].id ,20 ,VIPlist[i].count);
            SetPic(tempIcon, true);
        }
    }

    /// <summary>
    /// 设置图片颜色
    /// </summary>
    /// <param name="Icon">图片对象</param>
    /// <param name="bol">是否显示灰色</param>
    private void SetPic(UISprite Icon,bool bol)
    {
        UILabel LabelVIP = PublicFunction.GetComponentByLocalPath<UILabel>(Icon.gameObject, "VIP");
        PlayerBaseInfo playerInfo = mPlayerProxy.playerBaseInfo;
        // A VIP icon is drawn at half alpha while the player's vipLevel is below the role-base 154
        // value; regular icons are always opaque.
        if (playerInfo.vipLevel < int.Parse(DBStore.instance.getRoleBase(154).Value) && bol == true)
        {
            Icon.color = new Color(Icon.color.r, Icon.color.g, Icon.color.b ,0.5f);
        }
        else
        {
            Icon.color = new Color(Icon.color.r, Icon.color.g, Icon.color.b, 1f);
        }
        LabelVIP.gameObject.SetActive(bol);
        LabelVIP.text="[b]VIP " + DBStore.instance.getRoleBase(154).Value;
    }

    /// <summary>
    /// Reuses an existing child named "BtnIcon" as the target for GetIconByKey, otherwise passes
    /// null; the result is renamed "BtnIcon" so the next call finds it, and its click reaches the
    /// BtnIcon branch that reads UIIconManager.tid.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id,int ph, int count)
    {
        bool hasBtnIcon = false;

        GameObject itemIcon = null;
        Transform ObjTransform = objs.transform;
        for (int j = 0; j < ObjTransform.childCount; j++)
        {
            GameObject child = ObjTransform.GetChild(j).gameObject;
            if (child.name == "BtnIcon")
            {
                itemIcon = Game.GetResourceManager().GetIconByKey(child, id, IconType.ItemIcon, ph, IconSize.Fine);
                hasBtnIcon = true;
            }
        }
        if (!hasBtnIcon)
        {
            itemIcon = Game.GetResourceManager().GetIconByKey(itemIcon, id, IconType.ItemIcon, ph, IconSize.Fine);
        }
        itemIcon.transform.parent = objs.transform;
        itemIcon.transform.localPosition = new Vector3(0, 0, 0);
        itemIcon.transform.localScale = Vector3.one;
        itemIcon.name = "BtnIcon";
        itemIcon.GetComponent<BoxCollider>().enabled = true;
        itemIcon.GetComponent<UIIconManager>().SetIconCount(count);
        UIEventListener onClickEvent = UIEventListener.Get(itemIcon.gameObject);
        onClickEvent.onClick = DealClickUIButton;
        return itemIcon;
    }
    /// <summary>
    /// 处理点击状态
    /// </summary>
    private void DealPressUIButton(GameObject clickBtn, bool state)
    {
        // Pressing a BtnTip shows its "Tip" child and hides any tip shown before; releasing any
        // button hides the current one.
        if (state == true)
        {
            if (clickBtn.name.Equals("BtnTip"))
            {
                if (clickobj != null)
                {
                    clickobj.gameObject.SetActive(false);
                }

                clickobj = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "Tip").gameObject;
                clickobj.gameObject.SetActive(true);
            }


        }
        else
        {
            if (clickobj != null)
            {
                clickobj.gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Fills the fly-to-bag description from the award's WinAward, starting each item at the
    /// matching icon's world position; icons needs an entry for every award item.
    /// </summary>
    private void RecyclingListRef(TowerAward recycleSoulList, List<GameObject> icons)
    {
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.WinAward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo temp_collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            temp_collect.tid = (UInt32)recycleSoulList.WinAward[i].id;
            temp_collect.pos = icons[i].transform.position;
            temp_collect.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            temp_collect.type = 0;
            temp_collect.count = recycleSoulList.WinAward[i].count;
            itemCoinCollect.collects.Add(temp_collect);
        }

        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// 处理点击响应
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        // Every button goes through this method and is told apart only by its GameObject name, so
        // renaming a button in the prefab silently disconnects it.
        if (clickBtn.name.Equals("BtnBack"))
        {//返回按钮
            Game.GetAudioManager().PlayUIAudio(700007);
            // Passes FadeInSceneLoadingEnd as the callback that runs when the fade-in ends.
            Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            int itemId=clickBtn.GetComponent<UIIconManager>().tid;           					// 点击的物品Id
            Game.GetAudioManager().PlayUIAudio(1001);
            mVIPProxy.OpenTipById(itemId);
        }
        else if (clickBtn.name.Equals("BtnNPC"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The slot's name "1" to "3" is stored in mNowWartoNPC for SetHeroModel1 and indexes
            // the snapshot as who - 1.
            int who = int.Parse(clickBtn.transform.parent.name);
            mGetStarProxy.mNowWartoNPC = who;
			EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
			data.embattleType = EmbattleProxy.EmbattleType.TowerFormId;
			data.value1 = who;
			data.value2 = (int) mGetStarBaseInfo.vecMonster[who - 1].unMosterID;
			Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true,data);
        }
        else if (clickBtn.name.Equals("BtnLeft1"))
        {
            CampProxy mCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Tower);

        }
        else if (clickBtn.name.Equals("BtnLeft2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME,true,true,null);
            mGetStarProxy.SendAckGetStarRank(0);
            

        }
        else if (clickBtn.name.Equals("BtnLeft3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(TopPVPRecordWnd.NAME, true, true,1);
            mGetStarProxy.SendAckGetStarFightLog((uint)mGetStarProxy.mGetStarNowFloor);
        }
        else if (clickBtn.name.Equals("BtnLeft4"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            mGiftShow.SetActive(true);

            // Scrolls to the first claimable gift (status 1); without one, to the row before the
            // first locked gift, clamped at 0, so a first locked gift at 3 starts the list at 2;
            // if everything is claimed the list opens at 0 with false.
            for (int i = 0; i < mGetStarProxy.mTowerAwardList.Count; i++)
            {
                if (mGetStarProxy.mTowerAwardList[i].unStatus==1)
                {
                    PublicFunction.SetPUIWrapContent(giftwrap, true, mGetStarProxy.mTowerAwardList.Count, 5, DealClickUIButton, InitItemData1, i);
                    return;
                }
            }
            for (int i = 0; i < mGetStarProxy.mTowerAwardList.Count; i++)
            {
                if (mGetStarProxy.mTowerAwardList[i].unStatus == 0)
                {
                    int m= i - 1;
                    if (m <= 0)
                    {
                        m = 0;
                    }
                    PublicFunction.SetPUIWrapContent(giftwrap, true, mGetStarProxy.mTowerAwardList.Count, 5, DealClickUIButton, InitItemData1, m);
                    return;
                }
            }
            PublicFunction.SetPUIWrapContent(giftwrap, false, mGetStarProxy.mTowerAwardList.Count, 5, DealClickUIButton, InitItemData1, 0);
        }
        else if (clickBtn.name.Equals("BtnGetGift"))
        {

            Game.GetAudioManager().PlayUIAudio(1001);
            int index = 0;
            // Reads back the row index that InitItemData1 stored in the row label; if parsing
            // fails the index stays 0.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out index);

             TowerAward mTowerAward = DBStore.instance.getTowerAward(index + 1);
             List<GameObject> icons = new List<GameObject>();
             icons.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
             icons.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
             icons.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);

                RecyclingListRef(mTowerAward, icons);

            // The layer comes from the proxy's gift list at the same index, and itemCoinCollect
            // was just filled from that row's icons.
            mGetStarProxy.SendAckGetStarGift(mGetStarProxy.mTowerAwardList[index].unLayer, itemCoinCollect);
        }
        else if (clickBtn.name.Equals("BtnCloseGift"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mGiftShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnCloseListShow"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mPanelListShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnDown1"))
        {

            // Sweeping requires the real floor to be above 1 and at least one sweep left; failures
            // play a different sound and post a message.
            if (mGetStarProxy.mGetStarNowFloor <= 1)//扫荡条件
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TowerTitle00027"));//"通关1层后开启"

                return;
            }

            if (LessVIPTime <= 0)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TowerTitle00026"));//"今日已没有扫荡次数"
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TowerTitle00019"), SendAckGetStarSweet);
        }
        else if (clickBtn.name.Equals("BtnDown2"))
        {
            // Reset is offered only when at least one monster on the current floor is defeated.
            for (int i = 0; i < mGetStarProxy.mGetStarBaseInfo.vecMonster.Count; i++)
            {
                if (mGetStarProxy.mGetStarBaseInfo.vecMonster[i].unMosterStatus == (int)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TowerTitle00020"), SendAckGetStarReset);
                    return;
                }
            }
            Game.GetAudioManager().PlayUIAudio(1002);
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TowerTitle00025"));//"当前层没有重置数量"
        }
        else if (clickBtn.name.Equals("BtnDown3"))
        {//当日大奖
            Game.GetAudioManager().PlayUIAudio(1001);
            SetDayGift();


        }
    }

    /// <summary>
    /// 销毁模型
    /// </summary>
    private void DestroyHero()
    {
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/1/Hero")!=null)
        {
            UnityEngine.Object.Destroy(PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/1/Hero").gameObject);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/2/Hero") != null)
        {
            UnityEngine.Object.Destroy(PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/2/Hero").gameObject);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/3/Hero") != null)
        {
            UnityEngine.Object.Destroy(PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/3/Hero").gameObject);
        }
    }

    private void SendAckGetStarReset()
    {
        // The scene is cleared before the request so the old floor's models and slots do not
        // linger.
        DestroyHero();
        InitNPCState();
        mGetStarProxy.SendAckGetStarReset();
    }

    /// <summary>
    /// 发送三星快扫请求
    /// </summary>
    private void SendAckGetStarSweet()
    {
        mGetStarProxy.SendAckGetStarSweet();
    }

    /// <summary>
    /// Public so the sweep result can start the sweep sequence; ani1 must be loaded by then.
    /// </summary>
    public void SendAckGetStarSweetBack()
    {
        EventDelegate OverMove1delegate = new EventDelegate();
        OverMove1delegate.target = this;
        OverMove1delegate.methodName = "OverMove1";

        DestroyHero();
        ani1.Play("SpeIdle");
		ani1.PlayQueued("SpeIdle");
		ani1.PlayQueued("Idle");
        Game.GetAudioManager().PlayUIAudio(700037);
        SetBattleCameraTweenPos(true);
        InitNPCState();
        // iTween calls FightMove by name with values from 1 to the real floor over 4 seconds, so
        // for floor 7 the title counts 1 up to 7; on completion ModifyFight receives 0.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", mGetStarProxy.mGetStarNowFloor, "time", 4.0f, "onupdate", "FightMove", "oncomplete", "ModifyFight", "oncompleteparams", 0));
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom").gameObject.SetActive(false);
        // chilun runs with 3 and 5 seconds and then calls OverMove1 by name.
        PublicFunction.GetComponentByLocalPath<UICHILUN>(null, "Scene/chilun").InitData(3, 5f, OverMove1delegate);
    }
    private void FightMove(float value)
    {
        // fight starts at 0 and ModifyFight only sets it to 0 again, so the title shows the tween
        // value as is.
        mTipsLabel.text = string.Format(Game.GetLanguageByKey("TowerTitle00001"), fight + (int)value);  //"爬塔:第 {0} 层";
    }
    private int fight;
    private void ModifyFight(object value)
    {
        fight = Convert.ToInt32(value);
    }
    
    private void RefreshOverMove()
    {
        // Syncing the shown floor first makes the parameterless InitGetStarData see no floor
        // change afterwards.
        mGetStarProxy.mGetStarNowFloorShow = mGetStarProxy.mGetStarNowFloor;
        if (PublicFunction.GetComponentByLocalPath<Animation>(null, "Scene/Model1050/Mesh") != null)
        {
            Animation Ani1 = PublicFunction.GetComponentByLocalPath<Animation>(null, "Scene/Model1050/Mesh");
            Ani1.CrossFade("Idle");
            Ani1.PlayQueued("Idle");
            Ani1.clip = Ani1.GetClip("Idle");
        }

        SetBattleCameraTweenPos(false);

        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom").gameObject.SetActive(true);
        // Redraws from a fresh clone, so the new floor's statuses replace the ones forced to 2.
        InitGetStarData(false);
        PublicFunction.GetComponentByLocalPath<UICHILUN>(mScene.gameObject, "chilun").StopCHILUNSign();
    }

    private void OverMove()
    {
        RefreshOverMove();
    }

    private void OverMove1()
    {
        // The sweep result window opens before the redraw.
        Game.GetUIManager().OpenWnd(GetStarSweepWnd.NAME,true,true);
        RefreshOverMove();

    }




    /// <summary>
    /// 淡入时候回调
    /// </summary>
    private void FadeInSceneLoadingEnd()
    {
        // Runs once the fade-in finishes, so the window closes and the scene switches out of view.
        Game.GetUIManager().CloseWnd(PlayerGetStarWnd.NAME);
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
    }
}
