/*
 * Shows the guild dungeon boss: name, description, the player's power, remaining attempts, a
 * health text and bar, and challenge rewards, drawn from the proxy's base info and the boss config
 * row. InitData hooks every collider under the panel to DealClickUIButton, looks up the boss row
 * by bossid and stores that id as the proxy's current choice before drawing. Reward cells are
 * filled through InitItemData and SetPic. The battle button checks health and attempts again at
 * click time, then sets type 2 and opens the formation window.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class UILegionCheckpointBossPanel : MonoBehaviour
{
    private HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent;

    /// <summary>
    /// Boss config row, set in InitData; reward cells index its ChallengeAwardShow list, so it must
    /// be set before the wrap content fills cells.
    /// </summary>
    private SanGuo.DB.GuildDungeonBoss mbossdatadic ;
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void InitData()
    {
        mHRSceneLegionCheckpointWndComponent = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>();
        BoxCollider[] cList = gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider c in cList)
        {
            UIEventListener Listener = UIEventListener.Get(c.gameObject);
            Listener.onClick = DealClickUIButton;
        }

        mbossdatadic = SanGuo.DB.DBStore.instance.getGuildDungeonBoss((int)(mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid));
        // Here the current choice is the boss id from the base info, not a stage id.
        mHRSceneLegionCheckpointWndComponent.proxy.NowChoosId = (int)(mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid);

        //数据配置 
        int maxbosscount = 0;
        // The maximum number of attempts is the Value of GuildBaseDic entry 113, parsed as an int;
        // if parsing fails, TryParse leaves 0.
        int.TryParse(SanGuo.DB.DBStore.instance.GuildBaseDic()[113].Value,out maxbosscount);

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Shows the player's own battlePower, not a value from the boss row.
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/fightNun").text = string.Format("[b]{0}", playerProxy.playerBaseInfo.battlePower);

        // Remaining attempts are the maximum minus bosscount, worked out in long; with a maximum
        // of 3 and a bosscount of 1 the label ends in 2, and a count above the maximum shows a
        // negative number.
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/LessTime").text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("GuildDungeonTitle00002"),(maxbosscount - (long)(mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosscount)) );
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Tips").text = Game.GetLanguageByKey(mbossdatadic.Name);
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Text").text = Game.GetLanguageByKey(mbossdatadic.FightDes);

        // Current over original health, for example "[b]500/2000".
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/HP").text = string.Format("[b]{0}/{1}", mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp, mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().oribosshp);

        UISprite HPSlider = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/StarT");

        if (mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp > 0)
        {
            HPSlider.gameObject.SetActive(true);
            // Bar width is 400 times current over original health, computed in float and
            // truncated; 500 of 2000 gives 100.
            int hpvalue =(int)(400 * (float)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp / (float)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().oribosshp);

            // Clamped to 20..400, so a small remainder stays visible: 10 of 2000 gives 2, raised
            // to 20, and a current value above the original still caps at 400.
            if (hpvalue <= 20)
                hpvalue = 20;
            else if (hpvalue >= 400)
                hpvalue = 400;

            HPSlider.SetDimensions(hpvalue, 25);
        }
        else
        {
            // Zero or negative health hides the bar entirely.
            HPSlider.gameObject.SetActive(false); 
        }


        //奖励
        PUIWrapContent bossbag = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelShow/PanelShow/Items");
        // One cell per ChallengeAwardShow entry; unlike the stage panel, cells are filled with no
        // boss-level check.
        PublicFunction.SetPUIWrapContent(bossbag, false, mbossdatadic.ChallengeAwardShow.Count, 4, DealClickUIButton,InitItemData);
    }


    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        GameObject iconHolder = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject ;
        SetPic(iconHolder, mbossdatadic.ChallengeAwardShow[index].id, mbossdatadic.ChallengeAwardShow[index].count, IconType.ItemIcon);
    }

    /// <summary>
    /// Same reuse-or-create steps as the stage panel's version, but it takes no count and never
    /// sets one on the icon.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, IconType icon)
    {
        bool won = false;
        GameObject returnGameObject = null;

        Transform Tran = objs.transform;

        // No break, so with several children named BtnIcon the last one is used.
        for (int i = 0; i < Tran.childCount; i++)
        {
            GameObject t = Tran.GetChild(i).gameObject;


            if (t.name == "BtnIcon")
            {
                returnGameObject = Game.GetResourceManager().GetIconByKey(t, id, icon, ph, IconSize.Fine);

                won = true;
            }
        }

        if (!won)
        {
            returnGameObject = Game.GetResourceManager().GetIconByKey(returnGameObject, id, icon, ph, IconSize.Fine);
        }

        returnGameObject.transform.parent = objs.transform;
        returnGameObject.transform.localPosition = new Vector3(0, 0, 0);
        returnGameObject.transform.localScale = new Vector3(1, 1, 1);
        returnGameObject.name = "BtnIcon";
        returnGameObject.GetComponent<BoxCollider>().enabled = true;

        // Set here because the icon can be created after InitData hooked the panel's colliders.
        UIEventListener.Get(returnGameObject.gameObject).onClick = DealClickUIButton;
        
        return returnGameObject;
    }
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBossPanel"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            int CurId = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            vipProxy.OpenTipById(CurId);
        }
        else if (clickBtn.name.Equals("battleBtn"))
        {
            // Health is read again from the base info at click time; at zero or below, the fight
            // is refused with a sound and a notification and the panel stays open.
            if (mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp <= 0)
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xF20c"));
                return;
            }


            int maxbosscount = 0;
            // Same parse as in InitData; remaining attempts of zero or fewer are refused, which
            // includes a failed parse that leaves the maximum at 0.
            int.TryParse(SanGuo.DB.DBStore.instance.GuildBaseDic()[113].Value, out maxbosscount);

            if ((maxbosscount - (long)(mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosscount)) <= 0)
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Arena00000033"));
                return;
            }

            // Type 2 marks a boss fight, stored on the proxy next to the boss id from InitData.
            mHRSceneLegionCheckpointWndComponent.proxy.NowChooseType = 2;

            EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
            data.embattleType = EmbattleProxy.EmbattleType.LegionCheckpointBOSS;

            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data);

            Game.GetAudioManager().PlayUIAudio(1001, 0);

            // The panel hides only after both checks pass and the formation window has been
            // opened.
            gameObject.SetActive(false); 
        }
    }
}
