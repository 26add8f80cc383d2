/*
 * Drives the hero detail screen: it opens on the hero chosen by the caller, then keeps the screen
 * in step with server replies and pushes by handing each notification to the matching refresh on
 * HeroSceneWndComponent. OnOpen must run before any notification arrives, because it fetches the
 * component and stores the open arguments in data. AddEventListener reads data.type to choose
 * where the close button leads. Most handlers end in the same full refresh,
 * RefreshHeroAttrubuteWnd, and some add an effect or close a child window.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using System.Collections.Generic;
using SanGuo.DB;

public class HeroSceneWnd : BaseWnd
{
    /// <summary>
    /// Key passed to the UI manager, for example in CloseWnd(NAME) when this window closes itself.
    /// </summary>
    public static string NAME = "HeroSceneWnd";

    /// <summary>
    /// Open arguments kept between opens; when the window reopens without arguments only index is
    /// reset, so type carries over from the last open.
    /// </summary>
    private HeroWndData data = null;
    public class HeroWndData
    {
        public HeroWndType type;
        /// <summary>
        /// Hero id; OnOpen passes it to GetRecruitHero, GetDRectuitHeroID and the TaskHeroAttribute
        /// methods.
        /// </summary>
        public int index;
    }

    /// <summary>
    /// Only Sign changes behaviour here: it sends the close button to Return instead of ReturnHero.
    /// </summary>
    public enum HeroWndType
    {
        Hero = 1,
        Details = 2,
        Sign = 3,
    }

    public HeroSceneWndComponent mHeroSceneWndComp;

    private List<int> mListNotification = new List<int> { NotifConst.HERO_INIT_NTY, NotifConst.Hero_Upgrade, NotifConst.Hero_HeroEvoluation, NotifConst.HERO_TRAIN_ACK, NotifConst.HERO_INFO_UPSOUL_ACK, NotifConst.Hero_HeroDespawn, NotifConst.SKIN_FOSHION_ACK, NotifConst.SKIN_LEVEL_UP_ACK, NotifConst.SKIN_TO_HERO_ACK, NotifConst.NTY_NTYPLAYERARTIFACT, NotifConst.SRV_RESPPLAYERARTIFACTRECOMMEND, NotifConst.SRV_RESPPLAYERARTIFACTUPGRADE, NotifConst.NTY_NTYPLAYERRESNORMALATTR, NotifConst.SRV_RESPSTONEPETLEVELUP, NotifConst.SRV_RESPASSISTANTSKILLLEVELUP, NotifConst.SRV_RESPHEROREMOVEASSISTSKILL, NotifConst.SRV_RESPASSISTANTSKILLSETTLEUP, NotifConst.HERO_INFO_NTY, NotifConst.HERO_INFO_UPSOUL_NTY, NotifConst.HEROSKILL_INFO_NTY, NotifConst.HEROLIST_INFO_NTY, NotifConst.HEROSKILL_UPGRADE_ACK, NotifConst.HERO_LEVELUP, NotifConst.SRV_RESPCOMPOSEHERO, NotifConst.SRV_RESPHEROUPLEVELUP, NotifConst.SRV_RESPHEROSUPERSKILLLEVELUP, NotifConst.SRV_RESPARRAYUNLOCK, NotifConst.SRV_RESPPLAYERCONTSUMEHEROARRAY, NotifConst.SRV_RESPSWITCHHEROASSIST };
    /// <summary>
    /// Hands back the stored list itself, not a copy.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    /// <summary>
    /// The checks are separate ifs, not else-ifs, so every ID is tested on each call; only one
    /// matches because a notification carries a single ID.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == NotifConst.HERO_INIT_NTY)
        {
            this.HandleNtyLoginInitInfo();
        }

        // The first five branches show the root again and check the component for null before
        // refreshing.
        if (notification.ID == NotifConst.Hero_Upgrade)
        {
            HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                    mHeroSceneWndComp.currentHeroInfo.heroUpgradeLevelWnd.ShowUpgrade();
                }
            }
        }

        if (notification.ID == NotifConst.Hero_HeroEvoluation)
        {
            HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                    mHeroSceneWndComp.heroEquip.ShowEvoluation();
                }
            }
        }
        //培养
        if (notification.ID == NotifConst.HERO_TRAIN_ACK)
        {
            HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                    mHeroSceneWndComp.currentHeroInfo.ShowUpgrade();
                    mHeroSceneWndComp.shade.gameObject.SetActive(true);
                }
            }
        }
        //符印红点属性
        if (notification.ID == NotifConst.HERO_INFO_UPSOUL_ACK)
        {
            HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    // Upsoul refreshes straight from the proxy's hero dictionary and type instead
                    // of calling the general refresh.
                    mHeroSceneWndComp.RefreshHeroAttribute(heroProxy.HeroDataDic, heroProxy.Type, true);
                }
            }
        }

        if (notification.ID == NotifConst.Hero_HeroDespawn)
        {
            HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroSceneWndComp != null)
                {
                    mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
                }
            }
        }

        // From here on mHeroSceneWndComp is used without a null check, so these branches need
        // OnOpen to have set it.
        if (notification.ID == NotifConst.SKIN_FOSHION_ACK)
        {
            mHeroSceneWndComp.ShowSkinHero();
        }

        if (notification.ID == NotifConst.SKIN_LEVEL_UP_ACK)
        {
            mHeroSceneWndComp.RefreshSkinHero();
        }

        if (notification.ID == NotifConst.SKIN_TO_HERO_ACK)
        {
            mHeroSceneWndComp.RefreshHeroSkin();
        }

        // 法宝信息变化
        if (notification.ID == NotifConst.NTY_NTYPLAYERARTIFACT)
        {
            if (notification.Body != null)
            {
                // Body goes through ToString, so a boxed int or a numeric string both work;
                // non-numeric text makes int.Parse throw a FormatException before any window
                // closes.
                int heroid = int.Parse(notification.Body.ToString());
                mHeroSceneWndComp.RefreshHeroArtifactItem(heroid);
                Game.GetUIManager().CloseWnd(SelectArtifactWnd.NAME);
                Game.GetUIManager().CloseWnd(HeroArtifactWnd.NAME);
            }
        }

        // 法宝请求推荐培养成功
        if (notification.ID == NotifConst.SRV_RESPPLAYERARTIFACTRECOMMEND)
        {
            mHeroSceneWndComp.RefreshHeroArtifact();
        }

        // 法宝培养成功
        if (notification.ID == NotifConst.SRV_RESPPLAYERARTIFACTUPGRADE)
        {
            mHeroSceneWndComp.RefreshHeroArtifact();
            // CMD_ERROR is used here only to show a localized message after a successful upgrade.
            SendNotification(NotifConst.CMD_ERROR, Game.GetLanguageByKey("Artifact00145"));
        }

        // 武将能量
        if (notification.ID == NotifConst.NTY_NTYPLAYERRESNORMALATTR)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // 魂石
        if (notification.ID == NotifConst.SRV_RESPSTONEPETLEVELUP)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // 技能
        if (notification.ID == NotifConst.SRV_RESPASSISTANTSKILLLEVELUP)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // 移除副将技能
        if (notification.ID == NotifConst.SRV_RESPHEROREMOVEASSISTSKILL)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // 副将技能界面上阵下阵
        if (notification.ID == NotifConst.SRV_RESPASSISTANTSKILLSETTLEUP)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == NotifConst.HERO_INFO_NTY)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == NotifConst.HERO_INFO_UPSOUL_NTY)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == NotifConst.HEROSKILL_INFO_NTY)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if (notification.ID == NotifConst.HEROLIST_INFO_NTY)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        if(notification.ID == NotifConst.HEROSKILL_UPGRADE_ACK)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
            // The static flag is cleared before the message is sent, so each time it is set the
            // message shows once.
            if (EquipmentProxy.autoEquipGem == true)
            {
                EquipmentProxy.autoEquipGem = false;
                SendNotification(NotifConst.CMD_ERROR, Game.GetLanguageByKey("GemUI0000019"));
            }
        }

        if (notification.ID == NotifConst.HERO_LEVELUP)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
            mHeroSceneWndComp.currentHeroInfo.UIEff();
        }

        if (notification.ID == NotifConst.SRV_RESPCOMPOSEHERO)
        {
            // Unboxing requires Body to be a boxed uint; a boxed int would throw
            // InvalidCastException.
            uint heroId = (uint)notification.Body;
            // Opens the recruit window for the new hero, then switches this screen to that hero.
            Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, (int)heroId);
            mHeroSceneWndComp.TaskHeroAttribute((int)heroId, 0);
        }

        // 转生
        if (notification.ID == NotifConst.SRV_RESPHEROUPLEVELUP)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // 觉醒成功
        if (notification.ID == NotifConst.SRV_RESPHEROSUPERSKILLLEVELUP)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // 兵阵解锁成功
        if (notification.ID == NotifConst.SRV_RESPARRAYUNLOCK)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }

        // 武将兵阵解锁
        if (notification.ID == NotifConst.SRV_RESPPLAYERCONTSUMEHEROARRAY)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
            Game.GetUIManager().CloseWnd(HeroArmsSkillSelWnd.NAME);
        }

        // 天命
        if (notification.ID == NotifConst.SRV_RESPSWITCHHEROASSIST)
        {
            if(notification.Body != null)
            {
                int heroid = int.Parse(notification.Body.ToString());
                mHeroSceneWndComp.TaskHeroAttribute(heroid, 0);
            }
            // Closes the rebirth window even when Body is null and no hero was reloaded.
            Game.GetUIManager().CloseWnd(HeroRebirthWnd.NAME);
        }
    }

    private void HandleNtyLoginInitInfo()
    {
        HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if (mHeroSceneWndComp != null)
            {
            }
        }
    }

    /// <summary>
    /// Picks what to show from transData: a hero GetRecruitHero finds, else one GetDRectuitHeroID
    /// finds, else the root is hidden and the id logged. With no transData it shows index 0.
    /// AddEventListener runs last because it reads data.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component is fetched again on every open; the handlers above depend on it.
        mHeroSceneWndComp = WndRootGameobject.GetComponent<HeroSceneWndComponent>();
        HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);


        heroProxy.RefreshHeroList();

        if (heroProxy != null)
        {
            
            if (mHeroSceneWndComp != null)
            {
                if (transData != null)
                {
                    HeroProxy mHeroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
                    data = (HeroWndData)transData;
                    if (mHeroProxy.GetRecruitHero((ulong)data.index) != null)
                    {
                        int heroId = 0;

                        WndRootGameobject.SetActive(true);
                        mHeroSceneWndComp.TaskHeroAttribute(data.index, heroId);

                    }
                    else if (mHeroProxy.GetDRectuitHeroID(data.index) != null)
                    {
                        mHeroSceneWndComp.TaskDHeroAttribute((ulong)data.index);
                    }
                    else
                    {

                        WndRootGameobject.SetActive(false);
                        Debug.LogError("武将ID错误" + data.index);

                    }
                }
                else
                {
                    // On a first open without arguments, data is new and type is 0, which is not
                    // Sign, so the close button gets ReturnHero.
                    if (data == null)
                    {
                        data = new HeroWndData();
                    }
                    data.index = 0;
                    WndRootGameobject.SetActive(true);
                    mHeroSceneWndComp.TaskHeroAttribute(0, 0);
                }

            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }

        AddEventListener();
    }

    public override void OnRefresh()
    {
        base.OnRefresh();
        HeroProxy heroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);

        heroProxy.RefreshHeroList();

        // Refreshes only while the main scene is active; in any other scene the hero list is still
        // refreshed but the screen is not.
        if (WndRootGameobject != null && mHeroSceneWndComp != null && Game.GetScenesManager().CurrentScene.SceneName == MainScene.NAME)
        {
            mHeroSceneWndComp.RefreshHeroAttrubuteWnd();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// onClick is assigned with =, not +=, so opening the window again replaces the handlers
    /// instead of stacking them.
    /// </summary>
    void AddEventListener()
    {
        if (mHeroSceneWndComp != null)
        {

            if (data.type == HeroWndType.Sign)
            {
                UIEventListener.Get(mHeroSceneWndComp.close.gameObject).onClick = Return;
            }
            else
            {
                UIEventListener.Get(mHeroSceneWndComp.close.gameObject).onClick = ReturnHero;
            }

            // Both add buttons are found by the same child name, one under the silver display and
            // one under the diamond display.
            Transform addSliver = PublicFunction.GetComponentByLocalPath<Transform>(mHeroSceneWndComp.sliver.gameObject, "addsilverBtn");
            Transform addDiamond = PublicFunction.GetComponentByLocalPath<Transform>(mHeroSceneWndComp.diamond.gameObject, "addsilverBtn");
            UIEventListener.Get(addSliver.gameObject).onClick = OnClickAddSilverBtn;
            UIEventListener.Get(addDiamond.gameObject).onClick = OnClickAddDiamondBtn;
        }
    }

    void OnCloseHero(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }


    /// <summary>
    /// Closes this window, asks the server for the hero list again and opens the all-heroes window.
    /// </summary>
    void ReturnHero(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
        HeroProxy mHeroProxy = (HeroProxy)this.Facade.RetrieveProxy(HeroProxy.NAME);
        if (mHeroProxy != null)
        {
            mHeroProxy.SendReqHeroList();
        }
        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true);
    }

    void Return(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }


    public void OnClickAddSilverBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        SendNotification(NotifConst.OPEN_COIN_WND, (int)EResType.Silver);
    }

    public  void OnClickAddDiamondBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The VIP window opens only when the diamond check passes; mPanelRechargeSign is set
        // before the window opens.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, layer: EUILayer.MaxLayer);
        }
    }

}
