/*
 * Fills one guild war history row: the record's type selects a localized sentence template, which
 * is filled with up to four names, then the row gets an alternating background and a relative time
 * label. A coroutine then places the exploit sprite just after the text, waiting one frame so the
 * label's width reflects the new text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SanGuo.DB;

/// <summary>
/// 公会战记录条目
/// </summary>
public class GuildWarRecordItem : MonoBehaviour
{
    public UISprite m_background;
    public UISprite m_war;
    public UILabel m_cotent;
    public UILabel m_time;
    public UISprite m_exploit;

    public void InitItem(int index, bool ispersonal, LeagueFightProxy.FightHistoryInfo data)
    {
        string key = string.Empty;
        GuildBattleChat chat = DBStore.instance.getGuildBattleChat((int)data.byType);
        key = chat.Key;
        List<string> name = new List<string>();

        foreach (string s in data.strName)
        {
            name.Add(s);
        }

        // Pads the list to four entries so the template's four placeholders always have arguments;
        // names beyond the fourth are ignored.
        for (int i = 0; i < (4 - data.strName.Length); i++)
        {
            name.Add(string.Empty);
        }

        m_cotent.text = string.Format(Game.GetLanguageByKey(key), name[0], name[1], name[2], name[3]);

        // Even rows get the striped sprite and odd rows none, giving alternating bands.
        if (index % 2 == 0)
        {
            m_background.spriteName = "SG_UI_BARMY_tiao";   
        }
        else
        {
            m_background.spriteName = string.Empty;
        }

        double time = Game.GetTimeManager().serverTime;
        double subTime = time - data.ctime;
        // Chooses the unit from elapsed seconds: 7200 s gives 120 minutes, fails the first range,
        // and shows 2 hours. Exact boundaries such as 60 s or 86400 s match no range and fall
        // through to seconds.
        if ((subTime / 60) > 1 && (subTime / 60) < 60)
        {
            m_time.text = string.Format("[b]{0}" + Game.GetLanguageByKey("GuildBattleTitle00045"), (int)subTime / 60);
        }
        else if ((subTime / 3600) > 1 && (subTime / 3600) < 24)
        {
            m_time.text = string.Format("[b]{0}" + Game.GetLanguageByKey("GuildBattleTitle00044"), (int)subTime / 3600);
        }
        else if ((subTime / 3600) > 24)
        {
            m_time.text = string.Format("[b]{0}" + Game.GetLanguageByKey("GuildBattleTitle00043"), (int)subTime / 3600 / 24);
        }
        else
        {
            m_time.text = string.Format("[b]{0}" + Game.GetLanguageByKey("GuildBattleTitle00046"), (int)subTime);
        }

        StartCoroutine(showSprite());
    }

    private IEnumerator showSprite()
    {
        // Parks the sprite far off-screen for one frame until the label width is recalculated.
        m_exploit.transform.localPosition = new Vector3(30000, 0, 0);
        yield return 1;
        int length = m_cotent.width;
        // Positions the sprite at the label's left edge (taken as -320) plus the text width.
        m_exploit.transform.localPosition = new Vector3(-320 + length, 3, 0);
    }
}
