/*
 * Runs the limited-time recruit panel. Init takes the server's event info, stores the one- and
 * ten-draw diamond prices and sorts the milestone boxes by draw count. It then fills the
 * countdown, the featured hero's portrait, stars and troop icon, the player's rank and the ranking
 * list. Update ticks the countdown each frame and closes the recruit window once it runs out. The
 * draw buttons check diamonds, record the spend and send one request guarded by sendNews.
 * ShowHeroModleWnd takes the result, clears that guard, refreshes the labels and boxes, and plays
 * the one- or ten-hero reveal. Box state lives in activeReward, which HandleBox turns into chest
 * sprites, shake tweens and the progress slider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class LimitRecruitWndComponent : MonoBehaviour
{

    public GameObject m_close;
    public UI_HeroSkillDetailed m_skillDetail;
    public Transform m_skillList;
   
    public UILabel m_time;
    public UILabel m_curTime;//当前活动总次数
    public LimitRecruitBox limitRecruitbox;
    /// <summary>
    /// Diamond prices from the info message. Init copies them to the parent window, and RefreshDia
    /// and both click handlers compare them with the player's diamonds.
    /// </summary>
    private int m_tenUse;
    private int m_oneUse;

    public UISlider m_slider;
    public UIGrid m_grid;
    public GameObject m_boxItem;

    public UIGrid starGrid;
    public UILabel m_title;
    public UITexture heroRenTex;
    public Camera heroCamara;
    private int day;
    public UILabel diaUseOne;
    public UILabel diaUseTen;
    /// <summary>
    /// Stays false until Init runs, so Update neither counts down nor closes anything before the
    /// server's timeout has arrived.
    /// </summary>
    private bool isInfoGet = false;
    /// <summary>
    /// Seconds left, kept as a float so Time.deltaTime can be subtracted each frame; Init replaces
    /// the starting value with msg.timeoutsec.
    /// </summary>
    private float countDown = 100;
    /// <summary>
    /// Set by OnClickBox. ShowBoxAward uses clickBoxIndex to mark that entry of activeReward as
    /// claimed.
    /// </summary>
    public int clickBoxId = 0;
    public int clickBoxIndex;
    public UILabel purpleTimeLable;
    public UILabel heroPositioning;
    public GameObject oneBtn;
    public GameObject tenBtn;

    private uint activeHeroID;
    public int type;
    private Dictionary<int, BoxData> boxDic = new Dictionary<int, BoxData>();
    private string heroName = string.Empty;

    List<int> skillListTid = new List<int>();
    public UITexture heroSpr;
    //分享

    public GameObject oneTenShare;
    public GameObject main;
    public GameObject one;
    public GameObject ten;
    public Camera shareCamera;

    //君主图标
    public UISprite armsIcon;

    //领取积分需求
    public UILabel needRecruitTime;
    //我的排名
    public UILabel myRank;

    //同一批号
    public PUIWrapContent Wrap;

    /// <summary>
    /// Scale given to every reward icon cloned into a leaderboard row.
    /// </summary>
    private Vector3 itemLocalScale = new Vector3(0.43f, 0.43f, 0.43f);

    void Update()
    {
        // Nothing happens before Init; after it, each frame either redraws the time or, once the
        // time is below zero, runs the close path.
        if (isInfoGet)
        {
            if (countDown < 0)
            {
                //更新一下,关闭按钮状态
                PromotionsProxy promotionPxoxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
                // The guard means only an existing entry is switched off; assigning through the
                // indexer alone would add a new key.
                if (promotionPxoxy.PromotionISOpenDic.ContainsKey((int)ConfigAldanor.PROMOTION_FUNCTION.ACITVEID))
                {
                    promotionPxoxy.PromotionISOpenDic[(int)ConfigAldanor.PROMOTION_FUNCTION.ACITVEID] = false;
                }
                Facade.Instance.SendNotification(2097176);

                Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME, false);
                // The main scene root may have been hidden while the recruit window was open, so
                // it is reactivated only if it is currently inactive.
                MainSceneWnd wnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (wnd != null && wnd.WndRootGameobject.activeInHierarchy == false)
                {
                    wnd.WndRootGameobject.SetActive(true);
                }
            }
            else
            {
                countDown -= Time.deltaTime;
                // The cast truncates to whole seconds, so 65.7 seconds left is passed to the
                // formatter as 65.
                m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
        }
    }

    void Start()
    {

        // The portrait stays hidden with no texture until OnFinishHeroTexture2D has the loaded
        // texture and turns it back on.
        heroSpr.gameObject.SetActive(false);
        heroSpr.mainTexture = null;
        UIEventListener.Get(oneBtn).onClick = OnClickOneBtn;
        UIEventListener.Get(tenBtn).onClick = OncClickTenBtn;
        // The close button plays its sound, closes the recruit window and brings back the main
        // scene root if it was hidden.
        UIEventListener.VoidDelegate backlistener = delegate(GameObject go)
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
            
            Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME, false);
            MainSceneWnd wnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (wnd != null && wnd.WndRootGameobject.activeInHierarchy == false)
            {
                wnd.WndRootGameobject.SetActive(true);
            }
        };
        UIEventListener.Get(m_close).onClick = backlistener;        
    }



    public void Init(GSTAckLegendRecruitInfo msg)
    {
        // The prices arrive as unsigned values and are cast to int so they can be compared with
        // the diamond count.
        m_oneUse = msg.onceprice;
        m_tenUse = msg.tenprice;

        HeroRecruitProxy heroProxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
       
        // The list is the proxy's own instance, not a copy, so the sort here and the status change
        // in ShowBoxAward also change what the proxy holds.
        activeReward = heroProxy.activelastReward;
        // Sorts ascending by boxid. For example, boxes 50, 10, 30 become 10, 30, 50, which gives
        // sCount 10 and maxCount 50. At least one box is needed, because the last index is read.
        activeReward.Sort(sortReward);

        maxCount = activeReward[activeReward.Count - 1].boxid;
        sCount = activeReward[0].boxid;
        // Passes the prices up to an enclosing HeroRecruitWndComponent when there is one.
        HeroRecruitWndComponent wnd = gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        if (wnd != null)
        {
            wnd.m_tenUseAc = m_tenUse;
            wnd.m_oneUseAc = m_oneUse;
        }

        countDown = msg.timeoutsec;
        isInfoGet = true;
        activeHeroID = msg.heroid ;
        Hero heroPro = DBStore.instance.getHero((int)activeHeroID);
        // When the hero id has no row in the local table, a fixed hero id is used so that the
        // later lookups find a row.
        if(heroPro == null)
        {
            activeHeroID = 10010002;
        }             
        m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
        Hero hero = DBStore.instance.getHero((int)activeHeroID);
        if (hero != null)
        {
            m_title.text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000002"), Game.GetLanguageByKey (hero.NameID));
            heroName = Game.GetLanguageByKey(hero.NameID);
        }                 
       


        RefreshDia();
        RefreshPurpleTimes();
        Hero heroMesg = DBStore.instance.getHero((int)activeHeroID);
        if (heroMesg != null)
        {
            ShowHeroIcon(heroMesg.AngerIcon);          

        }        
        RefreshStarAndHeroPosition();
        string totalCount = "--";

        // A total of zero is shown as "--" instead of 0.
        if (msg.totalPickCount != 0)//不是首次玩
        {
            totalCount = msg.totalPickCount.ToString();
        }

        
        m_curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), totalCount) ;

        int myRanking = getMyRanking();
        // Rank 0 means the player's id is not in the rank list. It is shown as a grey "--" in a
        // larger font; a real rank uses brown text at size 25.
        if (myRanking == 0)
        {
            myRank.fontSize = 30;
            myRank.text = "[787878][b]--";
        }
        else
        {
            myRank.fontSize = 25;
            myRank.text = "[68411E][b]" + myRanking;
        }

        int rankLimitScore = msg.ranklimitscore;

        needRecruitTime.text = string.Format(Game.GetLanguageByKey("Legend00003"), rankLimitScore);


        // Creates one recycled row for each rank-award entry; InitItemData fills a row whenever it
        // is shown.
        PublicFunction.SetPUIWrapContent(Wrap, false, heroProxy.rankAward.Count, 4, null, InitItemData);
        

    }

    private int getMyRanking()
    {
        // A linear search over the proxy's ranked user ids. It returns the player's 1-based
        // position, so third in the list gives 3, and 0 when the id is absent.
        int myResult = 0;

        HeroRecruitProxy recruitProxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        
        for(int i=0;i<recruitProxy.rankID.Count;i++)
        {
            if (playerProxy.playerBaseInfo.userID == recruitProxy.rankID[i])
            {
                return myResult = i + 1;
            }
        }
        return myResult;
    }

    //初始化排行榜
    private void InitItemData(GameObject item, int index)
    {
        // Called by the wrap content with a row object and its index into rankAward. Row objects
        // are reused for different indexes, so the old award icons are removed first.
        HeroRecruitProxy heroProxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        //levelLable
        UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Level");
        UISprite levelTop = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "levelTop");
        UISprite iconSrp = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");

        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");

        UIGrid awardGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(item.gameObject, "awardGrid");

        UILabel curTime = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "curTime");


        #region 清理
        List<Transform> child = awardGrid.GetChildList();
        foreach (Transform oldIcon in child)
        {
            // Destroy only takes effect at the end of the frame. Unparenting first keeps
            // Reposition from still laying out the icons that are being removed.
            oldIcon.parent = null;
            GameObject.Destroy(oldIcon.gameObject);
        }
        awardGrid.Reposition();
        #endregion



        // The first three rows show a medal sprite chosen by the entry's rank value, not by its
        // index. Any other rank value leaves the sprite as it was.
        if (index < 3)
        {
            level.gameObject.SetActive(false);
            levelTop.gameObject.SetActive(true);
            switch (heroProxy.rankAward[index].rank)
            {
                case 1:
                    levelTop.spriteName = "Sanguo_UI_Bleitai_nb1";
                    break;
                case 2:
                    levelTop.spriteName = "Sanguo_UI_Bleitai_nb2";
                    break;
                case 3:
                    levelTop.spriteName = "Sanguo_UI_Bleitai_nb3";
                    break;
                default:
                    break;
            }
        }
        else
        {
            level.gameObject.SetActive(true);
            levelTop.gameObject.SetActive(false);
            level.text = string.Format("[b]{0}", heroProxy.rankAward[index].rank);
        }

        string countFord = "--";

        // rankAward can have more rows than there are ranked players. Rows past rankID's count
        // show a grey "--" and hide the count. rankList and rankRoleInfo are read at the same
        // index as rankID.
        if (heroProxy.rankID.Count > index)
        {
            name.fontSize = 16;

            curTime.gameObject.SetActive(true);
            countFord = (heroProxy.rankList[index].count) .ToString();
            curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), countFord);

            // When rankRoleInfo is empty, the name is left blank even though a count is shown.
            if (heroProxy.rankRoleInfo.Count != 0)
            {
                name.text = "[6A412D][b]" + heroProxy.rankRoleInfo[index].roleName;
            }
            else
            {
                name.text = string.Empty;
            }

        }
        else
        {
            curTime.gameObject.SetActive(false);
            name.fontSize = 30;
            name.text = "[b][787878]--";
        }

        // For each award, the row's template Icon is cloned, given the item icon and count through
        // SetPic, parented under awardGrid at the shared small scale, and then activated.
        for (int i = 0; i < heroProxy.rankAward[index].award.Count; i++)
        {
            GameObject awardIcon = GameObject.Instantiate(iconSrp.gameObject) as GameObject;

            SetPic(awardIcon, (int)heroProxy.rankAward[index].award[i].id, 20, (int)heroProxy.rankAward[index].award[i].count, IconType.ItemIcon);
            awardIcon.transform.parent = awardGrid.transform;
            awardIcon.transform.localPosition = Vector3.zero;
            awardIcon.transform.localScale = itemLocalScale;
            awardIcon.SetActive(true);
            
        }

        awardGrid.Reposition();

        
    }

    private GameObject SetPic(GameObject objs, int id, int depth, int count, IconType icon)
    {
        // Reuses a child named BtnIcon when objs has one; if several exist, the last one wins.
        // Otherwise it asks the resource manager for an icon, passing null. Either way the icon is
        // parented and reset, and it is renamed BtnIcon so a later call finds it. It is then made
        // clickable and given the count. depth is passed through unchanged.
        Transform objsTran = objs.transform;
        GameObject iconObj = null;
        bool isChild = false;
        for (int i = 0; i < objsTran.childCount; i++)
        {
            GameObject child = objsTran.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                iconObj = Game.GetResourceManager().GetIconByKey(child, id, icon, depth);
                isChild = true;
            }
        }
        if (!isChild)
        {
            iconObj = Game.GetResourceManager().GetIconByKey(iconObj, id, icon, depth);
        }
        iconObj.transform.parent = objs.transform;
        iconObj.transform.localPosition = new Vector3(0, 0, 0);
        iconObj.transform.localScale = new Vector3(1, 1, 1);
        iconObj.name = "BtnIcon";
        // The icon must carry a BoxCollider and a UIIconManager. UIDragScrollView lets a drag that
        // starts on the icon still scroll the list.
        iconObj.GetComponent<BoxCollider>().enabled = true;
        iconObj.AddComponent<UIDragScrollView>();
        UIEventListener listen = UIEventListener.Get(iconObj.gameObject);
        listen.onClick = DealClickUIButton;
        iconObj.GetComponent<UIIconManager>().SetIconCount(count);
        return iconObj;
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        // Opens the item tip for the tid stored on the clicked icon's UIIconManager.
        VIPProxy vipPxoxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        int tid = clickBtn.GetComponent<UIIconManager>().tid;
        Game.GetAudioManager().PlayUIAudio(1001);
        vipPxoxy.OpenTipById(tid);
   
    }

    void ShowHeroIcon(string iconName)
    {
        // The load is asynchronous, so the portrait appears only when OnFinishHeroTexture2D runs.
        Game.GetResourceManager().LoadTexture2D(iconName, OnFinishHeroTexture2D);
    }

    void OnFinishHeroTexture2D(string key, UnityEngine.Object obj, object userData)
    {
        // The portrait is shown even when the load returned null. In that case it keeps its
        // current texture, which is none after Start.
        if (obj != null)
        {
            heroSpr.mainTexture = obj as Texture2D;
        }
        heroSpr.gameObject.SetActive(true);
    }

    private void RefreshStarAndHeroPosition()
    {
        Hero hero = DBStore.instance.getHero((int)activeHeroID);
        // This repeats the fixed fallback hero, because Init may have left an id with no table
        // row.
        if (hero == null)
            hero = DBStore.instance.getHero(10010002);//这里不能从model上获得信息，直接设置一个固定英雄

        heroPositioning.text = Game.GetLanguageByKey(hero.SpecialDesID);

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        RoleBase isOpenArm = DBStore.instance.getRoleBase((int)RoleBaseID.FIDT_9ARM_SYSTEM);

        int armOpenLevel = 0;
        // The unlock level is parsed from the role-base value. If parsing fails, armOpenLevel
        // stays 0 and every player level passes.
        int.TryParse(isOpenArm.Value, out armOpenLevel);

        if (playerProxy.level >= armOpenLevel)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

            // Uses the troop level of the player's own copy of the hero when it has been
            // recruited, and level 1 otherwise.
            int armLevel = 1;
            if (heroProxy.GetRecruitHero((ulong)(hero.HeroID)) != null)
                armLevel = heroProxy.GetRecruitHero((ulong)(hero.HeroID)).GetHeroArms.GetLevel;

            Arms arms = DBStore.instance.getArmsbyTypeAndLevel(hero.ArmType, armLevel);
            if (arms != null && armsIcon != null)
            {
                armsIcon.spriteName = arms.ArmIcon;
                armsIcon.gameObject.SetActive(true);
            }
        }
        else
        {
            armsIcon.gameObject.SetActive(false);
        }


        // If the hero's star count reaches the number of star children, all are shown. Otherwise
        // stars are lit from the last child backwards. For example, with 5 children and 3 stars,
        // children 4, 3 and 2 are active and 1 and 0 are hidden.
        int startCount = hero.StartStar;
        int max = starGrid.transform.childCount;
        for (int i = 0; i < max; i++)
        {
            if (startCount >= max)
                starGrid.transform.GetChild(i).gameObject.SetActive(true);
            else if (i < startCount)
                starGrid.transform.GetChild(max - 1 - i).gameObject.SetActive(true);
            else
                starGrid.transform.GetChild(max - 1 - i).gameObject.SetActive(false);
        }
        starGrid.Reposition();
    }

    public void ShowHeroModleWnd(GSTAckLegendRecruit msg)
    {
        // Handles the draw result. It refreshes the total, diamonds and boxes from the proxy,
        // clears sendNews so another draw can be sent, and hides the main panel. It copies each
        // reward into an NGTRecruitHero and starts the reveal chosen by msg.type; only types 1 and
        // 10 start one.
        bool twoType = true;
        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        m_curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), proxy.activeTotalPickCount.ToString());

        RefreshDia();
        RefreshPurpleTimes();
        sendNews = false;
        main.SetActive(false);
        List<NGTRecruitHero> rewardHeroes = new List<NGTRecruitHero>();
        for (int i = 0; i < msg.rewardlist.Count; i++)
        {
            NGTRecruitHero data = new NGTRecruitHero();         
            data.count = msg.rewardlist[i].count;
            data.status = (byte)msg.rewardlist[i].changed;
            data.tid = msg.rewardlist[i].heroid;
            data.type = (byte)msg.rewardlist[i].type;
            rewardHeroes.Add(data);
        }
        // The results are kept in fields because the reveal coroutines read them only after their
        // delay.
        backInfo = rewardHeroes;
        isevent_back = twoType;
        if (msg.type == 1)
        {
            one.SetActive(true);
            StartCoroutine(InitCurHeroListAndShowOne());          
        }
        else if (msg.type == 10)
        {
            ten.SetActive(true);
            StartCoroutine(InitCurHeroListAndShowTen());
        }
       
    }

    /// <summary>
    /// 延迟0.01秒调用，使背景图先加载显示出来
    /// </summary>
    /// <returns></returns>
    IEnumerator InitCurHeroListAndShowOne()
    {
        yield return new WaitForSeconds(0.01f); 
        // The single reveal shows only the first result, at index 0.
        one.GetComponent<ShowOneHeroWndComponent>().ShowOne(backInfo[0], isevent_back, 0);
    }

    IEnumerator InitCurHeroListAndShowTen()
    {
        // Needs at least ten results in backInfo. The first five and the last five are shuffled
        // separately, so a hero never moves between halves. curHeroList is then rebuilt as the
        // front half followed by the back half.
        List<NGTRecruitHero> frontHeroList = new List<NGTRecruitHero>();
        List<NGTRecruitHero> behindHeroList = new List<NGTRecruitHero>();      
        for (int i = 0; i < 10; i++)
        {
            if (i < 5)
            {
                frontHeroList.Add(backInfo[i]);               
            }
            else
            {
                behindHeroList.Add(backInfo[i]);                
            }
        }
        Reshuffle(frontHeroList);
        // The wait puts a frame between the two shuffles. Each shuffle builds a time-seeded
        // Random, so the two are unlikely to share a seed and give the same permutation.
        yield return new WaitForSeconds(0.001f);
        Reshuffle(behindHeroList);
        if (curHeroList.Count != 0)
            curHeroList.Clear();

        for (int i = 0; i < frontHeroList.Count; i++)
        {
            curHeroList.Add(frontHeroList[i]);
        }
        for (int j = 0; j < behindHeroList.Count; j++)
        {
            curHeroList.Add(behindHeroList[j]);
        }

        ten.GetComponent<ShowTenHeroWndComponent>().ShowTen(curHeroList, isevent_back);
        
    }

    /// <summary>
    /// 洗牌函数
    /// 通过随机交换的方式可以比较理想的break掉原有的连续性
    /// </summary>
    void Reshuffle(List<NGTRecruitHero> cards)
    {
        // 洗牌算法
        System.Random random = new System.Random();
        // A Fisher–Yates pass over exactly five cards: at step j, a random index in 0..4-j is
        // swapped into slot 4-j. For example, j=0 picks any of 0..4 for slot 4, and j=4 always
        // leaves slot 0 in place.
        for (int j = 0; j < 5; ++j)
        {
            // 随机找两张牌做交换
            int index = random.Next(0, 5 - j);
            NGTRecruitHero temp = cards[index];
            cards[index] = cards[4 - j];
            cards[4 - j] = temp;
        }
    }

    
    public void ShowBoxAward()
    {
        // Runs after a box reward is claimed. It plays the reward animation, sets the clicked
        // entry's status to 2 and redraws the boxes through RefreshPurpleTimes. The bounds check
        // covers a clickBoxIndex that lies past the list.
        Game.GetAudioManager().PlayUIAudio(700009);
        limitRecruitbox.ShowGetRewardAnim();
        if (activeReward.Count > clickBoxIndex)
        {
            activeReward[clickBoxIndex].status = 2;
        }
        RefreshPurpleTimes();
    }

    public void RefreshDia()
    {
        PlayerProxy propxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Prices are gold when affordable and red when not. For example, with 250 diamonds and
        // prices 100 and 900, the one-draw shows a gold 100 and the ten-draw a red 900.
        if (propxy.diamond >= m_oneUse)
        {
            diaUseOne.text = "[b][ffdb00]" + m_oneUse;
        }
        else
        {
            diaUseOne.text = "[b][ff0000]" + m_oneUse;
        }

        if (propxy.diamond >= m_tenUse)
        {
            diaUseTen.text = "[b][ffdb00]" + m_tenUse;
        }
        else
        {
            diaUseTen.text = "[b][ff0000]" + m_tenUse;
        }
    }


    /// <summary>
    /// Number of draws behind the countdown text: draws left = tenRecruitCount - activePurpleTime.
    /// </summary>
    int tenRecruitCount = 10;
    public List<TLegendRecruitBox> activeReward = new List<TLegendRecruitBox>();

    public void RefreshPurpleTimes()//甄姬必得10次
    {
        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        // For example, activePurpleTime 9 leaves 1 and uses the single-draw wording with the hero
        // name; 6 leaves 4 and uses the other text. The method ends by redrawing boxes and slider,
        // so every caller refreshes both.
        int purpleTimes = tenRecruitCount - proxy.activePurpleTime;
        if (purpleTimes == 1)
        {
            purpleTimeLable.text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000013"), heroName );
        }
        else
        {
            purpleTimeLable.text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000007"), purpleTimes.ToString(), heroName);
        }
        HandleBox(proxy.activeRecInfo);
    }

    void HandleTwoSure()
    {
        // Callback for the not-enough-diamonds prompt. When PlayerInfoCheck returns true, it sets
        // the static recharge flag and then opens the VIP window.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true);
        }
    }

    List<NGTRecruitHero> curHeroList = new List<NGTRecruitHero>();
    /// <summary>
    /// Results of the latest draw, filled by ShowHeroModleWnd.
    /// </summary>
    private List<NGTRecruitHero> backInfo = new List<NGTRecruitHero>();
    /// <summary>
    /// Blocks a second draw request until ShowHeroModleWnd receives the result.
    /// </summary>
    bool sendNews = false;
    /// <summary>
    /// Largest and smallest box thresholds after the sort in Init. The slider uses sCount as the
    /// start of its first segment and maxCount as the full mark.
    /// </summary>
    private float maxCount;
    private float sCount;
    bool isevent_back = false;

    void HandelSkill()
    {
        // Slots below LimitRecruitType.SkillLevel get Skill icons and slots at or above it get
        // gift-prop icons. Both are limited by the number of child slots, and both use
        // OnClickSkill.
        Hero heroPro = DBStore.instance.getHero((int)activeHeroID);
        if (heroPro != null)
        {
            for (int i = 0; i < skillListTid.Count; i++)
			{
				if(i >= (int)LimitRecruitType.SkillLevel && i < m_skillList.childCount)//7个礼包技能
				{
					HeroGiftProp skillPro = SanGuo.DB.DBStore.instance.getHeroGiftProp (skillListTid[i]);
					m_skillList.GetChild(i).GetComponent<UISprite>().spriteName = skillPro.Icon;
					UIEventListener.Get(m_skillList.GetChild(i).gameObject).onClick = OnClickSkill;
				}
				else if(i < m_skillList.childCount && i < (int)LimitRecruitType.SkillLevel)//3个英雄技能
				{
					Skill skillPro = SanGuo.DB.DBStore.instance.getSkill (skillListTid[i]);
					m_skillList.GetChild(i).GetComponent<UISprite>().spriteName = skillPro.Icon;
					UIEventListener.Get(m_skillList.GetChild(i).gameObject).onClick = OnClickSkill;
				}
			}  
        }
    }

    void HandleBoxSliderState(GSTAckLegendRecruitInfo data)
    {       
        // Maps the total draw count onto the slider piece by piece; each gap between neighbouring
        // boxes gets an equal share w = 1/(n-1). For example, boxes 10, 30, 60, 100, 150, 200 give
        // w = 0.2, and 45 draws gives 0.2*(1+(45-30)/(60-30)) = 0.3. The branches read up to
        // activeReward[5].
        float w = 1 / (float)(activeReward.Count - 1);
        if ((float)data.totalPickCount <= (float)activeReward[0].boxid)
        {
            m_slider.value = 0f;
        }
        else if ((float)data.totalPickCount <= (float)activeReward[1].boxid)
        {
            m_slider.value = (float)w * (((float)data.totalPickCount - sCount) / ((float)activeReward[1].boxid - sCount));
        }
        else if ((float)data.totalPickCount <= (float)activeReward[2].boxid)
        {
            m_slider.value = (float)w * (1 + (((float)data.totalPickCount - (float)activeReward[1].boxid) / ((float)activeReward[2].boxid - (float)activeReward[1].boxid)));
        }
        else if ((float)data.totalPickCount <= (float)activeReward[3].boxid)
        {
            m_slider.value = (float)w * (2 + (((float)data.totalPickCount - (float)activeReward[2].boxid) / ((float)activeReward[3].boxid - (float)activeReward[2].boxid)));
        }
        else if ((float)data.totalPickCount <= (float)activeReward[4].boxid)
        {
            m_slider.value = (float)w * (3 + (((float)data.totalPickCount - (float)activeReward[3].boxid) / ((float)activeReward[4].boxid - (float)activeReward[3].boxid)));
        }
        else if ((float)data.totalPickCount <= (float)activeReward[5].boxid)
        {
            m_slider.value = (float)w * (4 + (((float)data.totalPickCount - (float)activeReward[4].boxid) / ((float)activeReward[5].boxid - (float)activeReward[4].boxid)));
        }
        else if ((float)data.totalPickCount >= maxCount)
        {
            // Past the sixth box, the slider is set to full only once the total reaches maxCount.
            m_slider.value = 1;
        }
    }

	void HandleBox(GSTAckLegendRecruitInfo data){
		
		
		// index is 1-based and follows the sorted order; it chooses the chest sprite group
		// (positions 1–2, 3–4, then 5 and up).
		int index = 0;
		foreach(var val in activeReward){
			index++;
			// Each box's grid child is named after its boxid, so repeated calls find and reuse it.
			// The label is written only when the child is created.
			GameObject boxObj = PublicFunction.FindChildByNameInTager(m_grid.gameObject,val.boxid.ToString());
			if(boxObj == null){
				boxObj = NGUITools.AddChild(m_grid.gameObject, m_boxItem);
				boxObj.SetActive(true);
				boxObj.name = val.boxid.ToString();
				
				UILabel count = boxObj.GetComponent<UILabel>();
				count.text =string.Format(Game.GetLanguageByKey("ActiveRecruit1000010"),val.boxid);
			}else{
				boxObj.SetActive(true);
			}
			GameObject lightObj = PublicFunction.FindChildByNameInTager(boxObj,"light");
			UISprite boxSrpite = PublicFunction.FindChildByNameInTager(boxObj,"box").GetComponent<UISprite>();
			// Removing any running tween first keeps shakes from stacking when the boxes are
			// redrawn.
			iTween itw = boxSrpite.gameObject.GetComponent<iTween>();
			if(itw != null)
			{
				UnityEngine.Object.Destroy(itw);
			}
			UIEventListener.Get(boxObj.transform.Find("box").gameObject).onClick = OnClickBox;
			// Status 1 turns on the light, uses the sprite groups in reverse order and shakes the
			// box. Status 2 is what ShowBoxAward sets after a claim and uses the "_1" sprites.
			if(val.status == 0){
				lightObj.SetActive(false);//去除高亮
				if(index == 1 || index == 2){
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox1";
				}else if(index == 3 || index == 4){
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox2";
				}else{
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox3";
				}
			}
			else if(val.status == 1){
				lightObj.SetActive(true);//高亮闪动
				if(index == 1 || index == 2){
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox3";
				}else if(index == 3 || index == 4){
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox2";
				}else{				
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox1";
				}
				
				// A looping shake of 15 degrees about z, lasting 0.4 seconds after a 0.8 second
				// delay. OnFinishShake on this object receives the box sprite so it can zero the
				// rotation.
				Hashtable args = new Hashtable();
				args.Add("amount",new Vector3(0, 0, 15));
				args.Add("time",0.4f);
				args.Add("delay",0.8f);
				args.Add("oncomplete","OnFinishShake");
				args.Add("oncompletetarget",this.gameObject);
				args.Add("oncompleteparams",boxSrpite.gameObject);
				args.Add("looptype",iTween.LoopType.loop);
				iTween.ShakeRotation(boxSrpite.gameObject,args);
			}
			else if(val.status == 2){
				lightObj.SetActive(false);//去除高亮
				if(index == 1 || index == 2){
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox3_1";
				}else if(index == 3 || index == 4){
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox2_1";
				}else{
					boxSrpite.spriteName = "Sanguo_UI_BFuben_iconbox1_1";
				}
			}
		}
		
		// The slider is updated after the boxes, using the same info message.
		HandleBoxSliderState(data);
		m_grid.Reposition();
	}

    void OnClickOneBtn(GameObject obj)
    {
        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The spend is recorded with the player proxy before the request. sendNews lets only one
        // request out until the result comes back.
        if (playerPro.diamond >= m_oneUse)
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.ACTIVE_ONE_RECRUIT, 1, m_oneUse);
            if (!sendNews)
            {
                HeroRecruitProxy.SendReqActiveRecruit(1);
                sendNews = true;
            }
        }        
        else
        {
            //钻石不足
            Game.GetAudioManager().PlayUIAudio(1002);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure);
        }
    }

    void OncClickTenBtn(GameObject obj)
    {
        // The ten-draw first unloads unused assets and forces a collection. After that it follows
        // the single-draw flow with the ten-draw price and type 10.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerPro.diamond >= m_tenUse)
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.ACTIVE_TEN_RECRUIT, 1, m_tenUse);
            if (!sendNews)
            {
                HeroRecruitProxy.SendReqActiveRecruit(10);
                sendNews = true;
            }
        }           
        else
        {
            //钻石不足
            Game.GetAudioManager().PlayUIAudio(1002);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"),HandleTwoSure);
        }       
    }

    void OnClickBox(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int idInt = 0;
        // The clicked object is the "box" child. Its parent's name is the boxid set in HandleBox,
        // parsed back here to find clickBoxIndex. If nothing matches, the previous index is kept.
        int.TryParse(obj.transform.parent.gameObject.name, out idInt);
        clickBoxId = idInt;
        for(int i=0;i<activeReward.Count;i++)
        {
            if(activeReward[i].boxid == idInt)
			{
				clickBoxIndex = i;
			}
        }
		limitRecruitbox.gameObject.SetActive (true);
        List<IDCount> idCount = new List<IDCount>();
        for (int i = 0; i < activeReward[clickBoxIndex].rewards.Count; i++)
        {
            IDCount reward = new IDCount();
            reward.id = (int)activeReward[clickBoxIndex].rewards[i].id;
            reward.count = (int)activeReward[clickBoxIndex].rewards[i].count;
            // Rewards whose id and count are both zero are left out of the list.
            if (reward.id != 0 || reward.count != 0)
            {
                idCount.Add(reward);
            }
        }
		limitRecruitbox.ShowReward(idCount,(int)activeHeroID, this);
    }

    void OnClickSkill(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        m_skillDetail.gameObject.SetActive(true);
        int idx = 0;
        // The slot's name is a 1-based number. Names up to 3 open hero skill details and higher
        // names open gift props; skillListTid is read at the name minus one.
        int.TryParse(obj.name, out idx);
        if (idx <= 3)
        {           
            m_skillDetail.ShowSkillDetailed(skillListTid[idx - 1]);
        }
        else
        {           
            m_skillDetail.ShowSkillGiftProp(skillListTid[idx - 1],0);
        }
    }

    public void OnFinishShake(GameObject go)
    {
        // Puts back the rotation the shake left on the box sprite.
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// Pairs an IDCount with a rate and a slider value; boxDic and sortRecord use this type.
    /// </summary>
    public class BoxData
    {
        public IDCount state;
        public float rate;
        public float curSliderValue;
    }


	/// <summary>
	/// Sorts ascending by boxid through the difference cast to int. For example, 30 against 10
	/// gives 20, so 30 sorts after 10.
	/// </summary>
	private int sortReward(TLegendRecruitBox a ,TLegendRecruitBox b){
		if (a.boxid == b.boxid)    
		{   
			return 0;   
		}   
		return (int)(a.boxid - b.boxid);
	}
	
	private int sortRecord(BoxData a, BoxData b)
    {
        // Sorts by state.id in descending order because the CompareTo result is negated, so id 5
        // sorts before id 2.
        if (a.state.id.CompareTo (b.state.id) == 0)
        {
            return 0;
        }
        return -a.state.id.CompareTo(b.state.id);
    }

}
