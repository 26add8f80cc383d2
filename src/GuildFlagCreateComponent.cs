/*
 * Fills a wrap list of flag shapes for GuildFlagEditWnd. The items are the shapes listed in guild base
 * config row 24. Clicking a shape sends its index as a kChangeLeagueFlag notification and closes
 * the edit window. GuildPreWnd and GuildPreLobbyWnd decide what the index then does.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class GuildFlagCreateComponent : MonoBehaviour {

    public GameObject m_closeBG;
    public GameObject m_closeBTN;

    public PUIWrapContent m_puiWrap;

    bool isInit = false;
    private int shapeSelect = 0;

    List<string> mFlagShapes = new List<string>();

    /// <summary>
    /// Listeners and the wrap content are set only on the first call. The config value is the
    /// comma-separated shape list, one item a shape.
    /// </summary>
    public void Show()
    {
        if (!isInit)
        {
			if (m_closeBG != null)
			{
            	UIEventListener.Get(m_closeBG).onClick = OnClickClose;
			}

			if (m_closeBTN != null)
			{
				UIEventListener.Get(m_closeBTN).onClick = OnClickClose;
			}

            GuildBase cfg = DBStore.instance.getGuildBase(24);

            CommonFunc.StringSplitListValue(cfg.Value, mFlagShapes, ',');
            PublicFunction.SetPUIWrapContent(m_puiWrap, false, mFlagShapes.Count, 5, null, new PUIWrapContent.Callback(InitItem));

            isInit = true;
        }
    }

    void InitItem(GameObject item, int index)
    {
        UISprite icon = item.GetComponentInChildren<UISprite>();
        // The sprite is numbered from 1 with three digits, so index 0 shows Flag001. The name
        // keeps the zero-based index for the click handler.
        icon.spriteName = string.Format("Flag{0:000}", index + 1);
        icon.transform.name = index.ToString();
        UIEventListener.Get(icon.gameObject).onClick = OnClickSelect;
    }

    void OnClickSelect(GameObject flagIcon)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.kSelectFormationLocation);

        // A name that does not parse sets shapeSelect to 0.
        int.TryParse(flagIcon.name, out shapeSelect);

        // The index travels as a string because both receiving windows parse the body from text.
        Facade.Instance.SendNotification(NtfType.kChangeLeagueFlag, shapeSelect.ToString());
        Game.GetUIManager().CloseWnd(GuildFlagEditWnd.NAME, false);
    }

    void OnClickClose(GameObject obj)
    {
        Game.GetUIManager().CloseWnd(GuildFlagEditWnd.NAME, false);
    }
}
