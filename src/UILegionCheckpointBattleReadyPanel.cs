/*
 * Fills a stage detail panel for one entry of the proxy's boss-spot list and routes its clicks.
 * InitData must run first: it finds the parent window component, hooks every collider under the
 * panel to one click handler, looks up the stage's config row and records that row's id as the
 * proxy's current choice. It then draws stars and labels and fills a wrapped reward list, whose
 * cells come back through InitItemData and SetPic. Clicks are told apart only by the clicked
 * object's name: close hides the panel, a reward icon opens an item tip, and the battle button
 * sets type 1 and opens the formation window.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class UILegionCheckpointBattleReadyPanel : MonoBehaviour
{
    /// <summary>
    /// Parent window component, set in InitData; its proxy supplies the spot list and base info and
    /// receives the chosen id and fight type.
    /// </summary>
    private HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent;

    /// <summary>
    /// Config row of the stage shown; InitItemData reads its reward list, so InitData must set it
    /// before the wrap content fills any cell.
    /// </summary>
    private SanGuo.DB.GuildDungeonSpot mGuildDungeonSpot;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// i indexes the proxy's spot list; an index outside that list throws before any label is
    /// written.
    /// </summary>
    public void InitData(int i)
    {
        mHRSceneLegionCheckpointWndComponent = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>();
        // Passing true also collects inactive children, so buttons hidden at this moment still get
        // the handler.
        BoxCollider[] cList = gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider boxCollider in cList)
        {
            UIEventListener Listener = UIEventListener.Get(boxCollider.gameObject);
            Listener.onClick = DealClickUIButton;
        }

        SanGuo.Protocol.TPVEBossSpot TPVEBossSpotg = mHRSceneLegionCheckpointWndComponent.proxy.GetTPVEBossSpotList()[i];
        
        mGuildDungeonSpot = SanGuo.DB.DBStore.instance.getGuildDungeonSpot((int)(TPVEBossSpotg.spotid));
        
        // The stored id is the config row's SpotId, not the protocol spotid, and stays on the
        // proxy for the fight started by the battle button.
        mHRSceneLegionCheckpointWndComponent.proxy.NowChoosId = mGuildDungeonSpot.SpotId;

        //星级
        UISprite star = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/Star1");
        // Zero stars hides the sprite; otherwise the width is 70 per star at a height of 62, so 3
        // stars give 210 by 62.
        if (TPVEBossSpotg.stars >= 1)
        {
            star.enabled = true;
            star.SetDimensions(70 * (int)TPVEBossSpotg.stars, 62);
        }
        else
        {
            star.enabled = false;
        }

        //数据配置
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/LessTime").text = string.Format(Game.GetLanguageByKey("GuildDungeonTitle00018"), new object[0]);
        // The "[b]" prefix is NGUI's bold markup, used on each label below.
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Text").text = string.Format("[b]{0}", Game.GetLanguageByKey(mGuildDungeonSpot.SpotDes));
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Tips").text = string.Format("[b]{0}", Game.GetLanguageByKey(mGuildDungeonSpot.SpotName));
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/fightNun").text = string.Format("[b]{0}", mGuildDungeonSpot.Power);

        //奖励
        PUIWrapContent pUIWrapContent = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelShow/PanelShow/Items");
        // One cell per reward entry; each cell is filled by InitItemData with its index, and
        // clicks on cells go to DealClickUIButton.
        PublicFunction.SetPUIWrapContent(pUIWrapContent, false, mGuildDungeonSpot.AwardReview.Count, 4, DealClickUIButton, InitItemData);
    }

    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        GameObject iconHolder = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;
        // An icon is drawn only when GuildDungeonDic has a key equal to the base info's pvebosslv;
        // otherwise the cell keeps whatever icon it already had.
        if (SanGuo.DB.DBStore.instance.GuildDungeonDic().ContainsKey((int)(mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().pvebosslv)))
        {
            SetPic(iconHolder, mGuildDungeonSpot.AwardReview[index].id, mGuildDungeonSpot.AwardReview[index].count, 25, IconType.ItemIcon);
        }
    }


    /// <summary>
    /// Reuses a child named BtnIcon under objs if one exists, or else asks the resource manager for
    /// an icon without one. The result is then moved under objs at the origin with unit scale and
    /// renamed BtnIcon, so the next call finds it again.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int count, int ph, IconType icon)
    {
        bool iconFound = false;
        GameObject returnGameObject = null;

        Transform Tran = objs.transform;

        // The loop has no break, so if several children are named BtnIcon the last one is the one
        // returned.
        for (int i = 0; i < Tran.childCount; i++)
        {
            GameObject child = Tran.GetChild(i).gameObject;


            if (child.name == "BtnIcon")
            {
                returnGameObject = Game.GetResourceManager().GetIconByKey(child, id, icon, ph, IconSize.Fine);

                iconFound = true;
            }
        }

        if (!iconFound)
        {
            returnGameObject = Game.GetResourceManager().GetIconByKey(returnGameObject, id, icon, ph, IconSize.Fine);
        }

        returnGameObject.transform.parent = objs.transform;
        returnGameObject.transform.localPosition = new Vector3(0, 0, 0);
        returnGameObject.transform.localScale = new Vector3(1, 1, 1);
        // Both the lookup above and the BtnIcon branch of DealClickUIButton match on this name.
        returnGameObject.name = "BtnIcon";
        returnGameObject.GetComponent<BoxCollider>().enabled = true;

        // A count of zero or less leaves the icon's count as it was.
        if (count > 0)
        {
            returnGameObject.GetComponent<UIIconManager>().SetIconCount(count);
        }

        // Set here because the icon can be created after InitData hooked the panel's colliders.
        UIEventListener.Get(returnGameObject.gameObject).onClick = DealClickUIButton;

        return returnGameObject;
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        // Routing compares object names, so renaming these objects in the prefab silently breaks
        // their buttons.
        if (clickBtn.name.Equals("CloseBattleReadyPanel"))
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
            // Type 1 marks a stage fight (the boss panel uses 2); the formation window's data
            // carries only the embattle type, while the proxy keeps this type and the chosen id.
            mHRSceneLegionCheckpointWndComponent.proxy.NowChooseType = 1;

            EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
            data.embattleType = EmbattleProxy.EmbattleType.LegionCheckpoint;

            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data);

            Game.GetAudioManager().PlayUIAudio(1001, 0);
            gameObject.SetActive(false) ;
        }
    }
}
