/*
 * Drives the guild war map: Init collects the five scene city models and reads the player's war
 * snapshot from LeagueFightProxy. It then fills one status label per city and wires the formation
 * and reward buttons. Every LateUpdate the labels are moved over their models by projecting each
 * model through the main camera, so cityLabelS[i] and cityModelList[i] must describe the same
 * city. A one-second countdown in dwUserCountDown decides whether tapping a contested city
 * requests its details or only shows a wait notice. Shop, chest and city taps open the legion shop
 * with a shop type and ask MallProxy for fresh items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class GuildWarMainWndComponent : MonoBehaviour
{
    public GameObject m_closebtn;
    public GameObject m_instructionbtn;
    public GameObject m_rankbtn;
    public GameObject m_rank2btn;

    public GameObject shopBtn;
    public UILabel m_opentime;
    public GameObject cityLabelPar;
    public BottomNavigationComponent navComp;
    public GameObject boxObj;

    public PUIWrapContent wrap;
    public UILabel titleLabel;
    public GameObject getRewar;

    public UILegionWarCommonPart mUILegionWarCommonPart;

    public UILabel name;
    public UILabel time;

    public float ui = 1.1f;

    /// <summary>
    /// The shop button is wired once here and always opens the fixed shop type set in MSGShop.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(shopBtn).onClick = MSGShop;
    }

    private Camera m_mainCamera;
    /// <summary>
    /// Passed unchanged to Util.CaculateNguiPos for every city label on every frame.
    /// </summary>
    private Vector2 modelPos = new Vector2(0, 45);
    /// <summary>
    /// Each entry's name must parse as an integer city id. Entry i is placed over cityModelList[i]
    /// and answers taps on the scene(i+1)_guildbattle model in MSGCityModel.
    /// </summary>
    public GameObject[] cityLabelS;
    /// <summary>
    /// Always holds five entries in scene order after FindCityModel, even when a scene object is
    /// missing.
    /// </summary>
    private List<GameObject> cityModelList;

    /// <summary>
    /// Snapshot taken in Init; every city lookup searches its wCity list, so the labels show this
    /// data until Init runs again.
    /// </summary>
    private NGAckSelfInfo selfInfo;
    /// <summary>
    /// Seconds left before city taps may request details; set in Init and lowered once per second
    /// by fiveSecondRun.
    /// </summary>
    private uint dwUserCountDown;

    /// <summary>
    /// Order matters: the models must be collected before the first reposition, and selfInfo must
    /// be read before the label loop, which reads it.
    /// </summary>
    public void Init()
    {
        FindCityModel();
        ShowDiirplateUpdate();
        GameObject labelTitle = PublicFunction.GetComponentByLocalPath<Transform>(mUILegionWarCommonPart.gameObject, "Top/Title/Label").gameObject;
        labelTitle.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildBattleTitle00018");
        labelTitle.SetActive(false);


        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        selfInfo = proxy.selfInfo;

        for (int i = 0; i < cityLabelS.Length; i++)
        {
            SetCityModelLabel(cityLabelS[i], i);
    }

        mUILegionWarCommonPart.RefreshSelfInfo();


        #region 同步倒计时
        // Two seconds are added to the server wait, so a server value of 10 keeps the local gate
        // closed for 12 ticks.
        dwUserCountDown = selfInfo.dwUserCountDown + 2;
        mUILegionWarCommonPart.ActCountDownTime = (int)selfInfo.dwCountDown;
        // Cancelling first keeps repeated Init calls from stacking several timers that would each
        // lower the countdown. The method names are passed as strings, so renaming fiveSecondRun
        // breaks this silently.
        CancelInvoke("fiveSecondRun");
        // The first tick runs at once, with a delay of 0, and then one runs every second.
        InvokeRepeating("fiveSecondRun", 0, 1);
        #endregion


        // The formation button is optional; it is looked up by path and wired only when found.
        Transform traBetbtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BottomRight/Anchor/Panel/Embattbtn");
        if (traBetbtn != null)
        {
            UIEventListener.Get(traBetbtn.gameObject).onClick = MSGBattleWnd;
        }
        Transform traRank = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BottomRight/Anchor/Panel/Box");

        // The reward chest is shown only while the proxy holds a nonzero CurrentAwardID, and its
        // tap goes to MSGAward.
        if (proxy.CurrentAwardID != 0)
        {
            if (traRank != null)
            {
                traRank.gameObject.SetActive(true);
        UIEventListener.Get(traRank.gameObject).onClick = MSGAward;
            }
    }
        else
        {
            if (traRank != null)
    {
                traRank.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Scales every city label uniformly, so a size of 1.1 gives a scale of (1.1, 1.1, 1.1).
    /// </summary>
    public void SetUISize(float size)
    {
        for (int i = 0; i < cityLabelS.Length; i++)
        {
            cityLabelS[i].transform.localScale = Vector3.one * size;
        }
    }

    /// <summary>
    /// Counts down to zero and then stays there. Testing for zero first keeps the unsigned value
    /// from wrapping around to its maximum.
    /// </summary>
    private void fiveSecondRun()
    {
        if (dwUserCountDown != 0)
        {
            dwUserCountDown--;
        }
        else
        {
            dwUserCountDown = 0;
        }
    }
    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void LateUpdate()
    {
        // LateUpdate runs after all Update calls, so the labels follow where the camera ended up
        // in this frame.
        UpdateHandle();
    }

    private void UpdateHandle()
    {
        ShowDiirplateUpdate();
    }
    /// <summary>
    /// Looks up the camera each frame and returns quietly while AllCamera is absent. The loop runs
    /// over cityLabelS but indexes cityModelList, so there must be no more than five labels.
    /// </summary>
    private void ShowDiirplateUpdate()
    {
        GameObject cameraAll = GameObject.Find("AllCamera");
        if (cameraAll == null)
            return;
        m_mainCamera = PublicFunction.GetComponentByLocalPath<Camera>(cameraAll, "MajorMoveCamera3/Main Camera").GetComponent<Camera>();
        for (int i = 0; i < cityLabelS.Length; i++)
        {
            Vector2 pos = Util.CaculateNguiPos(m_mainCamera, cityModelList[i].transform, modelPos, Game.GetUIRootSize().y);
            // Only x and y come from the projection; z is held at 0 on the UI plane.
            Vector3 dir = new Vector3(pos.x, pos.y, 0);
            cityLabelS[i].transform.localPosition = dir;
        }
    }

    /// <summary>
    /// GameObject.Find returns null for missing or inactive objects. A null is still added, so the
    /// indices stay lined up with cityLabelS.
    /// </summary>
    private void FindCityModel()
    {
        cityModelList = new List<GameObject>();
        GameObject scene1 = GameObject.Find("scene1_guildbattle");
        GameObject scene2 = GameObject.Find("scene2_guildbattle");
        GameObject scene3 = GameObject.Find("scene3_guildbattle");
        GameObject scene4 = GameObject.Find("scene4_guildbattle");
        GameObject scene5 = GameObject.Find("scene5_guildbattle");

        cityModelList.Add(scene1);
        cityModelList.Add(scene2);
        cityModelList.Add(scene3);
        cityModelList.Add(scene4);
        cityModelList.Add(scene5);
    }

    /// <summary>
    /// The label root's name is the city id. Its data is looked up in selfInfo, and if several
    /// entries match, the last one wins. An id of 0 after the search means no data, and then only
    /// the city name label stays, with a placeholder text.
    /// </summary>
    private void SetCityModelLabel(GameObject go, int index)
    {
        GameObject emTypeLa = PublicFunction.GetComponentByLocalPath<Transform>(go, "EmbattleType").gameObject;
        GameObject numLa = PublicFunction.GetComponentByLocalPath<Transform>(go, "Num").gameObject;
        GameObject legionLa = PublicFunction.GetComponentByLocalPath<Transform>(go, "LegionName").gameObject;
        GameObject cityLa = PublicFunction.GetComponentByLocalPath<Transform>(go, "CityName").gameObject;
        GameObject cityIcon = PublicFunction.GetComponentByLocalPath<Transform>(cityLa, "CityType").gameObject;

        GameObject shieldIcon = PublicFunction.GetComponentByLocalPath<Transform>(go, "Shield").gameObject;
        GameObject battleIcon = PublicFunction.GetComponentByLocalPath<Transform>(go, "Battle").gameObject;

        GameObject boxIcon = PublicFunction.GetComponentByLocalPath<Transform>(go, "Box").gameObject;



        STCityInfo info = new STCityInfo();
        for (int i = 0; i < selfInfo.wCity.Count; i++)
        {
            // int.Parse throws if the label object's name is not a number.
            if (selfInfo.wCity[i].byCityId == int.Parse(go.name))
            {
                info = selfInfo.wCity[i];
            }
        }

        if (info.byCityId != 0)
        {
            emTypeLa.SetActive(true);
            numLa.SetActive(true);
            legionLa.SetActive(true);
            cityLa.SetActive(true);
            cityIcon.SetActive(true);
            shieldIcon.SetActive(true);
            battleIcon.SetActive(true);
            boxIcon.SetActive(true);

            // Static city data from DBStore supplies the city name key and the city type used for
            // the icon.
            GuildBattleCity serverInfo = DBStore.instance.getGuildBattleCity(info.byCityId);

            emTypeLa.GetComponent<UILabel>().text = embattleTypeLabel(info.byCityStep);

            // The chest shows only when the city reports a pending defence award.
            if (info.byHasDefendAward == 0)
            {
                boxIcon.SetActive(false);
            }
            else
            {
                boxIcon.SetActive(true);
            }

            emTypeLa.SetActive(true);
            numLa.GetComponent<UILabel>().text = String.Format("[b]{0}", info.dwUserNum);

            GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

            // The chest's tap uses the name of its parent, which is the label root, as the city
            // id.
            UIEventListener.Get(boxIcon).onClick = SetBoxRecycItem;

            // Steps 1 to 3 show the fighter count, and steps 0 and 4 hide the count and both
            // icons. In step 1 the shield shows when the player's guild id equals dwDefendLegueId,
            // and the battle icon shows otherwise. In steps 2 and 3 the battle icon shows only for
            // an inner city, so step 2 with byInnerCity 0 shows neither icon.
            if (info.byCityStep != 0 && info.byCityStep != 4)
            {

                    numLa.gameObject.SetActive(true);
                    if (info.byCityStep == 1)
                    {
                        if (guildProxy.lobbyGuildInfo.serverInfo.id == info.dwDefendLegueId)
                        {
                            shieldIcon.SetActive(true);
                            battleIcon.SetActive(false);
                        }
                        else
                        {
                            shieldIcon.SetActive(false);
                            battleIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (info.byInnerCity == 0)
                        {
                            shieldIcon.SetActive(false);
                            battleIcon.SetActive(false);
                        }
                        else
                        {
                            shieldIcon.SetActive(false);
                            battleIcon.SetActive(true);
                        }
                    }
                
            }
            else
            {
                numLa.gameObject.SetActive(false);
                shieldIcon.SetActive(false);
                battleIcon.SetActive(false);
                // In steps 0 and 4 the phase text is also hidden once the overall countdown has
                // reached 0.
                if (selfInfo.dwCountDown == 0)
                {
                    emTypeLa.SetActive(false);
                }
            }

            // A city with no league name shows a localized placeholder instead.
            if(CommonDefine.StringNull(info.wLeagueName))
            {
                legionLa.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildBattleTitle00001");
            }
            else
            {
                legionLa.GetComponent<UILabel>().text = String.Format("[b]{0}", info.wLeagueName);
            }
            cityLa.GetComponent<UILabel>().text = Game.GetLanguageByKey(serverInfo.CityNameLangId);

            // City types 3, 2 and 1 map to map1, map2 and map3 in that reversed order. Any other
            // type leaves the sprite as it was.
            if (serverInfo.CityType == 3)
            {
                cityIcon.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_map1";
            }
            else if (serverInfo.CityType == 2)
            {
                cityIcon.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_map2";
            }
            else if (serverInfo.CityType == 1)
            {
                cityIcon.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_map3";
            }
        }
        else
        {
            emTypeLa.SetActive(false);
            numLa.SetActive(false);
            legionLa.SetActive(false);
            cityLa.SetActive(true);
            cityIcon.SetActive(false);

            shieldIcon.SetActive(false);
            battleIcon.SetActive(false);
            boxIcon.SetActive(false);

            cityLa.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildBattleTitle00053");
        }
    }

    /// <summary>
    /// Turns a city step into localized phase text. Steps 0 and 4 share one key, and steps 2 and 3
    /// share another. Any other value returns an empty string.
    /// </summary>
    public static string embattleTypeLabel(int type)
    {
        string typeLabel = string.Empty;
        switch (type)
        {
            case 0:
                typeLabel = Game.GetLanguageByKey("GuildBattleTitle00005");
                break;
            case 1:
                typeLabel = Game.GetLanguageByKey("GuildBattleTitle00003");
                break;
            case 3:
                typeLabel = Game.GetLanguageByKey("GuildBattleTitle00004");
                break;
            case 4:
                typeLabel = Game.GetLanguageByKey("GuildBattleTitle00005");
                break;
            case 2:
                typeLabel = Game.GetLanguageByKey("GuildBattleTitle00004");
                break;
            default:
                break;
        }
        return typeLabel;
    }

    /// <summary>
    /// Requests the rank data first and then opens the rank window with personageAll as its open
    /// data. GuildWarRankWnd stores that as its type and fills the list when the rank notification
    /// arrives.
    /// </summary>
    private void onClickRank(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        LeagueFightProxy.SendReqLeagueFightRank(2, 0, LeagueFightProxy.SendListType.One);
        Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, true, true, LeagueFightProxy.LeagueFightType.personageAll);
    }


    /// <summary>
    /// Opens the record window without sending a request first.
    /// </summary>
    private void onClickRank2(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        Game.GetUIManager().OpenWnd(GuildWarRecordWnd.NAME, true, true);
    }

    /// <summary>
    /// Forwards to the bottom navigation when one is assigned; otherwise does nothing.
    /// </summary>
    public void NoticeNavBtnUpdate(int level)
    {
        if (navComp != null)
        {
            navComp.ShowNavUpdate(level);
        }
    }
    public void NoticeSpriteUpdate(UpdateSytemType type, int count)
    {
        if (navComp != null)
        {
            navComp.NoticeSpriteUpdate(type, count);
        }
    }

    /// <summary>
    /// Maps the tapped model's name to the label of the same index and forwards every city whose id
    /// equals that label's name. For example, "scene3_guildbattle" is matched through
    /// cityLabelS[2]. Unknown names are ignored.
    /// </summary>
    public void MSGCityModel(string name)
    {
        switch (name)
        {
            case "scene1_guildbattle":
                for (int i = 0; i < selfInfo.wCity.Count; i++)
                {
                    if (selfInfo.wCity[i].byCityId == int.Parse(cityLabelS[0].name))
                    {
                        MSGSeverCityModel(selfInfo.wCity[i]);
                    }
                }
                break;
            case "scene2_guildbattle":
                for (int i = 0; i < selfInfo.wCity.Count; i++)
                {
                    if (selfInfo.wCity[i].byCityId == int.Parse(cityLabelS[1].name))
                    {
                        MSGSeverCityModel(selfInfo.wCity[i]);
                    }
                }
                break;
            case "scene3_guildbattle":
                for (int i = 0; i < selfInfo.wCity.Count; i++)
                {
                    if (selfInfo.wCity[i].byCityId == int.Parse(cityLabelS[2].name))
                    {
                        MSGSeverCityModel(selfInfo.wCity[i]);
                    }
                }
                break;
            case "scene4_guildbattle":
                for (int i = 0; i < selfInfo.wCity.Count; i++)
                {
                    if (selfInfo.wCity[i].byCityId == int.Parse(cityLabelS[3].name))
                    {
                        MSGSeverCityModel(selfInfo.wCity[i]);
                    }
                }
                break;
            case "scene5_guildbattle":
                for (int i = 0; i < selfInfo.wCity.Count; i++)
                {
                    if (selfInfo.wCity[i].byCityId == int.Parse(cityLabelS[4].name))
                    {
                        MSGSeverCityModel(selfInfo.wCity[i]);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// In steps 1 to 3, a tap while the countdown runs only shows a notice with the remaining
    /// seconds. Once the countdown is 0, step 1 requests the city owner's info and steps 2 and 3
    /// request the inner city's info. Step 0 opens the city's shop, and step 4 shows a notice.
    /// </summary>
    private void MSGSeverCityModel(STCityInfo info)
    {
        if (info.byCityStep != 0 && info.byCityStep != 4)
        {
            if (dwUserCountDown == 0)
            {
                //此时城池的状态为攻打
                if (info.byCityStep == 1)
                {
                    //请求城主信息
                    LeagueFightProxy.SendReqCityInfo(info.byCityId);
                }
                if (info.byCityStep == 3 || info.byCityStep == 2)
                {
                    //请求 内城
                    LeagueFightProxy.SendReqInnerCityInfo(info.byCityId);
                }
            }
            else
            {
                ((CALNEREN.Interfaces.INotifier)Facade.Instance).SendNotification(1114117, Game.GetLanguageByKey("GuildBattleDes00002", this.dwUserCountDown));
            }
        }
        else
        {
            if (info.byCityStep == 0)
            {
                // Same shop sequence as MSGShop, but the shop type comes from the city's static
                // data.
                PlayerShopWnd.mTypeSign = DBStore.instance.getGuildBattleCity(info.byCityId).Shop;
                Game.GetUIManager().OpenWnd(PlayerShopLegionWnd.NAME, true, true);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    proxy.SendShopDatasItems();
                }
            }
            else
            {
                ((CALNEREN.Interfaces.INotifier)Facade.Instance).SendNotification(1114117, Game.GetLanguageByKey("GuildBattleDes00008"));
            }            
        }
    }

    /// <summary>
    /// Rows for ShowGuilBattleItem; there must be at least as many rows as the list it is given.
    /// </summary>
    public GameObject[] guildBattleItem;

    /// <summary>
    /// Opens the shop of the city whose id is the chest's parent name and records that city in
    /// currentCityInfo.
    /// </summary>
    private void SetBoxRecycItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);

        for (int i = 0; i < selfInfo.wCity.Count; i++)
        {
            if (selfInfo.wCity[i].byCityId == int.Parse(go.transform.parent.name))
            {
                PlayerShopWnd.mTypeSign = DBStore.instance.getGuildBattleCity(selfInfo.wCity[i].byCityId).Shop;
                Game.GetUIManager().OpenWnd(PlayerShopLegionWnd.NAME, true, true);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    proxy.SendShopDatasItems();
                }
                currentCityInfo = selfInfo.wCity[i];
            }
        }
    }

    /// <summary>
    /// Does nothing when the city has no static data. Otherwise it shows the reward panel and fills
    /// the wrap list with the city's conquer awards.
    /// </summary>
    private void SetBoxRecyc(STCityInfo info)
    {
        GuildBattleCity serverInfo = DBStore.instance.getGuildBattleCity(info.byCityId);
        if (serverInfo != null)
        {
            boxObj.SetActive(true);

            boxObj.GetComponent<ChapterPointBoxWndComponent>().titleLabel.text = Game.GetLanguageByKey("GuildBattleTitle00071");
            
            
            // The awards are copied before the wrap list is built, because InitAwardItem indexes
            // this list.
            award = new List<IDCount>(serverInfo.ConquerAward);
            PublicFunction.SetPUIWrapContent
            (
                wrap, false, serverInfo.ConquerAward.Count, 4,
                null, InitAwardItem
            );

            // Plain assignment replaces any earlier handler, so opening the panel again does not
            // stack claim requests.
            UIEventListener.Get(getRewar).onClick = (GameObject go) => { MSGBox(); };
        }
    }
    private List<IDCount> award;
    /// <summary>
    /// Reuses the last child whose name contains "Btn" as the icon to refresh, if there is one. The
    /// icon is renamed "Btn" so the next refill of this row finds it again.
    /// </summary>
    private void InitAwardItem(GameObject item, int index)
    {
        IDCount info = award[index];
        GameObject awardItem = null;

        for (int i = 0; i < item.transform.childCount; i++)
        {
            if (item.transform.GetChild(i).name.Contains("Btn"))
            {
                awardItem = item.transform.GetChild(i).gameObject;
            }
        }

        awardItem = Game.GetResourceManager().GetIconByKey(
                        awardItem, info.id, IconType.ItemIcon, 10, IconSize.Thick);
        awardItem.GetComponent<UIIconManager>().SetIconCount(info.count);
        awardItem.name = "Btn";
        awardItem.transform.parent = item.transform;
        awardItem.transform.localPosition = Vector3.zero;
        // Icons are shown at 0.8 of their size.
        awardItem.transform.localScale = Vector3.one * 0.8f;
    }


    /// <summary>
    /// Set by SetBoxRecycItem to the city whose chest was tapped.
    /// </summary>
    private STCityInfo currentCityInfo;

    /// <summary>
    /// Hides the panel and claims the defence award only while CurrentAwardID is nonzero. The id is
    /// cast to byte, and an unchecked cast keeps only the low eight bits, so 300 would be sent as
    /// 44.
    /// </summary>
    private void MSGBox()
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        boxObj.SetActive(false);
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (proxy.CurrentAwardID != 0)
        {
            LeagueFightProxy.SendReqAwardDefend((byte)proxy.CurrentAwardID);
        }
    }

    /// <summary>
    /// Uses a fixed shop type. The flag is cleared before the item request is sent.
    /// </summary>
    private void MSGShop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        PlayerShopWnd.mTypeSign = 8;
        Game.GetUIManager().OpenWnd(PlayerShopLegionWnd.NAME, true, true);
        MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (proxy != null)
        {
            proxy.isRecvData = false;
            proxy.SendShopDatasItems();
        }
    }

    public GameObject guildBattlePESPar;
    public GameObject battlePESEff;

    #region battlePES

    /// <summary>
    /// Shows the panel and plays three tweens together, from faded at 0.4, scale 0.3 and position
    /// org to opaque, full scale and position move, each over 0.1 seconds. Each tween is reset
    /// before it is set, so every open starts from the beginning.
    /// </summary>
    private void MSGBattlePES(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        guildBattlePESPar.SetActive(true);
        TweenAlpha tweenAlpha = battlePESEff.GetComponent<TweenAlpha>();
        TweenPosition tweenPos = battlePESEff.GetComponent<TweenPosition>();
        TweenScale tweenScale = battlePESEff.GetComponent<TweenScale>();
        tweenAlpha.ResetToBeginning();
        tweenPos.ResetToBeginning();
        tweenScale.ResetToBeginning();
        tweenAlpha.to = 1f;
        tweenAlpha.from = alpha;
        tweenAlpha.duration = aTime;
        tweenAlpha.PlayForward();
        tweenPos.to = move;
        tweenPos.from = org;
        tweenPos.duration = pTime;
        tweenPos.PlayForward();
        tweenScale.to = Vector3.one;
        tweenScale.from = Vector3.one * size;
        tweenScale.duration = mTime;
        tweenScale.PlayForward();
    }

    /// <summary>
    /// The start and end positions of the open animation; the close animation swaps them.
    /// </summary>
    private Vector3 org = new Vector3(-325, 185, 0);
    private Vector3 move = new Vector3(-290, 60, 0);

    private float size = 0.3f;
    private float alpha = 0.4f;

    private float pTime = 0.1f;
    private float mTime = 0.1f;
    private float aTime = 0.1f;


    /// <summary>
    /// Changes only the direct children of btn, not btn itself. A child label gets a shadow only at
    /// alpha 1 or more; below that it has no effect.
    /// </summary>
    private void SetStarUpBtnAlpha(float value, GameObject btn)
    {
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject tempBtn = btn.transform.GetChild(i).gameObject;

            if (tempBtn.GetComponent<UIWidget>() != null)
            {
                tempBtn.GetComponent<UIWidget>().alpha = value;
                if (tempBtn.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        tempBtn.GetComponent<UILabel>().effectStyle = UILabel.Effect.Shadow;
                    }
                    else
                    {
                        tempBtn.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the open animation in reverse. The panel is deactivated after pTime, so the animation
    /// can finish before it is hidden.
    /// </summary>
    private void MSGClosePES(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        TweenAlpha tweenAlpha = battlePESEff.GetComponent<TweenAlpha>();
        TweenPosition tweenPos = battlePESEff.GetComponent<TweenPosition>();
        TweenScale tweenScale = battlePESEff.GetComponent<TweenScale>();
        tweenAlpha.ResetToBeginning();
        tweenPos.ResetToBeginning();
        tweenScale.ResetToBeginning();
        tweenAlpha.to = alpha;
        tweenAlpha.from = 1f;
        tweenAlpha.duration = aTime;
        tweenAlpha.PlayForward();
        tweenPos.to = org;
        tweenPos.from = move;
        tweenPos.duration = pTime;
        tweenPos.PlayForward();
        tweenScale.to = Vector3.one * size;
        tweenScale.from = Vector3.one;
        tweenScale.duration = mTime;
        tweenScale.PlayForward();

        // Invoke takes the method name as a string, so renaming ClosePES breaks this call.
        Invoke("ClosePES", pTime);
    }

    private void ClosePES()
    {
        guildBattlePESPar.SetActive(false);
    }

    /// <summary>
    /// List item i fills row i of guildBattleItem.
    /// </summary>
    private void ShowGuildBattlePES(List<STCityInfo> infoList)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            ShowGuilBattleItem(i, infoList[i]);
        }
    }

    /// <summary>
    /// A city id of 0 hides the row. Otherwise the row shows the city icon, name, phase text,
    /// fighter count and gate HP as a percentage.
    /// </summary>
    private void ShowGuilBattleItem(int index, STCityInfo info)
    {
        if (info.byCityId != 0)
        {
            guildBattleItem[index].SetActive(true);
            

            UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(
                guildBattleItem[index], "Icon");
            GuildBattleCity serverInfo = DBStore.instance.getGuildBattleCity(info.byCityId);
            if (serverInfo.CityType == 3)
            {
                icon.spriteName = "SG_UI_BARMY_map1";
            }
            else if (serverInfo.CityType == 2)
            {
                icon.spriteName = "SG_UI_BARMY_map2";
            }
            else if (serverInfo.CityType == 1)
            {
                icon.spriteName = "SG_UI_BARMY_map3";
            }

            UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(
                guildBattleItem[index], "Name");
            name.text = Game.GetLanguageByKey(serverInfo.CityNameLangId);

            UILabel type = PublicFunction.GetComponentByLocalPath<UILabel>(
                guildBattleItem[index], "Type");
            // Step 1 gets one text colour, and every other step gets the other.
            if (info.byCityStep == 1)
            {
                type.color = new Color32(254, 105, 46, 255);
            }
            else
            {
                type.color = new Color32(181, 239, 98, 255);
            }
            type.text = embattleTypeLabel(info.byCityStep);

            UILabel userCountLabel = PublicFunction.GetComponentByLocalPath<UILabel>(
                guildBattleItem[index], "Num");
            userCountLabel.text = String.Format("[b]{0}", info.dwUserNum);

            UILabel hp = PublicFunction.GetComponentByLocalPath<UILabel>(
                guildBattleItem[index], "HP");
            // For example, a current HP of 750 and a maximum of 1000 give 750*100/1000 = 75, shown
            // as "75%".
            hp.text = String.Format("[b]{0}%", info.dwGateCurrenHp * 100 / info.dwGateMaxHp);
        }
        else
        {
            guildBattleItem[index].SetActive(false);
        }
    }

    /// <summary>
    /// Sets alpha only on btn itself. Child labels end with no effect style whatever the value.
    /// </summary>
    private void SetUpBtnAlpha(float value, GameObject btn)
    {
        if (btn.GetComponent<UIWidget>() != null)
        {
            btn.GetComponent<UIWidget>().alpha = value;
        }

        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject tempBtn = btn.transform.GetChild(i).gameObject;

            if (tempBtn.GetComponent<UIWidget>() != null)
            {
                if (tempBtn.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        tempBtn.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;           
                    }
                    else
                    {
                        tempBtn.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }
    #endregion


    /// <summary>
    /// Sets the static embattle type before opening the formation scene, whose open data asks for
    /// the LeagueFight formation.
    /// </summary>
    private void MSGBattleWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
        EmbattleSceneWnd.OpenEmbattleData embattleData = new EmbattleSceneWnd.OpenEmbattleData();
        embattleData.embattleType = EmbattleProxy.EmbattleType.LeagueFight;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, embattleData);
    }

    /// <summary>
    /// Opens the reward panel for the snapshot city whose id equals the proxy's CurrentAwardID.
    /// Nothing happens when that id is 0 or no city matches.
    /// </summary>
    private void MSGAward(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (proxy.CurrentAwardID != 0)
        {
            for (int i = 0; i < selfInfo.wCity.Count; i++)
            {
                if (selfInfo.wCity[i].byCityId == proxy.CurrentAwardID)
                {
                    SetBoxRecyc(selfInfo.wCity[i]);
                }
            }
        }
    }
}
