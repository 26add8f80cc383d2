/*
 * Turns the guild's grouped activity log into rows for a recycling list and shows them. SetLogData
 * is the entry point. It flattens each group into one date header row followed by one row per
 * entry, formatting each entry's time and localized text from the log table, and then hands the
 * list to the wrap content. The wrap calls back into InitHeroData for each row it displays, and
 * that callback reads the shared logList and the alternating-background counter. Clicking an
 * entry's text opens an item tip for any link under the pointer, and clicking the background
 * returns to the main guild window.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SanGuo.DB;
using CALNEREN.Patterns;

public class GuildLogWnd : MonoBehaviour {

	public  PUIWrapContent wrap;
	public NewGuildPreLobbyComponent  mainWndComp;
	
	protected int EachTypeNum;
	protected int EachTypeSpacing;
    /// <summary>
    /// Flattened rows in display order. The wrap callback indexes it directly, so it must stay in
    /// step with wrap.maxNum.
    /// </summary>
    private List<LogData> logList = null;
    public GameObject BG;
    private GuildProxy guildProxy;
    /// <summary>
    /// Number of entry rows since the last date header, used to alternate entry backgrounds. Each
    /// header row resets it to 0.
    /// </summary>
    private int bgchage=0;
    /// <summary>
    /// Type 1 is a date header whose name holds the formatted date. Type 2 is a log entry with a
    /// member name, an HH:mm time and localized text.
    /// </summary>
    private struct LogData
    {
        public int type;
        public string name;
        public string content;
        public string time;
    }
	// Use this for initialization
	void Start () {

        UIEventListener.Get(BG).onClick = MSGClose;

	}

	// Update is called once per frame
	void Update () {
	
	}

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_BUTTON, 0f);
        gameObject.SetActive(false);
        // Shows the main guild window again in place of the log.
        mainWndComp.mainWnd.SetActive(true);
    }
    public void SetLogData(Dictionary   <string, List<GuildProxy.LeagueLog>> data)
    {
        // Fetched before the loop because SetLogText reads the member list from it for type 15
        // entries.
        guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        gameObject.SetActive(true);
        logList = new List<LogData>();
        // Groups are visited in the dictionary's enumeration order, and the rows keep that order.
        foreach (var dic in data)
        {
            LogData log;
            log = new LogData();
            log.type = 1;
            // The header date comes from the first entry's ctime. An empty group still adds a
            // header row, but with a null name and no entries under it.
            if (dic.Value.Count > 0)
            {
                DateTime date = CommonDefine.SeverTimeCDate(dic.Value[0].ctime);
                // The date is written as month, localized word, day, localized word, in bold
                // brown.
                log.name = string.Format("[b][4F392C]{0}{1}{2}{3}[-]", date.Month, Game.GetLanguageByKey("AdditionalWord12"),
                    date.Day, Game.GetLanguageByKey("AdditionalWord13"));
            }
            logList.Add(log);
            for (int i = 0; i < dic.Value.Count; i++)
            {
                LogData child;
                child = new LogData();
                child.name = dic.Value[i].name;
                child.type = 2;
                child.time = SetLogTime(dic.Value[i]);
                child.content = SetLogText(dic.Value[i]);
                logList.Add(child);
            }
        }
        ShowGuildLog(logList);
    }
    /// <summary>
    /// Picks the log table row for the entry's type and fills its localized template with the
    /// entry's parameters. Types not covered by a case, and item cases whose item is missing,
    /// return an empty string.
    /// </summary>
    private string SetLogText(GuildProxy.LeagueLog data)
    {
        string str=string.Empty;
        string rob = string.Empty;
        GuildLog log = DBStore.instance.getGuildLog((int) data.type);
        switch (data.type)
        {
            case GuildProxy.EnumGuildLog.LOG_TYPE1:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE2:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE3:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE4:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE5:
                // Type 5: params1 is a position id, so the template receives the localized
                // position name rather than the number.
                string ss = Game.GetLanguageByKey(DBStore.instance.getGuildMember((int)data.params1).PositionName);
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, ss);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE6:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);

                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE7:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE8:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE9:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params1);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE10:
                 str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE11:
               // Type 11: params2 is an item id and params1 a chapter id, and params3 is passed in
               // as is. If the item is not in the table, the text stays empty.
               Item  item = DBStore.instance.getItem((int)data.params2);
                if (item != null)
                {
                    rob = string.Format("[url={0}]{1}", (int)data.params2, Game.GetLanguageByKey(item.ItemName));
                    str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language,
                       Game.GetLanguageByKey(DBStore.instance.getGuildChapter((int)data.params1).Name), rob, data.params3);
                }
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE12:

                // Type 12: params1 is the item id and params2 is passed in as is.
                Item item1 = DBStore.instance.getItem((int)data.params1);
                if (item1 != null)
                {
                    rob = string.Format("[url={0}]{1}", (int)data.params1, Game.GetLanguageByKey(item1.ItemName));
                    str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, rob, data.params2);
                }
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE13:
                  str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language);
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE14:
                str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, Game.GetLanguageByKey(DBStore.instance.getKickOutReason((int)data.params1).Language));
                break;
            case GuildProxy.EnumGuildLog.LOG_TYPE15:
                Item item2 = DBStore.instance.getItem((int)data.params1);
                // Type 15: params3 is a member uid. It is shown as the number unless a member with
                // that uid is in the currently loaded member pages, in which case the name of the
                // last match is used.
                string ss2=data.params3.ToString();
                for (int i = 0; i < guildProxy.guildMemberPages.data.Count; i++)
                {
                    if (guildProxy.guildMemberPages.data[i].serverInfo.uid == (int)data.params3)
                    {
                        ss2 = guildProxy.guildMemberPages.data[i].serverInfo.name;
                    }
                }
                if (item2 != null)
                {
                    rob = string.Format("[url={0}]{1}", (int)data.params1, Game.GetLanguageByKey(item2.ItemName));
                    str = Game.GetLanguageByKey(DBStore.instance.getGuildLog((int)data.type).Language, data.params2, rob, ss2);
                }
                break;
            default:
                break;
        }
        return str;

    }
    private string SetLogTime(GuildProxy.LeagueLog data)
    {
        string  str = string.Empty;
        // Converts the server time and formats it as 24-hour hours and minutes, for example 14:05.
        str = CommonDefine.SeverTimeCDate(data.ctime).ToString("HH:mm");
        return str;
    }
    /// <summary>
    /// Reads the NGUI url tag under the last touch point on the clicked label and opens a tip for
    /// it. A value that does not parse leaves 0, which is still passed to OpenTipById. Nothing
    /// happens when there is no url at that point or no VIPProxy.
    /// </summary>
    void MSGLabel(GameObject go)
    {
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            string url = label.GetUrlAtPosition(UICamera.lastHit.point);
            if (!CommonDefine.StringNull(url))
            {
                int url1=0;
                int.TryParse(url, out url1);
                VIPProxy vip = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                if (vip != null)
                {
                    Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_CHANGE_BUTTON, 0f);
                    vip.OpenTipById(url1);
                }
            }
        }
    }
    private void ShowGuildLog(List<LogData> info)
    {
        wrap.maxNum = info.Count;
        wrap.first = 0;
        wrap.updateItemCallback = InitHeroData;
        wrap.Reset(false);
        // Fewer than 12 rows turns scrolling off; 12 or more turns it back on.
        if (wrap.maxNum<12)
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        else
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;

    }
    /// <summary>
    /// Fills one recycled row for logList[index] and renames the row to its index. Its children are
    /// found by the local paths Time, Name, Day, Content and BG.
    /// </summary>
    private void InitHeroData(GameObject item, int index)
    {
        item.name = index.ToString();

        Transform tf = item.GetComponent<Transform>();
        LogData info = logList[index];
        GameObject time = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Time").gameObject;
        GameObject GuildmemberName = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Name").gameObject;
        GameObject GuildTime = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Day").gameObject;
        GameObject content = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Content").gameObject;
        GameObject BG = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BG").gameObject;
        // Content moves left to x = -286 when there is no name (headers, or entries without a
        // member name). Otherwise it sits at -208, leaving room for the name.
        if (CommonDefine.StringNull(info.name))
        {
            content.transform.localPosition = new Vector3(-286, 0, 0);
            
        }
        else
        {
            content.transform.localPosition = new Vector3(-208, 0, 0);
        }
        // A header row shows only the Day label. It also resets the counter, so the first entry
        // after every date starts on the white background.
        if (info.type == 1)
        {
            bgchage = 0;
            GuildTime.GetComponent<UILabel>().text= info.name;
            time.gameObject.SetActive(false);
            GuildmemberName.gameObject.SetActive(false);
            content.gameObject.SetActive(false);
            GuildTime.gameObject.SetActive(true);
            BG.gameObject.SetActive(false);
        }
        else
        {
            BG.gameObject.SetActive(true);
            bgchage = 0;
            for (int j = index; j >= 0 && logList[j].type != 1; j--)
                bgchage++;
            time.GetComponent<UILabel>().text= info.time;
            GuildmemberName.GetComponent<UILabel>().text= info.name;
            content.GetComponent<UILabel>().text = info.content;
            time.gameObject.SetActive(true);
            GuildmemberName.gameObject.SetActive(true);
            content.gameObject.SetActive(true);
            GuildTime.gameObject.SetActive(false);
            // Odd counts are white: 255/255 is integer division giving 1, so the color is (1,1,1).
            // Even counts are beige (235,226,214). After a header, entries therefore run white,
            // beige, white.
            if (bgchage%2!=0)
            {
                BG.GetComponent<UISprite>().color = new Color(255/255, 255 / 255, 255 / 255);
            }
            else
            {
                BG.GetComponent<UISprite>().color = new Color(235f  / 255, 226f / 255, 214f / 255);
            }
            
        }

        // Rebound on every fill because rows are recycled across indices.
        UIEventListener.Get(content).onClick = MSGLabel;
    }
}
