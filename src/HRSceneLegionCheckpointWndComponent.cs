/*
 * Drives the guild dungeon window. Start finds the child panels, asks the proxy for the dungeon
 * base info and, if a battle left a nonzero error code, reports it a second later. The proxy
 * answers through the Retrun methods, which rely on the panel fields Start has filled.
 * RetrunAckPvebossBaseInfo reads the cached reply and picks between the difficulty chooser and the
 * stage map, then shows the save panel and any save gifts. Open and save replies request base info
 * again, so that method redraws the window; a leader reset closes it and returns to the guild
 * lobby.
 */
using UnityEngine;
using System;


using SanGuo.DB;

using CALNEREN.Patterns;
using CALNEREN.Interfaces;

using SanGuo.Protocol;


public class HRSceneLegionCheckpointWndComponent : MonoBehaviour
{
    public LegionCheckpointProxy proxy;
    public UILegionCheckpointDifficultChoose mUILegionCheckpointDifficultChoose;
    public UILegionCheckpointMain mUILegionCheckpointMain;
    public UILegionCheckpointBattleReadyPanel mUILegionCheckpointBattleReadyPanel;
    public UILegionCheckpointBossPanel mUILegionCheckpointBossPanel;
    public UILegionCheckpointSavePanel mUILegionCheckpointSavePanel;
    /// <summary>
    /// The inspector default is true, but Start always sets it to false.
    /// </summary>
    public bool DebugSign = true;

    /// <summary>
    /// Holds the proxy's last base-info reply, and stays null until RetrunAckPvebossBaseInfo runs.
    /// </summary>
    public NGAckPvebossBaseInfo mNGAckPvebossBaseInfo;

    /// <summary>
    /// 延时跳转
    /// </summary>
    private static TimeDelay.Callback ads;
    /// <summary>
    /// 开始
    /// </summary>
    private void Start()
    {
        DebugSign = false;
        proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        // The panels are looked up by child path under this object, and every handler below
        // assumes these lookups have already run.
        mUILegionCheckpointDifficultChoose = PublicFunction.GetComponentByLocalPath<UILegionCheckpointDifficultChoose>(gameObject, "EnterPanel");
        mUILegionCheckpointMain = PublicFunction.GetComponentByLocalPath<UILegionCheckpointMain>(gameObject, "MainPanel");
        mUILegionCheckpointBattleReadyPanel = PublicFunction.GetComponentByLocalPath<UILegionCheckpointBattleReadyPanel>(gameObject, "BattleReadyPanel");
        mUILegionCheckpointBossPanel = PublicFunction.GetComponentByLocalPath<UILegionCheckpointBossPanel>(gameObject, "BossPanel");
        mUILegionCheckpointSavePanel = PublicFunction.GetComponentByLocalPath<UILegionCheckpointSavePanel>(gameObject, "SavePanel");
        // The save-gift popup is hidden each time the window starts. Besides this line, only the
        // Close click hides it.
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SaveGift").gameObject.SetActive(false);
        // The reply is asynchronous and is handled by RetrunAckPvebossBaseInfo.
        proxy.SendReqPvebossBaseInfo();

        //判断是否有出错
        if (LegionCheckpointProxy.fightErrorCode != 0)
        {
            ErrorCodeWnd wnd = Facade.Instance.RetrieveMediator(ErrorCodeWnd.NAME) as ErrorCodeWnd;
            if (wnd != null)
            {
                // Any tip text already queued is cleared before the battle error is sent.
                wnd.ClearTipsText();
            }

            // The notification waits one second. The static code is reset to 0 inside the
            // callback, so the same error is reported only once.
            TimeDelay fight = gameObject.AddComponent<TimeDelay>();
            fight.Init(1.0f, () => {

                Facade.Instance.SendNotification(NotifyTypes.ErrorCodeHandle, (int)LegionCheckpointProxy.fightErrorCode);
                LegionCheckpointProxy.fightErrorCode = 0;

            });
        }
        
    }

    /// <summary>
    /// 初始化状态
    /// </summary>
    public void RetrunAckPvebossBaseInfo()
    {
        mNGAckPvebossBaseInfo = proxy.GetNGAckPvebossBaseInfo();
        

        if (mNGAckPvebossBaseInfo == null)
        {
            Debug.LogWarning("mNGAckPvebossBaseInfo == null");
            return;
        }


        // A level of 0 or below means the dungeon was never opened. The colonel, or a member whose
        // permission entry 3 is true, gets the difficulty chooser; anyone else has the window
        // closed and sees a message.
        if (mNGAckPvebossBaseInfo.pvebosslv <= 0) //副本难度为0说明没有开启过
        {

            GuildProxy _GuildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;


            if (_GuildProxy.lobbyGuildInfo.colonel) //军团长任何时候都能进
            {
                mUILegionCheckpointDifficultChoose.gameObject.SetActive(true);
                mUILegionCheckpointDifficultChoose.InitData();
            }
            else if (_GuildProxy.lobbyGuildInfo.tleaderPermissionDic[3u]) //如果是军团成员，而且有权限
            {
                mUILegionCheckpointDifficultChoose.gameObject.SetActive(true);
                mUILegionCheckpointDifficultChoose.InitData();
            }
            else
            {
                Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME,false);
                Facade.Instance.SendNotification(NotifyTypes.AddMessageTips, Game.GetLanguageByKey("GuildDungeonTitle00021"));
            }
        }

        // This check runs even after the level branch above. A nonempty spot list hides the
        // chooser and shows the stage map instead.
        if (proxy.GetTPVEBossSpotList().Count > 0)
        {
            mUILegionCheckpointDifficultChoose.gameObject.SetActive(false);
            mUILegionCheckpointMain.gameObject.SetActive(true);
            mUILegionCheckpointMain.InitData();
            // The save panel is considered only while the proxy holds committed battle data.
            if (proxy.CommitCommPveBattleData != null)
            {
                // The remaining count is the integer value of guild base entry 112 minus
                // savecount. For example, 3 minus 3 is 0, so the panel hides, while 3 minus 1 is
                // 2, so it shows. int.Parse throws if the value is not numeric.
                if (int.Parse(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getGuildBase(112).Value) - proxy.GetNGAckPvebossBaseInfo().savecount <= 0)
                {
                    mUILegionCheckpointSavePanel.gameObject.SetActive(false);
                }
                else
                {
                    mUILegionCheckpointSavePanel.gameObject.SetActive(true);
                    mUILegionCheckpointSavePanel.InitData();
                }
            }

            Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
        }
        else
        {
            Debug.LogWarning("军团副本状态异常，未找到该难度的配置");
        }

        // Whenever base info arrives, any gifts in mSaveGiftList are shown in the gift window.
        if(proxy.mSaveGiftList.Count > 0)
        {
            PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            bagProxy.OpenShowGiftWnd(proxy.mSaveGiftList, true, true, Game.GetLanguageByKey("Lottery1000007"));
        }

    }


    /// <summary>
    /// demo显示
    /// </summary>
    /// <param name="objs">物品icon</param>
    private GameObject SetPic(GameObject objs, int id, int num, int ph, IconType icon)
    {

        // sign records whether a child named BtnIcon was found. If several children match, the
        // last one is reused.
        bool foundBtnIcon = false;
        GameObject btnIcon = null;
        Transform slotTransform = objs.transform;
        for (int i = 0; i < slotTransform.childCount; i++)
        {
            var child = slotTransform.GetChild(i).gameObject;

            if (child.name == "BtnIcon")
            {
                btnIcon = Game.GetResourceManager().GetIconByKey(child, id, icon, ph, IconSize.Fine);
                foundBtnIcon = true;
            }
        }

        // When no existing icon is found, GetIconByKey is called with null and the object it
        // returns is used.
        if (foundBtnIcon == false)
        {
            btnIcon = Game.GetResourceManager().GetIconByKey(btnIcon, id, icon, ph, IconSize.Fine);
        }


        // The icon is reparented, centred, reset to unit scale and named BtnIcon, which is the
        // name DealClickUIButton checks for.
        btnIcon.transform.parent = objs.transform;
        btnIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
        btnIcon.transform.localScale = new Vector3(1f, 1f, 1f);
        btnIcon.name = "BtnIcon";
        btnIcon.GetComponent<BoxCollider>().enabled = true;
        btnIcon.GetComponent<UIIconManager>().SetRotateLight(3);
        // A count is shown only when num is positive.
        if (num > 0)
        {
            btnIcon.GetComponent<UIIconManager>().SetIconCount(Convert.ToInt32(num));
        }

        UIEventListener id_Listeren = UIEventListener.Get(btnIcon.gameObject);
        id_Listeren.onClick = new UIEventListener.VoidDelegate(this.DealClickUIButton);
        return btnIcon;
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        // A click on an icon opens the item tip for the icon's tid through VIPProxy. A click on an
        // object named Close hides the save-gift popup.
        if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            vipProxy.OpenTipById(tid);
        }

        if(clickBtn.name.Equals("Close"))
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SaveGift").gameObject.SetActive(false);
            
        }
    }

    /// <summary>
    /// 开启
    /// </summary>
    public void RetrunAckOpenPveboss()
    {
        proxy.SendReqPvebossBaseInfo();
    }

    /// <summary>
    /// 存点/领取星星
    /// </summary>
    public void RetrunAckSaveSpotStars()
    {
        // This requests fresh base info so the window redraws, and hides the save panel
        // immediately.
        proxy.SendReqPvebossBaseInfo();
        mUILegionCheckpointSavePanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 军团长重置副本
    /// </summary>
    public void RetrunNtyLeagueLeaderResetPVEBOSS()
    {
        // With the committed battle data cleared, the next base-info reply skips the save panel.
        proxy.CommitCommPveBattleData = null;
        Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME, false);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);

        Facade.Instance.SendNotification(NotifyTypes.AddMessageTips, Game.GetLanguageByKey("GuildDungeonTitle00013"));
    }

    /// <summary>
    /// 请求难度初始化
    /// </summary>
    private void InitData()
    {
        // This repeats the chooser steps from the level branch of RetrunAckPvebossBaseInfo.
        mUILegionCheckpointDifficultChoose.gameObject.SetActive(true);
        mUILegionCheckpointDifficultChoose.InitData();
    }
}
