/*
 * Shows the details of another player the user tapped and handles its buttons. The player is found
 * by parsing PlayerOtherPlayersWnd.mOnClickOtherPlayerName as a uint and looking it up in the mall
 * proxy's client cache, so that name must hold a numeric uid. Start hooks every collider to one
 * handler, which acts on the clicked object's name. Both panels get icon, name and ID, but only
 * the first is shown at first.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class HRSceneOtherPlayersWndComponent : MonoBehaviour
{
    private MallProxy mMallProxy;
    public GameObject PanelWnd1;
    public GameObject PanelWnd2;
	
	void Start ()
    {
        // Clicks are hooked before InitData, which then also hooks the icon that SetPic creates.
        mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;

        //给 子节点中的所有 boxCollider 添加监听事件
        BoxCollider[] b = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider col in b)
        {
            UIEventListener boxListen = UIEventListener.Get(col.gameObject);
            boxListen.onClick = DealClickUIButton;
        }

        PanelWnd1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelWnd1").gameObject;
        PanelWnd2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelWnd2").gameObject;

        PanelWnd1.SetActive(true);
        PanelWnd2.SetActive(false);
        InitData();
    }
	
	void Update ()
    {
	
	}


    /// <summary>
    /// Scales both icons to 0.9 and fills both panels with the cached player's name, and the second
    /// with the uid. The labels use NGUI's [b] bold markup.
    /// </summary>
    private void InitData()
    {
        GameObject Icon1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelWnd1/Icon").gameObject;
        Icon1.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        SetPic(Icon1);


        GameObject Icon2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelWnd2/Icon").gameObject;
        Icon2.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        SetPic(Icon2);

        PersonInfo info = null;

        if (mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)))
        {
            info = mMallProxy.mClientPersonInfoDic[uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)].Info;
        }


        if (info != null)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(PanelWnd1.gameObject, "Name").text = string.Format("[b]{0}", info.name);
            PublicFunction.GetComponentByLocalPath<UILabel>(PanelWnd2.gameObject, "Name").text = string.Format("[b]{0}", info.name);
            PublicFunction.GetComponentByLocalPath<UILabel>(PanelWnd2.gameObject, "ID").text = string.Format("[b]ID: {0}", info.uid);
        }
        else
        {
            Debug.LogWarning("获取玩家信息失败 name = " + PlayerOtherPlayersWnd.mOnClickOtherPlayerName);
        }

        name = null;
    }

    /// <summary>
    /// Builds the hero icon from the player's model id and sends its clicks to the same handler;
    /// nothing is built if the player is not cached.
    /// </summary>
    private void SetPic(GameObject obj)
    {
        if (mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)))
        {
            UIEventListener.Get(PublicFunction.SetPic(obj, (int)mMallProxy.mClientPersonInfoDic[uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)].Info.modelid, 20, 0, 0, IconType.HeroIcon)).onClick = DealClickUIButton;
        }
    }

    /// <summary>
    /// Checks names in order: close, icon, then the four action buttons. The close and icon
    /// branches return at once.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME, false);
            return;
        }
        if (clickBtn.name.Equals("BtnIcon"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);

            PersonInfo info = null;

            // Opens the role window on the top layer and requests chat info for this uid before
            // closing this window. If the player is not cached, it logs the name and only closes.
            if (mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)))
            {
                info = mMallProxy.mClientPersonInfoDic[uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)].Info;

                Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);

                ChatProxy mChatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                mChatProxy.SendReqChatInfo(info.uid);

                Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME, false);
            }
            else
            {
                Debug.LogWarning("获取玩家信息失败 name = " + PlayerOtherPlayersWnd.mOnClickOtherPlayerName);
                Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME, false);
            }

            return;
        }

        if (clickBtn.name.Equals("Btn1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            Facade.Instance.SendNotification(UI_COMMAND.SHOW_FLOAT_TEXT, Game.GetLanguageByKey("[b]此功能暂未开放"));
        }
        else if (clickBtn.name.Equals("Btn2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Facade.Instance.SendNotification(UI_COMMAND.SHOW_FLOAT_TEXT, Game.GetLanguageByKey("GuildBattleTitle00053"));
        }
        else if (clickBtn.name.Equals("Btn3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Sets the main player, found at MainScene/Player, to follow this player, then closes
            // the window.
            AgentLocomotion mainPlayer = PublicFunction.GetComponentByLocalPath<AgentLocomotion>(null, "MainScene/Player");
            mainPlayer.StartFollow = true;
            Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME, false);
        }
        else if (clickBtn.name.Equals("Btn4"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Facade.Instance.SendNotification(UI_COMMAND.SHOW_FLOAT_TEXT, Game.GetLanguageByKey("GuildBattleTitle00053"));
        }
    }
}
