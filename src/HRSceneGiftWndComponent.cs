/*
 * Runs a reward window in one of two modes, chosen by VIPProxy.mRewardRecordType. In mode 0 it
 * shows a month's sign-in calendar in mGameObjectItems1, with a draggable hero model and paid
 * make-up sign-ins. In mode 1 it shows five tabs that share the wrap list mGameObjectItems. Start
 * wires every BoxCollider to DealClickUIButton, copies the reward tables from DBStore, asks the
 * proxies for records and hides the panels of the mode not in use. External callers then redraw
 * through the public InitPropsList, InitDataPUIWrapContent, RePath and InitNewMethodTyp5 once
 * server data has changed. Each NewMethodTyp method sets Actbol, and that value picks the item
 * builder, the countdown branch in oneSecondRun and the claim branch in DealClickUIButton.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
 
/// <summary>
/// 礼包奖励界面视图组件类
/// </summary>
public class HRSceneGiftWndComponent : MonoBehaviour
{
    public int num;
    public float line;
    /// <summary>
    /// Wrap list shared by the five tabs of mode 1. Each NewMethodTyp call rebinds its row count
    /// and item builder. Its parent also holds the STR banner, the tips label and the fund buttons
    /// that the tab methods look up by path.
    /// </summary>
    public PUIWrapContent mGameObjectItems;
    /// <summary>
    /// Wrap list for the mode 0 sign-in calendar. It is filled by InitItemData1 with
    /// VIPProxy.mMonDays cells and refreshed by InitDataPUIWrapContent.
    /// </summary>
    public PUIWrapContent mGameObjectItems1;
    /// <summary>
    /// Tab buttons under the Grid. They start hidden in Start, InitPropsList shows each one whose
    /// activity is open, and the UIGrid is repositioned afterwards.
    /// </summary>
    private GameObject Typ1;
    private GameObject Typ2;
    private GameObject Typ3;
    private GameObject Typ4;
    private GameObject Typ5;
    /// <summary>
    /// Selection highlight that each NewMethodTyp method moves onto its tab's position, rewriting
    /// its Tips label.
    /// </summary>
    private GameObject Typ;
    /// <summary>
    /// Claimable markers, one per tab. RePath enables them, and the tab methods shift the selected
    /// tab's marker to x 70 and the rest to x 60.
    /// </summary>
    private UISprite Case1;
    private UISprite Case2;
    private UISprite Case3;
    private UISprite Case4;
    private UISprite Case5;
    /// <summary>
    /// Make-up sign-in confirmation popup. It is hidden in Start, opened by the An2 button, filled
    /// by InitData and closed by Btn1 or CloseBtn1.
    /// </summary>
    private GameObject FBI1obj;
    /// <summary>
    /// Camera node whose children are replaced by each loaded hero model. heroModel below is the
    /// instance placed there, rotated by Update and animated by OnClick.
    /// </summary>
    private GameObject heroModel1;
    private GameObject heroModel;
    public float timeaddflo;
    /// <summary>
    /// Countdown block and its three labels. oneSecondRun finds them lazily and looks again on each
    /// tick until the Less node exists.
    /// </summary>
    private Transform mLessTran;
    private UILabel mLessDay;
    private UILabel mLessTime;
    private UILabel mLessLab;
    /// <summary>
    /// Debug trigger: when set true, the next Update plays the VIP level-up panel and a +10
    /// experience label once, then clears the flag.
    /// </summary>
    public bool testfly;
    public GameObject FlyLvLabel;
    public GameObject FlyExeLabel;
    /// <summary>
    /// Placeholder instances only. Start replaces both proxies with the ones registered in the
    /// facade, and info with the player proxy's playerBaseInfo.
    /// </summary>
    private VIPProxy proxy = new VIPProxy();
    private PlayerProxy proxy1 = new PlayerProxy();
    /// <summary>
    /// Source of the player's vipLevel, vipExp and level for every check in this window once Start
    /// has run.
    /// </summary>
    private PlayerBaseInfo info = new PlayerBaseInfo();
    public  bool DebugSign = true;
    /// <summary>
    /// Drag-rotation state. OnPress and OnDrag write these fields and Update reads them each frame:
    /// spinROL gives the direction, moveBl says whether a usable drag is active, isSpin says
    /// whether the area is held, and moveSum is degrees per frame.
    /// </summary>
    private bool spinROL;     
    private bool moveBl = false;          
    private bool isSpin = false;        
    private float moveSum = 0f;          
    /// <summary>
    /// Row caches copied from the DBStore dictionaries in Start. The Get helpers filter them per
    /// call, and the filtered order is the row index that items and claims share.
    /// </summary>
    private List<LevelUpReward> mLevelUpRewardList = new List<LevelUpReward>();
    private List<LoginActReward> mLoginActRewardList = new List<LoginActReward>();
    private List<SignReward> mLoginActRewardList1 = new List<SignReward>();
    private List<DailySumPayReward> mDailySumPayRewardList = new List<DailySumPayReward>();
    /// <summary>
    /// Snapshot of VIP level and experience taken just before a sign-in claim.
    /// InitDataPUIWrapContent compares the refreshed values against it. Start takes the first
    /// snapshot and each comparison renews it.
    /// </summary>
    protected int OldVip;
    protected int OldVipExe;     
    /// <summary>
    /// One instance reused for every claim. Each RecyclingListRef overload clears its collects and
    /// refills them from the clicked row before or after the claim request that receives it.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    /// <summary>
    /// Selected tab, 1 to 5. Only NewMethodTyp1 to NewMethodTyp5 set it, and it starts at 1 before
    /// any tab is chosen.
    /// </summary>
    private int Actbol = 1;
    /// <summary>
    /// Make-up sign-ins still available. InitPropsList sets it as proxy.mGetActPreSign() minus
    /// proxy.mQian; until then it holds 5.
    /// </summary>
    private int CanQian = 5;
    /// <summary>
    /// Fund rows, refreshed from proxy.mListFundStatus by InitPropsList in mode 1. InitItemData4
    /// and the tab 4 claim both index it by row.
    /// </summary>
    private List<STFundReward> ListSTFundReward = new List<STFundReward>();

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        DebugSign = true;
 
        // Passing true includes inactive objects, so buttons in both modes' panels and in the
        // hidden popup all route to DealClickUIButton. That handler tells buttons apart only by
        // GameObject name.
        BoxCollider[] allBooCllider = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in allBooCllider)
        {
            UIEventListener Listener = UIEventListener.Get(bc.gameObject);
            Listener.onClick = DealClickUIButton;
        }
 
        // Swap the placeholder fields for the facade's proxies; every later read of info, proxy
        // and proxy1 goes through these.
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        OldVip = info.vipLevel;
        OldVipExe = info.vipExp;
 
        timeaddflo = 99;
        // Ask the server for the cumulative top-up and gift records. The tab builders, RePath and
        // the countdown later read these through proxy.
        proxy.SendReqLoginPaySum();  
        proxy.SendReqActGiftRecord();
        proxy1.OverServerSytemType(51985u);
        proxy1.OverServerSytemType(51987u);
        proxy1.OverServerSytemType(51989u);
        proxy1.OverServerSytemType(51991u);
        // Copy each table's values into a list in dictionary enumeration order. That order decides
        // which row sits at which index after filtering.
        mLevelUpRewardList = new List<LevelUpReward>();
        foreach (LevelUpReward soul in DBStore.instance.LevelUpRewardDic().Values)
        {
            mLevelUpRewardList.Add(soul);
        }
        mLoginActRewardList = new List<LoginActReward>();
        foreach (LoginActReward soul in DBStore.instance.LoginActRewardDic().Values)
        {
            mLoginActRewardList.Add(soul);
        }
        mLoginActRewardList1 = new List<SignReward>();
        foreach (SignReward soul in DBStore.instance.SignRewardDic().Values)
        {
            mLoginActRewardList1.Add(soul);
        }
        mDailySumPayRewardList = new List<DailySumPayReward>();
        foreach (DailySumPayReward soul in DBStore.instance.DailySumPayRewardDic().Values)
        {
            mDailySumPayRewardList.Add(soul);
        }  
        // Look up the five tab buttons by path and hide them all. InitPropsList decides later
        // which to show from the activity state.
        Typ1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ1").gameObject;
        Typ2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ2").gameObject;
        Typ3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ3").gameObject;
        Typ4 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ4").gameObject;
        Typ5 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ5").gameObject;
 
        // Each tab's "case" child sprite is the claimable marker that RePath toggles.
        Case1 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ1.gameObject, "case");
        Case2 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ2.gameObject, "case");
        Case3 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ3.gameObject, "case");
        Case4 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ4.gameObject, "case");
        Case5 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ5.gameObject, "case");
        Typ1.gameObject.SetActive(false);
        Typ2.gameObject.SetActive(false);
        Typ3.gameObject.SetActive(false);
        Typ4.gameObject.SetActive(false);
        Typ5.gameObject.SetActive(false);
 
        Typ = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/GameObject/Typ").gameObject;
        FBI1obj = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "FBI1").gameObject;
        FBI1obj.SetActive(false);
        // Mode 0 hides the tab panels and shows the calendar side. The month's first SignReward
        // row, filtered by VIPProxy.mMon, supplies the hero, so at least one row must exist for
        // that month.
        if (VIPProxy.mRewardRecordType == 0)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1").gameObject.SetActive(false);
            int heroId = GetLoginActRewardList1()[0].HeroShow;
            heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/HeroModel/Camera").gameObject;
            // Load the hero model asynchronously; SetHeroModel receives it and places it under
            // heroModel1.
            Game.GetResourceManager().LoadResByKey(DBStore.instance.HeroDic()[heroId].Model, SetHeroModel);
            // Press, drag and click all go to one background sprite: a press-drag spins the model
            // and a tap plays its special idle.
            UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/SpriteBG111").gameObject).onPress = OnPress;
            UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/SpriteBG111").gameObject).onDrag = OnDrag;
            UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/SpriteBG111").gameObject).onClick = OnClick;
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject2/HName").text = Game.GetLanguageByKey(DBStore.instance.HeroDic()[heroId].NameID); ;
            // jobIcon returns an array of sprite names; element 1 is used for the job picture.
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/GameObject2/HPic").spriteName = CommonDefine.jobIcon(DBStore.instance.HeroDic()[heroId].Job)[1];
        }
        else
        {
            // Mode 1 hides the calendar panels and leaves the tab layout visible.
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow1").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2").gameObject.SetActive(false);
        }
        // Run the countdown refresh now and every second after.
        InvokeRepeating("oneSecondRun", 0, 1);
    }

    /// <summary>
    /// 设置英雄形象
    /// </summary>
    private void SetHeroModel(string id, Object asset, System.Object userData = null)
    {
        // Load callback for the hero model. Clearing the camera node first means a repeated load
        // replaces the model instead of stacking a second one.
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (asset != null)
        {
            GameObject go = Instantiate(asset) as GameObject;
            float oldScale = go.transform.localScale.x;
            // Fixed local scale of 320 on all axes, whatever scale the prefab had.
            float newWndScale = 320;
             
            go.transform.parent = heroModel1.transform;
            // Turn the model 150 degrees about Y so it faces partly toward the camera.
            go.transform.localEulerAngles = new Vector3(0, 150, 0);
            go.transform.localScale = new Vector3(newWndScale, newWndScale, newWndScale);
            go.transform.localPosition = new Vector3(0, 0, 0);
            int heroId = GetLoginActRewardList1()[0].HeroShow;
            // The real position comes from the hero table's NewScale triple (x, y, z), then drops
            // 70 units. The zero position set just above is overwritten.
            go.transform.localPosition = new Vector3(DBStore.instance.getHero(heroId).NewScale[0], DBStore.instance.getHero(heroId).NewScale[1], DBStore.instance.getHero(heroId).NewScale[2]);
            go.transform.localPosition -= new Vector3(0, 70, 0);
            // Store the instance for Update's rotation and OnClick's animation.
            heroModel = go;
        }
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // Debug path: shows the level-up panel and a +10 experience label once, then clears the
        // flag so it does not repeat every frame.
        if (testfly == true)
        {
            VipLevelUp(info.vipLevel);
            VipExp(10);
            testfly = false;
        }
        if (timeaddflo > 0 && timeaddflo != 99)
        {
            timeaddflo += Time.deltaTime;
            if (timeaddflo > 1.5)
            {
                timeaddflo = 00;
            }
        }
         
        // Rotation needs both a held press (isSpin) and a drag that moved more than 1 pixel
        // horizontally (moveBl). The last moveSum is applied every frame while both hold. For
        // example, a drag delta of 8 gives 4 degrees per frame until release or a small delta
        // clears moveBl.
        if (!isSpin)
        {
            return;
        }
        if (!moveBl)
            return;    
        if (heroModel != null)
        {
            // A drag to the right (spinROL true) turns the model by negative degrees about Y; a
            // drag to the left turns it by positive degrees.
            if (spinROL == true)
            {
                heroModel.transform.Rotate(0, -moveSum, 0);
            }
            else
            {
                heroModel.transform.Rotate(0, moveSum, 0);
            }
        }
    }

    /// <summary>
    /// Ones the second run.
    /// </summary>
    private void oneSecondRun()
    {
        // Look up the countdown block lazily; if the path is missing this is retried on the next
        // tick.
        if (mLessTran == null)
        {
            mLessTran = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Less");
            if (mLessTran != null)
            {
                mLessDay = PublicFunction.GetComponentByLocalPath<UILabel>(mLessTran.gameObject, "LessDay");
                mLessTime = PublicFunction.GetComponentByLocalPath<UILabel>(mLessTran.gameObject, "LessTime");
                mLessLab = PublicFunction.GetComponentByLocalPath<UILabel>(mLessTran.gameObject, "LessLab");
            }
        }
        if (mLessTran != null && mLessTime != null && mLessDay != null && proxy.mNGAckActLevelGiftRecord.endtoday > 0)
        {
            // endtoday is read as decimal digits: year from the first four, month from the next
            // two, day from the two after that. It must therefore have at least eight digits. The
            // end is midnight at the start of that day.
            string t = proxy.mNGAckActLevelGiftRecord.endtoday.ToString();
            System.DateTime end = new System.DateTime(int.Parse(t.Substring(0, 4)), int.Parse(t.Substring(4, 2)), int.Parse(t.Substring(6, 2)), 0, 0, 0);
            System.DateTime now = CommonDefine.SeverTimeCDate((long)Game.GetTimeManager().serverTime);
            // Time left from server "now" to the end midnight. Only its whole Days count is used.
            System.TimeSpan sp1 = end.Subtract(now);

            // hh is ActivityBaseDic entry 10's Value minus the whole days left minus one. For
            // example, Value 7 with 2 whole days left gives hh = 4.
            int hh = DBStore.instance.ActivityBaseDic()[10].Value - sp1.Days - 1;

            // Only tabs 3 and 5 show the countdown; tabs 1, 2 and 4 hide the block.
            switch (Actbol)
            {
                case 1:
                    mLessTran.gameObject.SetActive(false);
                    break;
                case 2:
                    mLessTran.gameObject.SetActive(false);
                    break;
                case 3:
                    mLessTran.gameObject.SetActive(true);
                    // The time label shows 86400 minus serverRemainTime(), in seconds, formatted
                    // by TransTimeSecondIntToString.
                    mLessTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(86400 - Game.GetTimeManager().serverRemainTime()));
                    mLessDay.text = null;
                    // When the server day matches the end day, label TimeLimit006 is used;
                    // otherwise TimeLimit005.
                    if (now.Date == end.Date)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit006");
                    }
                    else
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit005");
                    }


                    break;
                case 4:
                    mLessTran.gameObject.SetActive(false);
                    break;
                case 5:
                    
                    mLessTran.gameObject.SetActive(true);
                    mLessTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(86400 - Game.GetTimeManager().serverRemainTime()));
                    // day is entry 10's Value minus entry 11's Value. It is the threshold hh is
                    // compared with below.
                    int day = DBStore.instance.ActivityBaseDic()[10].Value - DBStore.instance.ActivityBaseDic()[11].Value;
                    // Worked case with entry 10 = 7 and entry 11 = 3, so day = 4. hh 4 gives
                    // TimeLimit005 with no day text. hh 5 gives TimeLimit006 and a day count of 7
                    // − 5 = 2. hh 2 gives TimeLimit005 and 7 − 2 − 4 = 1. On the end day,
                    // TimeLimit006 wins regardless.
                    if (now.Date == end.Date)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit006");
                        mLessDay.text = null;
                    }
                    else if (hh == day)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit005");
                        mLessDay.text = null;
                    }
                    else if (hh > day)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit006");
                        mLessDay.text = string.Format(Game.GetLanguageByKey("TimeLimit001"), DBStore.instance.ActivityBaseDic()[10].Value - hh);
                    }
                    else
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit005");
                        mLessDay.text = string.Format(Game.GetLanguageByKey("TimeLimit001"), DBStore.instance.ActivityBaseDic()[10].Value - hh - day);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// 刷新任务列表中的列表项
    /// </summary>
    public void InitDataPUIWrapContent()
    {
        // Public redraw hook for after data changes. Mode 1 refreshes the shared tab list and the
        // claimable markers. Mode 0 refreshes the calendar and compares VIP values with the
        // last snapshot.
        if (VIPProxy.mRewardRecordType == 1)
        {
            mGameObjectItems.RefreshList();
            RePath();
        }
        else if (VIPProxy.mRewardRecordType == 0)
        {
            mGameObjectItems1.RefreshList();
            // OldVip and OldVipExe come from Start, the last sign-in claim or the last
            // comparison here.
            if (info.vipLevel > OldVip)
            {
                VipLevelUp(info.vipLevel);
            }
            if (info.vipExp > OldVipExe)
            {
                // Shows only the gain. For example, vipExp 150 against a snapshot of 120 shows
                // +30.
                VipExp(info.vipExp - OldVipExe);
            }
            OldVip = info.vipLevel;
            OldVipExe = info.vipExp;
        }
    }

    /// <summary>
    /// vIP升级一级
    /// </summary>
    private void VipLevelUp(int lv)
    {
        // Open the level-up panel; the CloseVIPUp button hides it again.
        FlyLvLabel.gameObject.SetActive(true);
        // li caps the listed privileges at four.
        int li = 4;
 
        // The three labels read info.vipLevel: the old level is shown as one less than the current
        // level.
        PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "VIP1").text = string.Format("Z {0}", info.vipLevel - 1);    
        PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "VIP2").text = string.Format("Z {0}", info.vipLevel); ;    
        PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "VIPNow").text = string.Format("Z {0}", info.vipLevel);
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "LabText");
        lab.text = null;
        Dictionary<int, VipCount> VipCountDic = DBStore.instance.VipCountDic();
        Dictionary<int, VipBase> VipBaseDic = DBStore.instance.VipBaseDic();
        // The loop starts at index 1, so Privilege[0] is never listed. Only entries with count > 0
        // whose VipBase row has Reveal == 1 are appended. If entries 1, 3, 4, 5 and 6 qualify,
        // entries 1 through 5 are added and the loop stops before 6.
        for (int i = 1; i < VipCountDic[info.vipLevel].Privilege.Count; i++)
        {
            if (VipCountDic[info.vipLevel].Privilege[i].count > 0 && VipBaseDic[VipCountDic[info.vipLevel].Privilege[i].id].Reveal == 1)
            {
                li--;
                // VipBase's Value is a language key whose text is a format string; the privilege
                // count fills its placeholder.
                lab.text += string.Format(Game.GetLanguageByKey(VipBaseDic[VipCountDic[info.vipLevel].Privilege[i].id].Value) + string.Empty, VipCountDic[info.vipLevel].Privilege[i].count);
                if (li == 0)
                {
                    break;
                }
            }
        }
        // Swap two NGUI colour codes in the appended text for the popup's brighter palette.
        lab.text = lab.text.Replace("[4f392c]", "[FFF6AC]").Replace("[3f8000]", "[00FF00]");
    }

    /// <summary>
    /// VIP增加经验
    /// </summary>
    private void VipExp(int upexe)
    {
        // Clone the template label with the same parent, scale and position so each gain gets its
        // own copy. Several copies can overlap, and each is destroyed after 3 seconds.
        GameObject newpl = Instantiate(FlyExeLabel.gameObject) as GameObject;
        newpl.transform.parent = FlyExeLabel.transform.parent;
        newpl.transform.localScale = FlyExeLabel.transform.localScale;
        newpl.transform.localPosition = FlyExeLabel.transform.localPosition;
        newpl.gameObject.SetActive(true);
        newpl.GetComponent<UILabel>().text = string.Format("[b]{0} {1} +{2}", Game.GetLanguageByKey("MainUI00013"), Game.GetLanguageByKey("CoinName13"), upexe);
        Destroy(newpl.gameObject, 3);
    }

    /// <summary>
    /// Ons the press.
    /// </summary>
    void OnPress(GameObject go, bool isPressed)
    {
        // Releasing clears moveBl so rotation stops at once. Pressing alone sets only isSpin and
        // does not start rotation.
        isSpin = isPressed;
        if (!isPressed)
        {
            moveBl = false;
        }
    }

    /// <summary>
    /// Ons the drag.
    /// </summary>
    void OnDrag(GameObject go, Vector2 delta)
    {
        // Horizontal deltas within ±1 pixel stop rotation; larger ones set direction and speed at
        // half the delta. For example, delta.x −6 gives spinROL false and moveSum 3.
        if (delta.x > 1f)
        {
            spinROL = true;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else if (delta.x < -1f)
        {
            spinROL = false;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else
        {
            moveBl = false;
        }
    }

    /// <summary>
    /// Ons the click.
    /// </summary>
    void OnClick(GameObject go)
    {
        // The special idle plays only when the model's "Mesh" child has an Animation that is not
        // already playing SpeIdle and actually has that clip. A return to Idle is then scheduled
        // after the clip's length.
        if (heroModel != null && heroModel.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle") == false)
        {
            if (heroModel != null && heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
            {
                heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
                float i = heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
                Invoke("CutAnimation", i);
            }
        }
    }

    /// <summary>
    /// Cuts the animation.
    /// </summary>
    private void CutAnimation()
    {
        // Cross-fades back to Idle after the special clip; skipped if no model is loaded.
        if (heroModel != null)
        {
            heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
    }

    /// <summary>
    /// 初始化物品列表格子
    /// </summary>
    private void RecyclingListRef(SignReward recycleSoulList, List<GameObject> iconSlots)
    {
        // Fills the shared itemCoinCollect for a sign-in claim. Reward i is paired with iconSlots[i]'s
        // world position, so iconSlots needs at least as many entries as ItemReward. The sign-in claim
        // passes one cell, matching its single displayed reward.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo addCoinItemBag = new ErrorCodeWnd.ItemCoinCollectInfo();
            addCoinItemBag.tid = (uint)recycleSoulList.ItemReward[i].id;
            addCoinItemBag.pos = iconSlots[i].transform.position;
            addCoinItemBag.localScale = new Vector3(0.9f, 0.9f, 0.9f);//原来的缩放比例不合适，进行缩小
            addCoinItemBag.type = 0;
            addCoinItemBag.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(addCoinItemBag);
        }
        // These three flags are set the same way by every overload; the collect uses the given
        // item positions with a right-side bag anchor.
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// 初始化物品列表格子
    /// </summary>
    private void RecyclingListRef(LevelUpReward recycleSoulList, List<GameObject> iconSlots)
    {
        // Level reward variant. iconSlots holds the row's Icon1 to Icon3, in the same order
        // InitItemData2 fills them.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        { 
             ErrorCodeWnd.ItemCoinCollectInfo addCoinItemBag = new ErrorCodeWnd.ItemCoinCollectInfo();
            addCoinItemBag.tid = (uint)recycleSoulList.ItemReward[i].id;
            addCoinItemBag.pos = iconSlots[i].transform.position;
            addCoinItemBag.localScale = new Vector3(0.9f, 0.9f, 0.9f);//原来的缩放比例不合适，进行缩小
            addCoinItemBag.type = 0;
            addCoinItemBag.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(addCoinItemBag);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// 初始化物品列表格子
    /// </summary>
    private void RecyclingListRef(LoginActReward recycleSoulList, List<GameObject> iconSlots)
    {
        // Login gift variant. It is the same as the others apart from the 0.85 scale.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo addCoinItemBag = new ErrorCodeWnd.ItemCoinCollectInfo();
            addCoinItemBag.tid = (uint)recycleSoulList.ItemReward[i].id;
            addCoinItemBag.pos = iconSlots[i].transform.position;
            addCoinItemBag.localScale = new Vector3(0.85f, 0.85f, 0.85f);//原来的缩放比例不合适，进行缩小
            addCoinItemBag.type = 0;
            addCoinItemBag.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(addCoinItemBag);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// 初始化物品列表格子
    /// </summary>
    private void RecyclingListRef(DailySumPayReward recycleSoulList, List<GameObject> iconSlots)
    {
        // Daily top-up variant. iconSlots holds Icon11 to Icon55, the slots InitItemData3 fills.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo addCoinItemBag = new ErrorCodeWnd.ItemCoinCollectInfo();
            addCoinItemBag.tid = (uint)recycleSoulList.ItemReward[i].id;
            addCoinItemBag.pos = iconSlots[i].transform.position;
            addCoinItemBag.localScale = new Vector3(0.6f, 0.6f, 0.6f);//原来的缩放比例不合适，进行缩小
            addCoinItemBag.type = 0;
            addCoinItemBag.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(addCoinItemBag);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// 初始化物品列表格子
    /// </summary>
    private void RecyclingListRef(STFundReward recycleSoulList, List<GameObject> iconSlots)
    {
        // Fund variant. Reward ids are already unsigned and used as they are; counts are cast to
        // int.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.rewards.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo addCoinItemBag = new ErrorCodeWnd.ItemCoinCollectInfo();
            addCoinItemBag.tid = recycleSoulList.rewards[i].id;
            addCoinItemBag.pos = iconSlots[i].transform.position;
            addCoinItemBag.localScale = new Vector3(0.6f, 0.6f, 0.6f);//原来的缩放比例不合适，进行缩小
            addCoinItemBag.type = 0;
            addCoinItemBag.count = (int)recycleSoulList.rewards[i].count;
            itemCoinCollect.collects.Add(addCoinItemBag);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// 初始化物品列表格子
    /// </summary>
    private void RecyclingListRef(TPPaySum recycleSoulList, List<GameObject> iconSlots)
    {
        // Cumulative top-up variant. It matches the fund variant but reads a TPPaySum row.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.rewards.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo addCoinItemBag = new ErrorCodeWnd.ItemCoinCollectInfo();
            addCoinItemBag.tid = recycleSoulList.rewards[i].id;
            addCoinItemBag.pos = iconSlots[i].transform.position;
            addCoinItemBag.localScale = new Vector3(0.6f, 0.6f, 0.6f);//原来的缩放比例不合适，进行缩小
            addCoinItemBag.type = 0;
            addCoinItemBag.count = (int)recycleSoulList.rewards[i].count;
            itemCoinCollect.collects.Add(addCoinItemBag);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// 获取礼包类型
    /// </summary>
    private List<LoginActReward> GetLoginActRewardList(byte type)
    {
        // Returns a new list on every call with the login rows of the given RewardType, in cache
        // order. Only type 1 is requested, so index t here matches the row index used by
        // InitItemData.
        List<LoginActReward> recycleList = new List<LoginActReward>();
        for (int i = 0; i < mLoginActRewardList.Count; i++)
        {
            if (mLoginActRewardList[i].RewardType == type)
            {
                recycleList.Add(mLoginActRewardList[i]);
            }
        }
        return recycleList;
    }

    /// <summary>
    /// 获取等级奖励
    /// </summary>
    private List<LevelUpReward> GetLevelUpRewardList(byte type)
    {
        // Same filter for level rewards; only type 3 is requested, by both the list builder and
        // the claim.
        List<LevelUpReward> recycleList = new List<LevelUpReward>();
        for (int i = 0; i < mLevelUpRewardList.Count; i++)
        {
            if (mLevelUpRewardList[i].RewardType == type)
            {
                recycleList.Add(mLevelUpRewardList[i]);
            }
        }
        return recycleList;
    }

    /// <summary>
    /// 获取签到奖励
    /// </summary>
    private List<SignReward> GetLoginActRewardList1()
    {
        // Rows for the month in VIPProxy.mMon. A cell's index in the calendar is its index in this
        // list, and element 0 also gives the showcased hero.
        List<SignReward> recycleList = new List<SignReward>();
        for (int i = 0; i < mLoginActRewardList1.Count; i++)
        {
            if (mLoginActRewardList1[i].Month == VIPProxy.mMon)
            {
                recycleList.Add(mLoginActRewardList1[i]);
            }
        }
        return recycleList;
    }

    /// <summary>
    /// 七日钻石反馈
    /// </summary>
    private DailySumPayReward GetDailySumPayReward(int type)
    {
        // Finds today's row (Day == nowday) whose Index equals type; with duplicates, the last
        // match wins. If nothing matches, a fresh default instance is returned instead of null.
        DailySumPayReward recycleList = new DailySumPayReward();
        for (int i = 0; i < mDailySumPayRewardList.Count; i++)
        {
            if (mDailySumPayRewardList[i].Day == proxy.mNGAckActLevelGiftRecord.nowday && type == mDailySumPayRewardList[i].Index)
            {
                recycleList = mDailySumPayRewardList[i];
            }
        }
        return recycleList;
    }

    /// <summary>
    /// 每日钻石反馈
    /// </summary>
    private List<DailySumPayReward> mDailySumPayRewardListCount()
    {
        // All rows for today's nowday; its Count sets how many cells tab 3 has.
        List<DailySumPayReward> recycleList = new List<DailySumPayReward>();
        for (int i = 0; i < mDailySumPayRewardList.Count; i++)
        {
            if (mDailySumPayRewardList[i].Day == proxy.mNGAckActLevelGiftRecord.nowday)
            {
                recycleList.Add(mDailySumPayRewardList[i]);
            }
        }
        return recycleList;
    }

    /// <summary>
    /// 初始化物品列表
    /// </summary>
    public void InitPropsList(bool bol)
    {
        // Public entry point for a full redraw. In mode 0 it returns without changes while
        // PanelShow is active.
        if (VIPProxy.mRewardRecordType == 0)
        {
            if(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow").gameObject.activeSelf==true)
            {
                return;
            }
            // For example, mGetActPreSign() of 5 with mQian 2 leaves CanQian 3. This value gates
            // the make-up button and the Btn1 confirm.
            CanQian = proxy.mGetActPreSign() - proxy.mQian;
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject2/Tips2").text = string.Format(Game.GetLanguageByKey("SignUI0001"), VIPProxy.mMon);
            // Tips1 shows the month, the day and the number of sign-ins recorded so far, after a
            // colour prefix.
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips1").text = "[4f392b]" + string.Format(Game.GetLanguageByKey("SignUI0002"), VIPProxy.mMon, VIPProxy.mDay, proxy.mRewardRecordNum);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips1").enabled = true;
            // One calendar cell per day of the month, built by InitItemData1.
            PublicFunction.SetPUIWrapContent(mGameObjectItems1, false, VIPProxy.mMonDays, 5, DealClickUIButton, InitItemData1);
        }
        else if (VIPProxy.mRewardRecordType == 1)
        {
            // Fund rows are copied before the early return, so the data stays current even when
            // PanelShow1 stops the redraw.
            ListSTFundReward = proxy.mListFundStatus;
            if (PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow1").gameObject.activeSelf == true)
            {
                return;
            }
            // Tab 2 stays visible while the level gift record's nowday is at most the Value of
            // ActivityBaseDic entry 5.
            if (proxy.mNGAckActLevelGiftRecord.nowday > DBStore.instance.ActivityBaseDic()[5].Value)
            {
                Typ2.gameObject.SetActive(false);
            }
            else
            {
                Typ2.gameObject.SetActive(true);
            }
            // Tabs 3 and 5 follow the second record's nowday against entry 6. Tab 5 also needs
            // Game.Instance().OpenDayCharge.
            if (proxy.mNGAckActLevelGiftRecord1.nowday > DBStore.instance.ActivityBaseDic()[6].Value)
            {
                Typ3.gameObject.SetActive(false);
                Typ5.gameObject.SetActive(false);
            }
            else
            {
                Typ3.gameObject.SetActive(true);
                if(Game.Instance().OpenDayCharge)
                {
                    Typ5.gameObject.SetActive(true);
                }
                else
                {
                    Typ5.gameObject.SetActive(false); 
                }               
            }
            // Tabs 1 and 4 follow the proxy's act1 and act4 flags.
            if (proxy.act1 == false)
            {
                Typ1.gameObject.SetActive(false);
            }
            else
            {
                Typ1.gameObject.SetActive(true);
            }
            if (proxy.act4 == false)
            {
                Typ4.gameObject.SetActive(false);
            }
            else
            {
                Typ4.gameObject.SetActive(true);
            }
            // Choose which tab to draw. Tab 1 wins when act1 is set unless the fund tab is
            // selected, so a redraw from tab 2, 3 or 5 returns to tab 1. With tab 4 already
            // selected, only its price label, buttons and list are refreshed.
            if (proxy.act1 == true && Actbol != 4)
            {
                NewMethodTyp1();
            }
            else if (proxy.act4 == true && Actbol != 4)
            {
                NewMethodTyp4();
            }
            else if (proxy.act4 == true && Actbol == 4)
            {
                RoleBase rb = DBStore.instance.getRoleBase(150);
                if (rb != null)
                {
                    // RoleBase 150's Value holds its price text after the first ':'. The BtnFund
                    // handler parses the same part as the diamond cost.
                    string na = rb.Value.Substring(rb.Value.IndexOf(":") + 1);
                    PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund/Lab").text = string.Format("[b]{0}", na);
                }
                
                // Once the fund is bought, BtnFund is swapped for BtnFund1.
                if (proxy.isBuyFund == true)
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(true);
                }
                else 
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(true);
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
                }
                InitDataPUIWrapContent();
            }
            else
            {
                Debug.LogWarning("当前没有开启的活动");
            }
            // Markers are recomputed last, then the grid is repositioned so the tab layout matches
            // the visibility set above.
            RePath();
            UIGrid mGrid = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid").gameObject.GetComponent<UIGrid>();
            mGrid.Reposition();
        }
    }

    /// <summary>
    /// Res the path.
    /// </summary>
    public void RePath()
    {
        // Public. All markers start off, and each is turned on only when its source has something
        // to claim.
        Case1.enabled = false;
        Case2.enabled = false;
        Case3.enabled = false;
        Case4.enabled = false;
        Case5.enabled = false;

        if (proxy.Act1CanGet() == true)
        {
            Case1.enabled = true;
        }
         
        // A status of 1 in these records marks a claimable entry, the same value the item builders
        // use to enable Buy. One match is enough for the marker.
        for (int i = 0; i < proxy.mlevelgift.Count; i++)
        {
            if (proxy.mlevelgift[i].status == 1)
            {
                Case2.enabled = true;
                break;
            }
        }

        for (int i = 0; i < proxy.mlevelgift1.Count; i++)
        {
            if (proxy.mlevelgift1[i].status == 1)
            {
                Case3.enabled = true;
                break;
            }
        }

        for (int i = 0; i < proxy.mListFundStatus.Count; i++)
        {
            if (proxy.mListFundStatus[i].status == 1)
            {
                Case4.enabled = true;
                break;
            }
        }

        // The cumulative top-up list can be null before its reply arrives; in that case marker 5
        // stays off.
        if(proxy.mListTPPaySum != null)
        {
            for (int i = 0; i < proxy.mListTPPaySum.listpaysumstate.Count; i++)
            {
                if (proxy.mListTPPaySum.listpaysumstate[i].status == 1)
                {
                    Case5.enabled = true;
                    break;
                }
            }
        }
        
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        // The row index goes into the item's label. The sign-in and An2 handlers read it back from
        // there, while tab claims parse the item's GameObject name instead.
        item.GetComponent<UILabel>().text = index.ToString();
        // The filter is rebuilt for each cell, and index must fall within the type 1 rows that set
        // the list's count.
        LoginActReward mLogAct = GetLoginActRewardList(1)[index];
        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mDes1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mDes2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");

        UILabel mName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");

        UISprite mText = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");
 
        // Wrap items are reused for different rows, so every optional part is reset before this
        // row's state is applied.
        mText.gameObject.SetActive(false);
        
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
 
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);

        // Rewards go into Icon1, Icon2 and Icon3 by position, so a row may hold at most three.
        // Each icon's collider is enabled so a click opens its tip.
        for (int i = 0; i < mLogAct.ItemReward.Count; i++)
        {
            UISprite tempSp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            tempSp.gameObject.SetActive(true);
            SetPic(tempSp.gameObject, mLogAct.ItemReward[i].id, 20, mLogAct.ItemReward[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mName.text = string.Format(Game.GetLanguageByKey("SignUI0005"), mLogAct.Days);

        GameObject mTips = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        // The "An" node is hidden and shrunk almost to nothing.
        mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTips.SetActive(false);
        // Days up to mRewardRecordNum are reached and show Buy as clickable. If mListRewardRecord
        // already holds that day, the claimed sprite shows and Buy is disabled instead. Later days
        // are dimmed by the Black overlay.
        if (mLogAct.Days <= proxy.mRewardRecordNum)
        {
            mDes2.gameObject.SetActive(true);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = true;
            mDes1.transform.parent.gameObject.SetActive(false);
            for (int i = 0; i < proxy.mListRewardRecord.Count; i++)
            {
                if (proxy.mListRewardRecord[i].day == mLogAct.Days)
                {
                    mDes1.transform.parent.gameObject.SetActive(true);
                    mDes2.gameObject.SetActive(false);
                    mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;             
                    break;
                }
            }
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(true);
            mDes1.transform.parent.gameObject.SetActive(false);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }

        // Every collider in the item is rebound on each fill. UIDragScrollView is added once per
        // object so that dragging on a button still scrolls the list.
        BoxCollider[] allBoo = item.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in allBoo)
        {
            UIEventListener Listener = UIEventListener.Get(bc.gameObject);
            Listener.onClick = DealClickUIButton;
            if (bc.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                bc.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitItemData2(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();

        // Level rows of RewardType 3, indexed as in the claim handler.
        LevelUpReward mLogAct = GetLevelUpRewardList(3)[index];
        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mDes1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mDes2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");
    
        UILabel mName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");

        UISprite mText = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");
        
        mText.gameObject.SetActive(false);
       
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
     
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);

        for (int i = 0; i < mLogAct.ItemReward.Count; i++)
        {
            UISprite tempSp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            tempSp.gameObject.SetActive(true);
            SetPic(tempSp.gameObject, mLogAct.ItemReward[i].id, 20, mLogAct.ItemReward[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mName.text = string.Format(Game.GetLanguageByKey("LingKai1015046"), mLogAct.Level);
        GameObject mTips = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTips.SetActive(false);
        // A reached level first looks claimed. It switches to claimable only if mlevelgift has an
        // entry for this level with status 1, so a reached level without such an entry stays in
        // the claimed look. Unreached levels show no button.
        if (mLogAct.Level <= info.level)
        {
            mDes1.transform.parent.gameObject.SetActive(true);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
            if (proxy.mNGAckActLevelGiftRecord != null)
            {
                for (int i = 0; i < proxy.mlevelgift.Count; i++)
                {
                    if (proxy.mlevelgift[i].level == mLogAct.Level)
                    {
                        if (proxy.mlevelgift[i].status == 1)
                        {
                            mDes2.gameObject.SetActive(true);
                            mDes.transform.parent.GetComponent<BoxCollider>().enabled = true;
                            mDes1.transform.parent.gameObject.SetActive(false);
                            break;
                        }
                    }
                }
            }
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            mDes1.transform.parent.gameObject.SetActive(false);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        BoxCollider[] allBoo = item.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in allBoo)
        {
            UIEventListener Listener = UIEventListener.Get(bc.gameObject);
            Listener.onClick = DealClickUIButton;
            if (bc.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                bc.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitItemData3(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();

        // Cell index + 1 is matched against the Index column of today's rows. Cells therefore map
        // to Index 1, 2 and so on, and the claim sends the same t + 1.
        DailySumPayReward mLogAct = GetDailySumPayReward(index + 1);
        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mDes1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mDes2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");

        UILabel mName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");

        UISprite mText = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");

        // The poi sprite under the title shows only on tabs 3 and 5.
        mText.gameObject.SetActive(true);

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);

        for (int i = 0; i < mLogAct.ItemReward.Count; i++)
        {
            // "Icon{0}{1}" with i + 1 twice gives Icon11, Icon22 and so on, allowing up to five
            // rewards.
            UISprite tempSp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}{1}", i + 1, i + 1));
            tempSp.gameObject.SetActive(true);
            SetPic(tempSp.gameObject, mLogAct.ItemReward[i].id, 20, mLogAct.ItemReward[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mName.text = string.Format(Game.GetLanguageByKey("LingKai1015047"), mLogAct.PaySum);
        GameObject mTips = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTips.SetActive(false);
        // Once today's payment reaches PaySum, the cell looks claimed unless mlevelgift1 has an
        // entry with level index + 1 and status 1, which makes Buy claimable.
        if (mLogAct.PaySum <= proxy.mNGAckActLevelGiftRecord1.paynum)
        {
            mDes1.transform.parent.gameObject.SetActive(true);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
            if (proxy.mNGAckActLevelGiftRecord1 != null)
            {
                for (int i = 0; i < proxy.mlevelgift1.Count; i++)
                {
                    if (proxy.mlevelgift1[i].level == index + 1)
                    {
                        if (proxy.mlevelgift1[i].status == 1)
                        {
                            mDes2.gameObject.SetActive(true);
                            mDes.transform.parent.GetComponent<BoxCollider>().enabled = true;
                            mDes1.transform.parent.gameObject.SetActive(false);
                            break;
                        }
                    }
                }
            }
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            // Below the target a progress bar shows instead. For example, paynum 30 against PaySum
            // 100 shows 30/100 and a slider value of 0.3. Clicking BuyAn opens the recharge
            // window.
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "BuyAn/Sum").text = string.Format("[b]{0}/{1}", proxy.mNGAckActLevelGiftRecord1.paynum, mLogAct.PaySum);
            PublicFunction.GetComponentByLocalPath<UISlider>(item.gameObject, "BuyAn/Schedule").value = (float)proxy.mNGAckActLevelGiftRecord1.paynum / mLogAct.PaySum;
            // With nothing paid the foreground sprite is hidden, so no sliver of bar shows at
            // zero.
            if (proxy.mNGAckActLevelGiftRecord1.paynum == 0)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = false;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = true;
            }
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            mDes1.transform.parent.gameObject.SetActive(false);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        BoxCollider[] allBoo = item.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in allBoo)
        {
            UIEventListener Listener = UIEventListener.Get(bc.gameObject);
            Listener.onClick = DealClickUIButton;
            if (bc.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                bc.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitItemData4(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();

        // Fund rows come from ListSTFundReward, refreshed in InitPropsList.
        STFundReward mLogAct = ListSTFundReward[index];
        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mDes1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mDes2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");

        UILabel mName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");

        UISprite mText = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");

        mText.gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);

        for (int i = 0; i < mLogAct.rewards.Count; i++)
        {
            UISprite tempSp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}{1}", i + 1, i + 1));
            tempSp.gameObject.SetActive(true);
            SetPic(tempSp.gameObject, (int)mLogAct.rewards[i].id, 20, (int)mLogAct.rewards[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mName.text = string.Format(Game.GetLanguageByKey("LingKai1015046"), mLogAct.level);
        GameObject mTips = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTips.SetActive(false);

        // Until the fund is bought every row is dimmed and has no button. After purchase, status 1
        // means claimable, status 2 means claimed, and any other value shows neither.
        if (proxy.isBuyFund == false)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(true);
            mDes1.transform.parent.gameObject.SetActive(false);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            if (mLogAct.status == 1)
            {
                mDes2.gameObject.SetActive(true);
                mDes.transform.parent.GetComponent<BoxCollider>().enabled = true;
                mDes1.transform.parent.gameObject.SetActive(false);
                item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            }
            else if (mLogAct.status == 2)
            {
                mDes1.transform.parent.gameObject.SetActive(true);
                mDes2.gameObject.SetActive(false);
                mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
                item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            }
            else
            {
                item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
                mDes1.transform.parent.gameObject.SetActive(false);
                mDes2.gameObject.SetActive(false);
                mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
            }
        }
        

        BoxCollider[] allBoo = item.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in allBoo)
        {
            UIEventListener Listener = UIEventListener.Get(bc.gameObject);
            Listener.onClick = DealClickUIButton;
            if (bc.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                bc.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitItemData5(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();

        // The row id doubles as the top-up target shown in the title and progress.
        TPPaySum mLogAct = proxy.mListTPPaySum.listpaysumstate[index];
        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mDes1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mDes2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");

        UILabel mName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");

        UISprite mText = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");

        mText.gameObject.SetActive(true);

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);

        for (int i = 0; i < mLogAct.rewards.Count; i++)
        {
            UISprite tempSp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}{1}", i + 1, i + 1));
            tempSp.gameObject.SetActive(true);
            SetPic(tempSp.gameObject, (int)mLogAct.rewards[i].id, 20, (int)mLogAct.rewards[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mName.text = string.Format(Game.GetLanguageByKey("LingKai1015047"), mLogAct.id);
        GameObject mTips = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTips.SetActive(false);

        // Status 1 is claimable and status 2 is claimed. Any other status shows progress instead:
        // totalpay 250 against id 600 shows 250/600 and a slider value of about 0.42.
        if (mLogAct.status == 1)
        {
            mDes2.gameObject.SetActive(true);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = true;
            mDes1.transform.parent.gameObject.SetActive(false);
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else if (mLogAct.status == 2)
        {
            mDes1.transform.parent.gameObject.SetActive(true);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "BuyAn/Sum").text = string.Format("[b]{0}/{1}", proxy.mListTPPaySum.totalpay, mLogAct.id);
            PublicFunction.GetComponentByLocalPath<UISlider>(item.gameObject, "BuyAn/Schedule").value = (float)proxy.mListTPPaySum.totalpay / (float)mLogAct.id;
            if (proxy.mListTPPaySum.totalpay == 0)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = false;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = true;
            }
            item.GetComponent<UILabel>().color = new Color(0, 0, 0, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            mDes1.transform.parent.gameObject.SetActive(false);
            mDes2.gameObject.SetActive(false);
            mDes.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        
        BoxCollider[] allBoo = item.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in allBoo)
        {
            UIEventListener Listener = UIEventListener.Get(bc.gameObject);
            Listener.onClick = DealClickUIButton;
            if (bc.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                bc.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitItemData1(GameObject item, int index)
    {
        // Calendar cells are drawn at 0.9 scale.
        item.transform.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        // The Buy and An2 handlers parse this label back to find the cell's row.
        item.GetComponent<UILabel>().text = index.ToString();

        // The cell index must lie within this month's rows, since the list count is mMonDays.
        SignReward mLogAct = GetLoginActRewardList1()[index];
        UISprite mDes1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1");
       
        // Only the first reward is drawn. UIDragScrollView lets a drag that starts on the icon
        // still scroll the calendar.
        GameObject rii = SetPic(mDes1.gameObject, mLogAct.ItemReward[0].id, 20, mLogAct.ItemReward[0].count, IconType.ItemIcon);
        if (rii.GetComponent<UIDragScrollView>() == null)
        {
            rii.AddComponent<UIDragScrollView>();
        }
        BoxCollider mDes2 = PublicFunction.GetComponentByLocalPath<BoxCollider>(item.gameObject, "Buy");
        // Three state overlays are used: An is shown once the day is claimed, An1 while it can be
        // claimed, and An2 is the make-up button. Each is hidden by both deactivating it and
        // shrinking it almost to nothing.
        GameObject mTips = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTips.SetActive(false);

        GameObject mTipsNo = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An1").gameObject;
        mTipsNo.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTipsNo.SetActive(false);

        GameObject mTipsGe = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An2").gameObject;
        mTipsGe.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
        mTipsGe.SetActive(false);
        // The make-up button sits on the cell whose index equals mRewardRecordNum. It appears only
        // while CanQian is above zero.
        if ((int)proxy.mRewardRecordNum == index)
        {
            if (CanQian > 0)
            {
                mTipsGe.transform.localScale = new Vector3(1f, 1f, 1);
                mTipsGe.SetActive(true);
            }
        }

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject.SetActive(false);

        // Reached days enable Buy with An1. If the day is recorded, it flips to the claimed look
        // with An. A record with status 1 on a row with more than one VipTimes entry reopens Buy,
        // unless the player's VIP is below VipTimes[0]. In that case the IcoAn123 button is shown,
        // which asks to go to the VIP window.
        if (mLogAct.Days <= proxy.mRewardRecordNum)
        {
            mDes2.enabled = true;
            mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
            mTipsGe.transform.localScale = new Vector3(1.05f, 1.05f, 1);
            mTips.SetActive(false);
            mTipsNo.SetActive(true);
            for (int i = 0; i < proxy.mListRewardRecord.Count; i++)
            {
                if (proxy.mListRewardRecord[i].day == mLogAct.Days)
                {
                    mDes2.enabled = false;
                    mTips.transform.localScale = new Vector3(1, 1, 1);
                    mTipsGe.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
                    mTips.SetActive(true);
                    mTipsNo.SetActive(false);
                    if (proxy.mListRewardRecord[i].status == 1 && mLogAct.VipTimes.Count > 1)
                    {
                        mDes2.enabled = true;
                        mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
                        mTipsGe.transform.localScale = new Vector3(1.05f, 1.05f, 1);
                        mTips.SetActive(false);
                        mTipsNo.SetActive(true);
                        if (info.vipLevel >= mLogAct.VipTimes[0])
                        {
                            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject.SetActive(false);
                        }
                        else
                        {
                            mTipsGe.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
                            mTipsGe.SetActive(false);
                            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject.SetActive(true);
                            UIEventListener mListener = UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject);
                            mListener.onClick = DealClickUIButton;
                        }
                    }
                    break;
                }
            }
        }
        else
        {
            // Days not yet reached have no active button and no overlay.
            mDes2.enabled = false;
            mTips.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
            mTipsGe.transform.localScale = new Vector3(00.0001f, 00.0001f, 1);
            mTips.SetActive(false);
            mTipsNo.SetActive(false);
        }

        // Rows with more than one VipTimes entry show their VIP requirement as "V" plus
        // VipTimes[0].
        if (mLogAct.VipTimes.Count > 1)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Tips1").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Tips1").text = string.Format("V{0}", mLogAct.VipTimes[0].ToString());
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Tips1").gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 设置物品的Icon图标
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, int count, IconType icon)
    {
        // Reuses a child named BtnIcon as the icon to refresh when one exists; otherwise it passes
        // null and adopts the object GetIconByKey returns. Renaming the result BtnIcon lets the
        // next fill find it and sends its clicks to the tip branch in DealClickUIButton.
        bool isHave = false;
        GameObject mIconObj = null;
        Transform mTransform = objs.transform;
        for (int i = 0; i < mTransform.childCount; i++)
        {
            GameObject child = mTransform.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                mIconObj = Game.GetResourceManager().GetIconByKey(child, id, icon, ph, IconSize.Fine);
                isHave = true; 
            }
        }
        if (isHave == false)
        {
            mIconObj = Game.GetResourceManager().GetIconByKey(mIconObj, id, icon, ph, IconSize.Fine);
        }
        mIconObj.transform.parent = objs.transform;
        mIconObj.transform.localPosition = new Vector3(0, 0, 0);
        mIconObj.transform.localScale = new Vector3(1, 1, 1);
        mIconObj.name = "BtnIcon";
        mIconObj.GetComponent<BoxCollider>().enabled = true;
        UIEventListener Listener = UIEventListener.Get(mIconObj.gameObject);

        Listener.onClick = DealClickUIButton;
        // The reward count is shown on the icon, and the icon is returned so callers can toggle
        // its collider.
        mIconObj.GetComponent<UIIconManager>().SetIconCount(count);
        return mIconObj;
    }

    /// <summary>
    /// 处理UI按键事件
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        // Every button is identified only by GameObject name. Rows share names, so the row comes
        // from the clicked button's parent name or label.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            // The gift record is requested again before every close so other screens read fresh
            // data.
            proxy.SendReqActGiftRecord();
            Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME,false);
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0);
            // If the index fails to parse, rowIndex stays 0 and row 0 is used.
            int rowIndex = 0;
            if (VIPProxy.mRewardRecordType == 1)
            {
                List<GameObject> iconSlots = new List<GameObject>();
                int.TryParse(clickBtn.transform.parent.gameObject.name, out rowIndex);
                // Each tab sends its own request. Tab 1 sends the login day, tab 2 type 3 with the
                // level, tab 3 type 4 with Index rowIndex + 1, tab 4 the fund level and tab 5 the top-up
                // id. itemCoinCollect is then filled from the same row, using the cell's icon
                // slots.
                if (Actbol == 1)
                {
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
                    proxy.SendReqActGetGift((byte)GetLoginActRewardList(1)[rowIndex].Days, itemCoinCollect);
                    RecyclingListRef(GetLoginActRewardList(1)[rowIndex], iconSlots);
                }
                else if (Actbol == 2)
                {
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
                    proxy.SendReqGetLevelGift(3, (byte)GetLevelUpRewardList(3)[rowIndex].Level, itemCoinCollect);
                    RecyclingListRef(GetLevelUpRewardList(3)[rowIndex], iconSlots);
                }
                else if (Actbol == 3)
                {
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon11").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon22").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon33").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon44").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon55").gameObject);
                    proxy.SendReqGetLevelGift(4, rowIndex + 1, itemCoinCollect);
                    RecyclingListRef(GetDailySumPayReward(rowIndex + 1), iconSlots);
                }
                else if (Actbol == 4)
                {
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon11").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon22").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon33").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon44").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon55").gameObject);
                    proxy.SendReqFundReward(ListSTFundReward[rowIndex].level, itemCoinCollect);
                    RecyclingListRef(ListSTFundReward[rowIndex], iconSlots);
                }
                else if (Actbol == 5)
                {
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon11").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon22").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon33").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon44").gameObject);
                    iconSlots.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon55").gameObject);
                    proxy.SendReqGetLoginPaySumReward(proxy.mListTPPaySum.listpaysumstate[rowIndex].id, itemCoinCollect);
                    RecyclingListRef(proxy.mListTPPaySum.listpaysumstate[rowIndex], iconSlots);
                }
            }
            else
            {
                // Take the snapshot before claiming so InitDataPUIWrapContent can show the VIP
                // gain after the refresh.
                OldVip = info.vipLevel;
                OldVipExe = info.vipExp;
                List<GameObject> iconSlots = new List<GameObject>();
                iconSlots.Add(clickBtn.transform.parent.gameObject);
                // The sign-in cell's index comes from its label text. The cell itself is the
                // single start position for the reward effect.
                int.TryParse(clickBtn.transform.parent.gameObject.GetComponent<UILabel>().text, out rowIndex);
                RecyclingListRef(GetLoginActRewardList1()[rowIndex], iconSlots);
                proxy.SendReqActGetGift((byte)GetLoginActRewardList1()[rowIndex].Days, itemCoinCollect);
            }
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            // tid on the clicked icon's UIIconManager selects which tip opens.
            int tipId = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            proxy.OpenTipById(tipId);
        }
        else if (clickBtn.name.Equals("An2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            int rowIndex = 0;
            // The make-up popup is filled for the first reward of the clicked cell. Its cost is
            // SignPayDic's Cost for entry mQian + 1, the next purchase; with mQian 2, entry 3's
            // Cost is shown.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out rowIndex);
            FBI1obj.SetActive(true);
            InitData(GetLoginActRewardList1()[rowIndex].ItemReward[0].id);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "FBI1/Text").text = string.Format(Game.GetLanguageByKey("LingKai1015028"), CanQian, proxy.mGetActPreSign());
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "FBI1/Text1").text = string.Format(Game.GetLanguageByKey("LingKai1015029"), DBStore.instance.SignPayDic()[proxy.mQian + 1].Cost);
        }
        else if (clickBtn.name.Equals("IcoAn123"))
        {
            Game.GetAudioManager().PlayUIAudio(1002, 0);
            // A player below the VIP requirement is asked to confirm; confirming runs JumpToVip.
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LingKai1015049"), JumpToVip);
        }
        else if (clickBtn.name.Equals("BtnDetail"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            HeroSceneWnd.HeroWndData data = new HeroSceneWnd.HeroWndData();
            // Opens the hero detail window for the hero showcased this month.
            data.index = GetLoginActRewardList1()[0].HeroShow;
            data.type = HeroSceneWnd.HeroWndType.Sign;
            Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, data, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("Btn1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            FBI1obj.SetActive(false);
            // The local sign-in count is raised and the calendar redrawn right after the request
            // is sent, so the grid advances before any reply. With no make-up sign-ins left, a
            // localized notice is sent instead.
            if (CanQian > 0)
            {
                proxy.SendReqActPreSign();
                proxy.mRewardRecordNum++;
                InitPropsList(false);
            }
            else
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("LingKai1015050"));
            }
        }
        else if (clickBtn.name.Equals("CloseBtn1"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            FBI1obj.SetActive(false);
        }
        else if (clickBtn.name.Equals("Typ1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            NewMethodTyp1();
        }
        else if (clickBtn.name.Equals("Typ2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            NewMethodTyp2();
        }
        else if (clickBtn.name.Equals("Typ3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            NewMethodTyp3();
        }
        else if (clickBtn.name.Equals("Typ4"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            NewMethodTyp4();
        }
        else if (clickBtn.name.Equals("Typ5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            NewMethodTyp5();
        }
        else if (clickBtn.name.Equals("BtnFund"))
        {
           
            // Fund purchase needs player level 15. Below that, a notice is shown and nothing is
            // sent.
            if (info.level < 15)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Found002"));
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039, 0);
            if (proxy.isBuyFund == false)
            {
                // The text after ':' in RoleBase 150 is parsed as the diamond price and recorded
                // with SetDiamondUse before the buy request goes out.
                RoleBase rb = DBStore.instance.getRoleBase(150);
                if (rb != null)
                {
                    int na = int.Parse(rb.Value.Substring(rb.Value.IndexOf(":") + 1));
                    PlayerProxy mPlayPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    mPlayPro.SetDiamondUse(PlayerProxy.DiamondUse.JIJIN_BUY, 1, na, 0);
                }
             
                VIPProxy.SendReqBuyFund();
            }
        }
        else if (clickBtn.name.Equals("BuyAn"))
        {
            // Clicking a progress bar opens the VIP window with mPanelRechargeSign set true.
            // BtnGoVIP below does the same with it false. Both close this window after requesting
            // the record.
            Game.GetAudioManager().PlayUIAudio(700039, 0);
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
            proxy.SendReqActGiftRecord();
            Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME,false);
        }
        else if (clickBtn.name.Equals("CloseVIPUp"))
        {
            // Only hides the level-up panel.
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            FlyLvLabel.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnGoVIP"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            VIPProxy.mPanelRechargeSign = false;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
            proxy.SendReqActGiftRecord();
            Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME,false);
        }
    }

    /// <summary>
    /// 新手礼包
    /// </summary>
    private void NewMethodTyp1()
    {
        // The selected tab's marker moves to x 70 and the rest to x 60, all taking Case1's y and
        // z.
        Case1.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);

        // Actbol is set before oneSecondRun, so the countdown shows or hides for the new tab right
        // away instead of on the next tick.
        Actbol = 1;
        oneSecondRun();
        Typ.transform.localPosition = Typ1.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("LingKai1015051");
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("LingKai1015051");       
        // Each tab sets its own banner sprite and activates exactly one of the five banner
        // children.
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
 
        PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = null;
    
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = string.Format(Game.GetLanguageByKey("SignUI0004"), proxy.mRewardRecordNum);
        // Tab 1 lists the type 1 login rows through InitItemData.
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, GetLoginActRewardList(1).Count, 2, DealClickUIButton, InitItemData);
        // Fund buttons stay hidden on every tab except tab 4.
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
    }

    /// <summary>
    /// 等级奖励
    /// </summary>
    private void NewMethodTyp2()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);

        Actbol = 2;
        oneSecondRun();
        Typ.transform.localPosition = Typ2.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("LingKai1015053");
        // Tips2 shows the player's current level.
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = string.Format(Game.GetLanguageByKey("LingKai1015052"), info.level);
        // Tab 2 lists the type 3 level rows through InitItemData2.
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, GetLevelUpRewardList(3).Count, 2, DealClickUIButton, InitItemData2);
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner2";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("LingKai1015053");

        string t = proxy.mNGAckActLevelGiftRecord.endtoday.ToString();
        // The end date is shown only when endtoday is positive, with its digits split into year,
        // month and day as in oneSecondRun. This also keeps a zero value from being parsed.
        if (proxy.mNGAckActLevelGiftRecord.endtoday > 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = string.Format(Game.GetLanguageByKey("LingKai1015054"), string.Format(Game.GetLanguageByKey("AdditionalWord32"), int.Parse(t.Substring(0, 4)), int.Parse(t.Substring(4, 2)), int.Parse(t.Substring(6, 2))));
        }
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
    }

    /// <summary>
    /// 进阶不返利
    /// </summary>
    private void NewMethodTyp3()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);

        Actbol = 3;
        oneSecondRun();
        Typ.transform.localPosition = Typ3.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("Global00093");
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = string.Format(Game.GetLanguageByKey("LingKai1015052"), info.level);
        // Tab 3 has one cell per row dated today.
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, mDailySumPayRewardListCount().Count, 2, DealClickUIButton, InitItemData3);
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner3";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("LingKai1015055");
        // Tab 3's end date comes from the second record's endtoday1, under the same positive-value
        // check.
        string t = proxy.mNGAckActLevelGiftRecord1.endtoday1.ToString();
        if (proxy.mNGAckActLevelGiftRecord1.endtoday1 > 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = string.Format(Game.GetLanguageByKey("LingKai1015054"), string.Format(Game.GetLanguageByKey("AdditionalWord32"), int.Parse(t.Substring(0, 4)), int.Parse(t.Substring(4, 2)), int.Parse(t.Substring(6, 2))));
        }
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
    }

    /// <summary>
    /// 个人基金
    /// </summary>
    private void NewMethodTyp4()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);

        Actbol = 4;
        oneSecondRun();
        Typ.transform.localPosition = Typ4.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("Found001");
        // The fund tab clears Tips2 and sizes its list by ListSTFundReward.
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = null;
 
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, ListSTFundReward.Count, 2, DealClickUIButton, InitItemData4);
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner4";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("Found001");

        PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = null;

        // Same button swap as in InitPropsList, so the fund tab shows the right button whichever
        // path draws it.
        if (proxy.isBuyFund == true)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(true);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
        }       
    } 
    /// <summary>
    /// 初始化进阶返钻 是否已经显示
    /// </summary>
    public void InitNewMethodTyp5()
    {
        // Public. The list is refreshed only while tab 5 is shown, so new top-up data never
        // redraws another tab's rows through the current builder.
        if(Actbol==5)
        {
            mGameObjectItems.RefreshList();
        }
    }
    /// <summary>
    /// 进阶返钻
    /// </summary>
    private void NewMethodTyp5()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);

        Actbol = 5;
        oneSecondRun();
        Typ.transform.localPosition = Typ5.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("LoginSumPay00005");
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = null;

        // Before the cumulative top-up data arrives the tab shows zero rows. The layout argument
        // here is 3, unlike the 2 used by the other tabs.
        if (proxy.mListTPPaySum == null)
        {
            PublicFunction.SetPUIWrapContent(mGameObjectItems, false, 0, 3, DealClickUIButton, InitItemData5);
        }
        else
        {
            PublicFunction.SetPUIWrapContent(mGameObjectItems, false, proxy.mListTPPaySum.listpaysumstate.Count, 3, DealClickUIButton, InitItemData5);
        }
        
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner5";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("LoginSumPay00005");

        string t = proxy.mNGAckActLevelGiftRecord1.endtoday1.ToString();
        PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = null;

        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
    }

    /// <summary>
    /// 跳去VIP界面
    /// </summary>
    private void JumpToVip()
    {
        // Request fresh records and close this window before opening the VIP window with
        // mPanelRechargeSign false.
        proxy.SendReqActGiftRecord();
        Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME,false);
        VIPProxy.mPanelRechargeSign = false;
        Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
     
    /// <summary>
    /// Public. Fills the make-up popup's children by name: "Name" gets the title, "Texts" the
    /// description and "Icon" the item icon. The id may be an item or a coin.
    /// </summary>
    public void InitData(int id)
    {
        Dictionary<int, Item> itemDic = DBStore.instance.ItemDic();
        Transform mTansForm = FBI1obj.transform;
        for (int i = 0; i < mTansForm.childCount; i++)
        {
            GameObject child = mTansForm.GetChild(i).gameObject;
            if (child.name == "Name")
            {
                // Ids 10001 to 10005 take their names from fixed item rows instead of their own
                // entries.
                switch (id)//手动设置几个铜钱物品的信息（策划论证是通过有下面这样的方式才能是几个铜钱类型物品的TIP出来）
                {
                    case 10001:
                        child.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemDic[40000085].ItemName));
                        break;
                    case 10002:
                        child.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemDic[40000023].ItemName));
                        break;
                    case 10003:
                        child.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemDic[40000087].ItemName));
                        break;
                    case 10004:
                        child.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemDic[40000024].ItemName));
                        break;
                    case 10005:
                        child.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemDic[40000089].ItemName));
                        break;
                    default:
                        // The item table is checked before the coin table, and colour is then
                        // added to the name by id.
                        if (itemDic.ContainsKey(id))//优先判定是不是物品，因为物品和铜钱在字典查询中都是以物品id为禁止的
                        {
                            child.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemDic[id].ItemName));
                        }
                        else if (DBStore.instance.CoinDic().ContainsKey(id))
                        {
                           child.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(DBStore.instance.CoinDic()[id].CoinName));
                        }
                        PlayerShopWnd.AddColourWithLabel(child.GetComponent<UILabel>(), id);
                        break;
                }
            }
            else if (child.name == "Texts")
            {
 
                // Descriptions depend on ItemType. Type 4 shows the combine count and the
                // resulting hero's name. Type 5 shows the gem's property and value. Type 6 shows
                // the first property of the mount equipment. Any other type formats ItemDes with
                // ItemEffectValue.
                if (itemDic.ContainsKey(id))
                {
                    if (itemDic[id].ItemType == 4)
                    {
                        child.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), DBStore.instance.getItem(id).CombineCount, Game.GetLanguageByKey(DBStore.instance.getHero(DBStore.instance.getItem(id).CombineResult).NameID));
                    }
                    else if (itemDic[id].ItemType == 5)
                    {
                        SanGuo.DB.Gem mGemData = DBStore.instance.getGem(itemDic[id].ItemID);
                        if (mGemData != null)
                        {
                            string mName = CommonDefine.PropertyType(mGemData.PropID).name;
                            child.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey(itemDic[id].ItemDes), Game.GetLanguageByKey(mName) + " +" + mGemData.PropValue);
                        }
                        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(child.gameObject, "Text");
                        // The secondary Text sits 20 units below the printed height of the main
                        // text. For example, a printed height of 48 places it at y −68.
                        mDes.transform.localPosition = new Vector3(0, -child.GetComponent<UILabel>().printedSize.y - 20, 0);
                        mDes.text = Game.GetLanguageByKey(itemDic[id].ItemDes1);
                    }
                    else if (itemDic[id].ItemType == 6)
                    {
                        MountsEquip mGemData = DBStore.instance.getMountsEquip(itemDic[id].ItemID);
                        if (mGemData != null)
                        {
                            MountsEquip mMountsData = DBStore.instance.getMountsEquip(itemDic[id].ItemID);
                            if (mMountsData != null && mMountsData.Prop.Count > 0)
                            {
                                string mName = CommonDefine.PropertyType(mMountsData.Prop[0].id).name;
                                child.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey(itemDic[id].ItemDes), Game.GetLanguageByKey(mName) + " +" + mMountsData.Prop[0].count);
                            }
                        }
                        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(child.gameObject, "Text");
                        mDes.transform.localPosition = new Vector3(0, -child.GetComponent<UILabel>().printedSize.y - 20, 0);
                        mDes.text = Game.GetLanguageByKey(itemDic[id].ItemDes1);
                    }
                    else
                    {
                        child.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey(itemDic[id].ItemDes), itemDic[id].ItemEffectValue);
                        UILabel mDes = PublicFunction.GetComponentByLocalPath<UILabel>(child.gameObject, "Text");
                        mDes.transform.localPosition = new Vector3(0, -child.GetComponent<UILabel>().printedSize.y - 20, 0);
                        mDes.text = Game.GetLanguageByKey(itemDic[id].ItemDes1);
                    }
                }
                else if (DBStore.instance.CoinDic().ContainsKey(id))
                {
                    // Coins show only their localized description.
                    child.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey(DBStore.instance.CoinDic()[id].ItemDes));
                }
            }
            else if (child.name == "Icon")
            {
                // Same reuse-or-create pattern as SetPic, but with a thick icon and the icon type
                // chosen by whether the id is an item or a coin. The collider is disabled, so the
                // popup icon does not open a tip.
                bool isHave = false;
                GameObject mIconObj = null;
                Transform mTransform = child.transform;
                int hq = id;
                for (int j = 0; j < mTransform.childCount; j++)
                {
                    GameObject iconChild = mTransform.GetChild(j).gameObject;
                    if (iconChild.name == "BtnIcon")
                    {
                        if (itemDic.ContainsKey(id))
                        {
                            mIconObj = Game.GetResourceManager().GetIconByKey(iconChild, hq, IconType.ItemIcon, 10, IconSize.Thick);
                        }
                        else if (DBStore.instance.CoinDic().ContainsKey(id))
                        {
                            mIconObj = Game.GetResourceManager().GetIconByKey(iconChild, hq, IconType.CoinIcon, 10, IconSize.Thick);
                        }
                        else
                        {
                            Debug.LogWarning("该物品id不存在，请校对XML表 id = " + id);
                        }
                        isHave = true;
                    }
                }

                if (isHave == false)
                {
                    if (itemDic.ContainsKey(id))
                    {
                         mIconObj = Game.GetResourceManager().GetIconByKey(mIconObj, hq, IconType.ItemIcon, 10, IconSize.Thick);
                    }
                    else if (DBStore.instance.CoinDic().ContainsKey(id))
                    {
                        mIconObj = Game.GetResourceManager().GetIconByKey(mIconObj, hq, IconType.CoinIcon, 10, IconSize.Thick);
                    }
                    else
                    {
                        Debug.LogWarning("该物品id不存在，请校对XML表 id = " + id);
                    }
                }
                mIconObj.transform.parent = child.transform;
                mIconObj.transform.localPosition = Vector3.zero;
                mIconObj.transform.localScale = Vector3.one;
                mIconObj.name = "BtnIcon";
                mIconObj.GetComponent<BoxCollider>().enabled = false;
            }
        }

        // Rebinds every collider in the window, including any created for the popup icon, to
        // DealClickUIButton.
        BoxCollider[] allBoo = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in allBoo)
        {
            UIEventListener Listener = UIEventListener.Get(bc.gameObject);
            Listener.onClick = DealClickUIButton;
        }
        // The hero background keeps its own click handler in calendar mode.
        if (VIPProxy.mRewardRecordType == 0)
        {
            UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/SpriteBG111").gameObject).onClick = OnClick;
        }
    }
}
