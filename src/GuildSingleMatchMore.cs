/*
 * Shows a panel with another player's name, power and hero line-up, and lets the viewer start a
 * private chat or close the panel. PlayerInfoMore stores the role id, fills the labels and
 * rebuilds the hero icons; the chat button later reads that id and the name label. Closing
 * destroys the icons and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class GuildSingleMatchMore : MonoBehaviour 
{
    
    public UILabel mName;

    public UILabel mFightValue;
   
    public  Transform par;
    public GameObject btn;

    public GameObject bg;

    public float m_firstPosX;

    public float m_iconWidth;

    private uint uid;

    List<GameObject> m_heroIcons = new List<GameObject>();
	void Start () 
    {
        // Listeners are attached in Start, which runs only once, when the object is first active.
        UIEventListener.Get(btn).onClick = MSGPrivateChat;
        UIEventListener.Get(bg).onClick = OnClose;

	}
	
	void Update () {
	
	}

    public void PlayerInfoMore(SanGuo.Protocol.NGTRoleFormInfo player)
    {

        gameObject.SetActive(true);
        uid = player.showInfo.roleId;
        mName.text = string.Format("[b]{0}[-]", player.showInfo.roleName);
        mFightValue.text = string.Format("[b]{0}", player.showInfo.mainFormPower);
        CreateHero(player.heros, player.showInfo.campTitle);

    }

    void CreateHero( List<SanGuo.Protocol.HeroShowInfo> heros, int campTid)
    {
        DestroyHeroIcons();
       
        for (int i = 0; i < heros.Count; ++i)
        {
            GameObject iconMask = Game.GetResourceManager().GetIconByKey(null, (int)heros[i].dwFashionId, IconType.HeroIcon, 10, IconSize.Fine);
            iconMask.GetComponent<UIIconManager>().SetPlayerIcon((int)heros[i].dwFashionId, campTid);
            iconMask.GetComponent<UIIconManager>().SetStar((int)heros[i].star, false);
            iconMask.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heros[i].evolveid);
            iconMask.GetComponent<UIIconManager>().SetHeroAwake((int)heros[i].awakeLv);
            iconMask.GetComponent<UIIconManager>().SetArmsIcon((int)heros[i].tid, (int)heros[i].armsLv);
            m_heroIcons.Add(iconMask);

            Transform trans = iconMask.transform;

            trans.parent = par.transform;

            // Icons are laid out left to right from m_firstPosX, one m_iconWidth apart: with -200
            // and 100, the third hero sits at x = 0.
            trans.localPosition = new Vector3(m_firstPosX + (m_iconWidth * i), 0.0f, 0.0f);
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one * 0.9f;

        }


    }

    void DestroyHeroIcons()
    {
        for (int i = m_heroIcons.Count - 1; i >= 0; --i)
        {
            UnityEngine.Object.Destroy(m_heroIcons[i]);
            m_heroIcons[i] = null;
        }
        m_heroIcons.Clear();
    }

    /// <summary>
    /// 密聊
    /// </summary>
    /// <param name="go"></param>
    void MSGPrivateChat(GameObject go)
    {
        Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME);

        // The chat window is found by a fixed path under this panel's great-grandparent, so this
        // call depends on that hierarchy. The whisper name is the label text, without the bold
        // markup added in PlayerInfoMore.
        PublicFunction.GetComponentByLocalPath<HRSceneChatWndComponent>(transform.parent.parent.parent.gameObject, "MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/Chat Button/PlayerChatWnd").SetWhisperGoal((int)uid, NGUIText.StripSymbols(mName.text));
    }
    /// <summary>
    /// 界面关闭
    /// </summary>
    /// <param name="go"></param>
    void OnClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);

        DestroyHeroIcons();
        // Runs after the icons are destroyed, so their assets are no longer referenced and can be
        // freed.
        Resources.UnloadUnusedAssets();
        gameObject.SetActive(false);
    }
}
