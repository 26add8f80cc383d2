/*
 * Runs the elite-stage panel: Init picks the stage records for the sweep, current and locked slots
 * from curBattleID, reads three timing values, wires the buttons and sets up fightComp. While a
 * previous stage is set, Update watches server time and rebuilds the accrued sweep reward icons
 * when the count of finished sweep periods changes. Claiming sends a sweep request, and
 * showSweepRewards later animates the amounts last shown. RefreshRaked builds the raid panel, its
 * get button sends an extort request, and reFreshRaked shows the gift window and rebuilds the
 * panel. Reward icons are named by item ID for OnClickRewardIcon.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 精英副本挂载脚本
/// </summary>
public class HomeChallengeComp : MonoBehaviour
{
    /// <summary>
    /// 是否使用测试环境
    /// </summary>
    public bool useTest;

    /// <summary>
    /// 页面关闭按钮
    /// </summary>
    public GameObject closeObj;

    /// <summary>
    /// 页面关闭按钮灰色部分
    /// </summary>
    public GameObject closeBgObj;

    // 战斗、扫荡、搜寻、掠夺按钮
    public GameObject battleBtn;
    public GameObject sweepBtn;
    public GameObject curUnLockBtn;
    public GameObject lockBtn1;
    public GameObject rakedBtn;
    public GameObject getSweepRewardBtn;

    /// <summary>
    /// Set by Init and sent as value1 when the battle button opens the embattle window.
    /// </summary>
    public int curBattleID;

    /// <summary>
    /// sweepChallenge is the stage before curBattleID and is assigned only when curBattleID is not
    /// 1. While it is null, Update does nothing and the raid button is hidden.
    /// </summary>
    private HomeChallenge curChallenge;
    private HomeChallenge sweepChallenge;
    private HomeChallenge lock1Challenge;
    private HomeChallenge lock2Challenge;

    /// <summary>
    /// 副本奖励展示面板
    /// </summary>
    public GameObject rewardPanel;
    public UIGrid sweepIconGrid;
    public UIGrid battleIconGrid;
    public GameObject closeRewardBtn;
    public GameObject closeRewardBgBtn;
    private ResourceManager mResourceMgr;

    public HomeChallengeFightComp fightComp;

    /// <summary>
    /// 掠夺面板
    /// </summary>
    public GameObject rakedPannel;
    public UIButton getRakedBtn;
    public GameObject rakedCloseBtn;
    public GameObject rakedCloseBgBtn;
    public UIGrid rakedIconGrid;
    public UILabel costLabel;
    public UILabel countLabel;
    public UILabel rakedTitleLabel;
    public UISprite rakedYBIcon;
    public UISprite rakedDJIcon;

    public UILabel mainTitle1;
    public UILabel mainTitle2;

    public UILabel rewardTitle;

    /// <summary>
    /// Timing values parsed in Init. oneSweepTime is the divisor in Update, RefrshSweepCoins and
    /// RefreshRaked, so a zero value throws DivideByZeroException.
    /// </summary>
    private int oneSweepTime;
    private int rakedSweepTime;
    private int sweepMaxTime;
    /// <summary>
    /// Starts at -1 so the first Update after sweepChallenge is set rebuilds the coins, because a
    /// real count is normally 0 or more.
    /// </summary>
    private int lastSweepRefrshCount = -1;
    //各种铜钱
    public GameObject sweepItemsObj;
    public UIGrid sweepCoinGrid;
    public GameObject getSweepItemsObj;
    public UIGrid getSweepCoinGrid;

    /// <summary>
    /// Sweep multiplier stored by RefrshSweepCoins so that showFlyRewards shows the same amounts as
    /// the grid did.
    /// </summary>
    private int xCount_sweep;
    /// <summary>
    /// Raid multiplier stored by RefreshRaked and used by reFreshRaked for the gift amounts.
    /// </summary>
    public int xCount_raked;


    /// <summary>
    /// Gate for the raid get button. It is cleared on each request and set again by Reset 0.1 s
    /// later, so a quick double click sends only one extort request.
    /// </summary>
    private bool isCanRaked = true;
    private Vector3 itemLocalScale = new Vector3(0.8f, 0.8f, 0.8f);




    /// <summary>
    /// Close button handler. AddListeners wires closeBgObj the same way.
    /// </summary>
    private void Start()
    {
        if (closeObj != null)
        {
            UIEventListener.Get(closeObj).onClick = (GameObject go) =>
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLOSE);
                Game.GetUIManager().CloseWnd(HomeChallengeWnd.NAME);
            };
        }
	}
	
	/// <summary>
	/// Polls every frame. The count here is not capped by sweepMaxTime, unlike in RefrshSweepCoins.
	/// Example: oneSweepTime 600 and 1850 s elapsed give 3, so the grid rebuilds only when this
	/// reaches 4. Past the cap, rebuilds keep happening, but the amounts stay capped.
	/// </summary>
	private void Update ()
    {
        if (sweepChallenge != null)
        {
            HomeProxy proxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
            int intervalTime = (int)Game.GetTimeManager().serverTime - proxy.lastSweepGetTime;
            int sweepCount = intervalTime / oneSweepTime;
            if (lastSweepRefrshCount != sweepCount)
            {
                RefrshSweepCoins();
                // This only turns the claim button on. showSweepRewards turns it off after a
                // successful claim.
                if (sweepCount > 0)
                {
                    getSweepRewardBtn.SetActive(true);
                }
                lastSweepRefrshCount = sweepCount;
            }
        }
	}

    /// <summary>
    /// With curBattleID 1 there is no earlier stage: the sweep button is hidden, the current-stage
    /// button takes its position, and lockBtn1 shows stage 2. Otherwise the sweep slot shows stage
    /// curBattleID-1 and the current button shows curBattleID.
    /// </summary>
    public void Init(int curBattleID)
    {
        // int.Parse throws FormatException if a stored value is not an integer.
        oneSweepTime = int.Parse(DBStore.instance.getHomeBase(2).Value);
        rakedSweepTime = int.Parse(DBStore.instance.getHomeBase(11).Value);
        sweepMaxTime = int.Parse(DBStore.instance.getHomeBase(15).Value);
        this.curBattleID = curBattleID;

        if (curBattleID == 1)
        {
            sweepBtn.SetActive(false);
            curUnLockBtn.transform.localPosition = sweepBtn.transform.localPosition;
            curUnLockBtn.SetActive(true);
            lockBtn1.SetActive(true);

            curChallenge = DBStore.instance.getHomeChallenge(curBattleID);
            lock1Challenge = DBStore.instance.getHomeChallenge(curBattleID + 1) as HomeChallenge;
            lock2Challenge = DBStore.instance.getHomeChallenge(curBattleID + 2) as HomeChallenge;

            lockBtn1.GetComponentInChildren<UILabel>().text = "[b]" + Game.GetLanguageByKey(lock1Challenge.PreName);
        }
        else
        {
            sweepBtn.SetActive(true);
            lockBtn1.SetActive(false);
            curUnLockBtn.SetActive(true);

            sweepChallenge = DBStore.instance.getHomeChallenge(curBattleID - 1);
            curChallenge = DBStore.instance.getHomeChallenge(curBattleID) as HomeChallenge;
            lock2Challenge = DBStore.instance.getHomeChallenge(curBattleID + 1) as HomeChallenge;
        }
        battleBtn.SetActive(true);
        curUnLockBtn.GetComponentInChildren<UILabel>().text = "[b]" + Game.GetLanguageByKey(curChallenge.PreName);

        // Safe to repeat on each Init, because assigning onClick replaces the earlier handler
        // instead of adding another one.
        AddListeners();
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        

        // fightComp gets the sweep stage's ShowRandomList only when there is a sweep stage. The
        // titles come from that stage too, or are blanked.
        if (sweepChallenge != null)
        {
            fightComp.Init((int)playerProxy.playerBaseInfo.playerPicID, sweepChallenge.ShowRandomList);
            rakedBtn.SetActive(true);
            mainTitle1.text = "[b]" + Game.GetLanguageByKey(sweepChallenge.PreName);
            mainTitle2.text = "[b]" + Game.GetLanguageByKey(sweepChallenge.Name);
        }
        else
        {
            fightComp.Init((int)playerProxy.playerBaseInfo.playerPicID, null);
            rakedBtn.SetActive(false);
            mainTitle1.text = string.Empty;
            mainTitle2.text = string.Empty;
        }
    }

    /// <summary>
    /// Rebuilds the accrued sweep rewards. The elapsed server time is capped at sweepMaxTime and
    /// divided by oneSweepTime, and each StandAward count is multiplied by the result. Example: cap
    /// 7200, period 600, 9000 s elapsed → 7200/600 = 12, so an award of 5 shows 60. It returns
    /// whether at least one period passed, and Update ignores the result.
    /// </summary>
    private bool RefrshSweepCoins()
    {
        List<Transform> childs = sweepCoinGrid.GetChildList();
        for (int i = 0; i < childs.Count; ++i)
        {
            // DestroyImmediate removes the children at once, so the Reposition below no longer
            // lays them out. Destroy would wait until the end of the frame.
            DestroyImmediate(childs[i].gameObject);
        }
        sweepCoinGrid.Reposition();

        HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        int intervalTime = (int)Game.GetTimeManager().serverTime - homeProxy.lastSweepGetTime;

        if (intervalTime > sweepMaxTime)
            intervalTime = sweepMaxTime;
        int sweepCount = intervalTime / oneSweepTime;
        xCount_sweep = sweepCount;
        for (int i = 0; i < sweepChallenge.StandAward.Count; ++i)
        {
            GameObject go = GameObject.Instantiate(sweepItemsObj) as GameObject;
            go.transform.parent = sweepCoinGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = itemLocalScale;
            go.SetActive(true);

            UISprite sprite = go.GetComponentInChildren<UISprite>();
            UILabel label = go.GetComponentInChildren<UILabel>();

            Item itemInfo = DBStore.instance.getItem(sweepChallenge.StandAward[i].id);
            sprite.atlas = Game.GetResourceManager().GetIconAtlasByKey(itemInfo.ItemIcon);
            sprite.spriteName = itemInfo.ItemIcon;
            label.text = "[b]" + (sweepChallenge.StandAward[i].count * sweepCount).ToString();
        }

        sweepCoinGrid.Reposition();
        if (sweepCount > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 添加监听事件
    /// </summary>
    private void AddListeners()
    {
        // Fetched once here and captured by the sweep and raid handlers below.
        HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;

        // 关闭按钮
        UIEventListener.Get(closeBgObj).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLOSE);
            Game.GetUIManager().CloseWnd(HomeChallengeWnd.NAME);
        };

        // Both the sweep and current-stage buttons open the same reward panel, filled by
        // showChallenge for the chosen stage.
        UIEventListener.Get(sweepBtn).onClick = (GameObject go) =>
        {
            if (sweepChallenge != null)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK_DEFAULT);
                rewardPanel.SetActive(true);
                showChallenge(sweepChallenge);
            }
        };
        UIEventListener.Get(curUnLockBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK_DEFAULT);
            rewardPanel.SetActive(true);
            showChallenge(curChallenge);
        };

        UIEventListener.Get(lockBtn1).onClick = (GameObject go) =>
        {
            if (lock1Challenge != null)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK_DEFAULT);
                rewardPanel.SetActive(true);
                showChallenge(lock1Challenge);
            }
        };

        // Opens the embattle window in home-battle mode for the current stage.
        UIEventListener.Get(battleBtn).onClick = (GameObject go) =>
        {
            if (curChallenge != null)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK);
                EmbattleSceneWnd.OpenEmbattleData emDatas = new EmbattleSceneWnd.OpenEmbattleData();
                emDatas.embattleType = EmbattleProxy.EmbattleType.HomeBattleForm;
                emDatas.value1 = curBattleID;
                Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, false, false, emDatas);
            }
        };

        // 关闭副本奖励展示面板
        UIEventListener.Get(closeRewardBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLOSE);
            rewardPanel.SetActive(false);
        };
        // 关闭副本奖励展示面板灰色部分
        UIEventListener.Get(closeRewardBgBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLOSE);
            rewardPanel.SetActive(false);
        };
        // Sends the claim request. When the window later gets SC_FAMILIES_FAMILYSWEEP, it calls
        // showSweepRewards.
        UIEventListener.Get(getSweepRewardBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK_DEFAULT);

            homeProxy.ReqFamilySweep();
        };

        //掠夺
        UIEventListener.Get(rakedBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK_DEFAULT);
            RefreshRaked(homeProxy); 
        };
        // After the request, HomeChallengeWnd calls reFreshRaked when SC_FAMILIES_FAMILYEXTORT
        // arrives.
        UIEventListener.Get(getRakedBtn.gameObject).onClick = (GameObject go) =>
        {
            if (isCanRaked)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK_DEFAULT);
                homeProxy.ReqFamilyExtort();
                isCanRaked = false;
                StartCoroutine(Reset());
            }
        };

        UIEventListener.Get(rakedCloseBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLOSE);
            rakedPannel.SetActive(false);
        };

        UIEventListener.Get(rakedCloseBgBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLOSE);
            rakedPannel.SetActive(false);
        };
    }

    /// <summary>
    /// 协程修改掠夺请求开关
    /// </summary>
    /// <returns></returns>
    private IEnumerator Reset()
    {
        // Minimum gap between extort requests.
        yield return new WaitForSeconds(0.1f);
        isCanRaked = true;
    }

    /// <summary>
    /// 展示扫荡奖励
    /// </summary>
    public void showSweepRewards()
    {
        // Does nothing unless the proxy's FamilySweepBol flag is true.
        HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        if (homeProxy.FamilySweepBol == true)
        {
            Debug.Log("**********显示扫荡奖励");
            getSweepRewardBtn.SetActive(false);
            showFlyRewards();
        }
    }

    /// <summary>
    /// Clears the collection grid and spawns one item per StandAward entry at scale zero, each
    /// starting its own TweenScale. The grid is repositioned before each laid-out localPosition is
    /// used as the TweenPosition start point. The amounts use xCount_sweep from the last
    /// RefrshSweepCoins.
    /// </summary>
    private void showFlyRewards()
    {
        List<Transform> childs = getSweepCoinGrid.GetChildList();
        foreach (Transform tran in childs)
        {
            DestroyImmediate(tran.gameObject);
        }
        getSweepCoinGrid.Reposition();

        HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        List<GameObject> listObj = new List<GameObject>();
        for (int i = 0; i < sweepChallenge.StandAward.Count; ++i)
        {
            GameObject go = GameObject.Instantiate(getSweepItemsObj) as GameObject;
            go.transform.parent = getSweepCoinGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = new Vector3(0, 0, 0);
            go.SetActive(true);

            go.GetComponent<TweenScale>().enabled = true;
            go.GetComponent<TweenScale>().PlayForward();

            UISprite sprite = go.GetComponentInChildren<UISprite>();
            UILabel label = go.GetComponentInChildren<UILabel>();

            Item item = DBStore.instance.getItem(sweepChallenge.StandAward[i].id);
            sprite.atlas = Game.GetResourceManager().GetIconAtlasByKey(item.ItemIcon);
            sprite.spriteName = item.ItemIcon;
            label.text = "[b]" + (sweepChallenge.StandAward[i].count * xCount_sweep).ToString(); ;

            listObj.Add(go);
        }
        getSweepCoinGrid.Reposition();

        for (int i = 0; i < listObj.Count; ++i)
        {
            StartCoroutine(setScale(listObj[i]));
            listObj[i].GetComponent<TweenPosition>().from = listObj[i].transform.localPosition;
            listObj[i].GetComponent<TweenPosition>().enabled = true;
            listObj[i].GetComponent<TweenPosition>().PlayForward();
        }
    }
    /// <summary>
    /// After 0.7 s, rewinds the item's scale tween and replays it from 1.5 down to 0 over 0.6 s.
    /// </summary>
    private IEnumerator setScale(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        obj.GetComponent<TweenScale>().ResetToBeginning();
        obj.GetComponent<TweenScale>().duration = 0.6f;
        obj.GetComponent<TweenScale>().from = new Vector3(1.5f, 1.5f, 0);
        obj.GetComponent<TweenScale>().to = new Vector3(0, 0, 0);
        obj.GetComponent<TweenScale>().enabled = true;
        obj.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// 掠夺副本奖励
    /// </summary>
    public void reFreshRaked()
    {
        // Runs only when FamilyExtortBol is true. It shows the gift window with each StandAward
        // count times xCount_raked, cast to uint. It then rebuilds the raid panel so the remaining
        // count and cost are current.
        HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;

        if (homeProxy.FamilyExtortBol == true)
        {
            PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

            List<IdCount> list_IdCount = new List<IdCount>();
            for (int i = 0; i < sweepChallenge.StandAward.Count; ++i)
            {
                IdCount idCount = new IdCount();
                idCount.id = (uint)sweepChallenge.StandAward[i].id;
                idCount.count = (uint)(sweepChallenge.StandAward[i].count * xCount_raked);
                list_IdCount.Add(idCount);
            }
            bagProxy.OpenShowGiftWnd(list_IdCount, true, false, Game.GetLanguageByKey("HomeChallenge0039"));
            RefreshRaked(homeProxy);
        }
        
    }

    /// <summary>
    /// Opens and rebuilds the raid panel. Children are destroyed from the last index down, because
    /// DestroyImmediate detaches a child at once and would shift the indices of a forward loop.
    /// </summary>
    private void RefreshRaked(HomeProxy homeProxy)
    {
        rakedPannel.SetActive(true);

        int all = rakedIconGrid.transform.childCount;
        for (int i = all - 1; i >= 0; --i)
        {
            DestroyImmediate(rakedIconGrid.transform.GetChild(i).gameObject);
        }
        rakedIconGrid.Reposition();

        // The remaining-raids label turns red at 0 or below and green otherwise.
        if (homeProxy.leftoverRakedCount <= 0)
        {
            countLabel.color = new Color(1.0f, 0, 0);
        }
        else
        {
            countLabel.color = new Color32(41, 133, 0, 255);
        }

        // uint.Parse throws if a stored value is negative or not a number.
        uint itemID = uint.Parse(DBStore.instance.getHomeBase(6).Value);
        uint YBCount = uint.Parse(DBStore.instance.getHomeBase(7).Value);

        // 优先使用掠夺道具
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // When the bag holds the configured raid item, that item's icon is shown and the label
        // shows how many the player holds. Otherwise the currency icon is shown with the amount
        // from the table.
        if (playerBagProxy.packItems.ContainsKey(itemID) == true && playerBagProxy.packItems[itemID].serverInfo.count > 0)
        {
            // 因为现在策划使用的道具是各种十二个月份，所以道具资源的命名也是Icon10，Icon11，Icon12.......
            // 以后如果这个道具需要更换了。那么就只需要改base表，并且保证图片以Icon+编号 能拿到资源
            string icon = "Icon" + itemID;
            UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(icon);
            // If no atlas matches the icon key, rakedDJIcon keeps its old sprite but is still
            // shown.
            if (atlas != null)
            {
                rakedDJIcon.atlas = atlas;
                rakedDJIcon.spriteName = icon;
            }
            rakedYBIcon.gameObject.SetActive(false);
            rakedDJIcon.gameObject.SetActive(true);
            costLabel.text = "[b]" + string.Format("{0}", playerBagProxy.packItems[itemID].serverInfo.count);
        }
        else
        {
            costLabel.text = "[b]" + YBCount.ToString();
            rakedYBIcon.gameObject.SetActive(true);
            rakedDJIcon.gameObject.SetActive(false);
        }
        // Example: rakedSweepTime 28800 and oneSweepTime 600 give 48, so an award of 5 shows 240.
        int sweepCount = rakedSweepTime / oneSweepTime;
        xCount_raked = sweepCount;

        for (int i = 0; i < sweepChallenge.StandAward.Count; ++i)
        {
            GameObject icon = IconManager.GetInstance().GetIconByKey(null, sweepChallenge.StandAward[i].id,
                IconType.ItemIcon, 10, IconSize.Fine);
            icon.transform.parent = rakedIconGrid.transform;
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = itemLocalScale;
            icon.SetActive(true);

            icon.GetComponent<UIIconManager>().SetIconCount(sweepChallenge.StandAward[i].count * sweepCount);
            icon.GetComponent<UIIconManager>().SetIconQuantity((sweepChallenge.StandAward[i].count * sweepCount).ToString());
            icon.GetComponent<UIIconManager>().ActiveIconName(false);
            icon.name = sweepChallenge.StandAward[i].id.ToString();
            UIEventListener.Get(icon).onClick = OnClickRewardIcon;
        }
        rakedIconGrid.enabled = true;
        rakedIconGrid.Reposition();

        // rakedSweepTime / 3600 uses integer division. For example, 28800 gives 8, and any
        // remainder is dropped.
        rakedTitleLabel.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0006", rakedSweepTime / 3600);
        countLabel.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0001", homeProxy.leftoverRakedCount);
    }

    /// <summary>
    /// Fills the reward panel for a stage: FirstPassAward icons go to sweepIconGrid and StandAward
    /// icons to battleIconGrid, with unscaled counts. Both grids are repositioned once, after the
    /// old icons are destroyed and the new ones added.
    /// </summary>
    private void showChallenge(HomeChallenge challenge)
    {
        rewardTitle.text = "[b]" + Game.GetLanguageByKey(challenge.PreName);

        List<Transform> childs = sweepIconGrid.GetChildList();
        for (int i = 0; i < childs.Count; ++i)
        {
            DestroyImmediate(childs[i].gameObject);
        }

        childs = battleIconGrid.GetChildList();
        for (int i = 0; i < childs.Count; ++i)
        {
            DestroyImmediate(childs[i].gameObject);
        }

        for (int i = 0; i < challenge.FirstPassAward.Count; ++i)
        {
            GameObject icon = IconManager.GetInstance().GetIconByKey(null, challenge.FirstPassAward[i].id,
                IconType.ItemIcon, 10, IconSize.Fine);
            icon.transform.parent = sweepIconGrid.transform;
          
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = itemLocalScale;
            icon.SetActive(true);

            icon.GetComponent<UIIconManager>().SetIconCount(challenge.FirstPassAward[i].count);
            icon.GetComponent<UIIconManager>().SetIconQuantity(challenge.FirstPassAward[i].count.ToString());
            icon.GetComponent<UIIconManager>().ActiveIconName(false);
            icon.name = challenge.FirstPassAward[i].id.ToString();
            UIEventListener.Get(icon).onClick = OnClickRewardIcon;
        }

        // 一星通关奖励
        for (int i = 0; i < challenge.StandAward.Count; ++i)
        {
            GameObject icon = IconManager.GetInstance().GetIconByKey(null, challenge.StandAward[i].id,
                IconType.ItemIcon, 10, IconSize.Fine);
            icon.transform.parent = battleIconGrid.transform;
 
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = itemLocalScale;
            icon.SetActive(true);

            icon.GetComponent<UIIconManager>().SetIconCount(challenge.StandAward[i].count);
            icon.GetComponent<UIIconManager>().SetIconQuantity(challenge.StandAward[i].count.ToString());
            icon.GetComponent<UIIconManager>().ActiveIconName(false);
            icon.name = challenge.StandAward[i].id.ToString();
            UIEventListener.Get(icon).onClick = OnClickRewardIcon;
        }
        
        sweepIconGrid.Reposition();
        battleIconGrid.Reposition();
    }

    /// <summary>
    /// The icon's name holds the item ID. A name that does not parse, or parses to 0 or less, is
    /// ignored, and the tip opens only if the VIP proxy is found.
    /// </summary>
    public void OnClickRewardIcon(GameObject go)
    {
        int goodsID = 0;
        int.TryParse(go.name, out goodsID);
        if (goodsID > 0)
        {
            VIPProxy vip = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vip != null)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLICK_DEFAULT);
                vip.OpenTipById(goodsID);
            }
        }
    }
}
