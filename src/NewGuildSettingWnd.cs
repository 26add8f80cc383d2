/*
 * Guild settings panel for the notice, join level, auto-approval, name change and flag editing.
 * SetGuildSetting loads the flag config lists once, shows the panel and copies the flag shape,
 * notice, maximum join level, auto-approve value and name into the controls. The level buttons
 * step levelSum through the qualification table with wraparound, and the approval buttons toggle
 * astrictBl. Saving validates the notice and sends it. Closing sends the chosen level and approval
 * flag to GuildProxy as a join-condition request and hides the panel.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class NewGuildSettingWnd : MonoBehaviour
{
    public UILabel guildName;
    public UIInput noticeInput;

    public UISprite shapeSprite;

    public UISprite badgeSprite;

    public UILabel level;
    public GameObject levelUp;
    public GameObject levelUn;

    public UILabel astrict;
    public GameObject actrictUp;
    public GameObject actrictUn;

    public GameObject changeNameBtn;

    public GameObject saveBtn;
    public GameObject compileBtn;

    public GameObject returnBtn;

    /// <summary>
    /// Flag selections passed to the flag editor; only shapeSelect is taken from server data.
    /// </summary>
    private int colorSelect = 0;
    private int shapeSelect = 0;
    private int badgeSelect = 0;

    private int badgeColorSelect = 0; //徽章颜色

    private List<string> mFlagShapes = new List<string>(); //盾牌形状
    private List<string> mFlagBadge = new List<string>(); //徽章
    private List<string> mFlagColors = new List<string>(); //盾牌颜色
    private List<string> mFlagBadgeColors = new List<string>(); //徽章颜色）

    /// <summary>
    /// Id of the current row in the guild qualification table, not a player level. The level shown
    /// comes from that row's PlayerLv.
    /// </summary>
    private int levelSum;
    private int combatSum;

    private GuildLobbyData mLobbyData;
    public NewGuildChangeNameWnd changeName;
    /// <summary>
    /// Set once InitData has filled the flag lists, so later SetGuildSetting calls do not append
    /// the same entries again.
    /// </summary>
    private bool init = false;
    private string notice;

    private void Start()
    {
        AddEventListener();
    }

    private void Update()
    {
    }

    private void InitData()
    {
        // Loads four guild base rows, each a comma-separated list, into the flag color, shape,
        // badge and badge color lists.
        if (!init)
        {
            {
                var data = DBStore.instance.getGuildBase(23); //盾颜色配置表
                CommonFunc.StringSplitListValue(data.Value, mFlagColors, ',');
                data = DBStore.instance.getGuildBase(24); //盾形状配置表
                CommonFunc.StringSplitListValue(data.Value, mFlagShapes, ',');
                data = DBStore.instance.getGuildBase(25); //徽章配置表
                CommonFunc.StringSplitListValue(data.Value, mFlagBadge, ',');
                data = DBStore.instance.getGuildBase(46); //徽章颜色配置表
                CommonFunc.StringSplitListValue(data.Value, mFlagBadgeColors, ',');
                init = true;
            }
        }
    }

    public void ShowIconSprite(int index)
    {
        // The shape index is zero-based while sprite names are 1-based and padded to three digits.
        // Index 0 gives "Flag001" and index 11 gives "Flag012".
        shapeSprite.spriteName = string.Format("Flag{0:000}", index + 1);
    }

    private void AddEventListener()
    {
        UIEventListener.Get(levelUp).onClick = MSGLevelUp;
        UIEventListener.Get(levelUn).onClick = MSGLevelUn;
        UIEventListener.Get(actrictUp).onClick = MSGAstrictUp;
        // Both approval buttons use the same toggle, so either one flips the setting.
        UIEventListener.Get(actrictUn).onClick = MSGAstrictUp;
        UIEventListener.Get(changeNameBtn).onClick = ShowChangeName;
        UIEventListener.Get(saveBtn).onClick = MSGSaveNotice;
        UIEventListener.Get(compileBtn).onClick = MSGCompile;
        UIEventListener.Get(returnBtn).onClick = MSGClose;
    }

    /// <summary>
    /// add showsetting
    /// </summary>
    public void SetGuildSetting(GuildLobbyData data)
    {
        InitData();
        gameObject.SetActive(true);
        mLobbyData = data;
        shapeSelect = (int) data.serverInfo.leagueFlag.shape;
        ShowNoticeText(data.serverInfo.broad);
        // Only lmax of the join condition is read. On close, the chosen level is written to both
        // lmin and lmax.
        SetGuildLevel((int)data.serverInfo.condition.lmax);
        SetGuildAstrict((int)data.serverInfo.autoAgree);
        ShowIconSprite(shapeSelect);
        SetGuildName(data.serverInfo.name);
    }


    /// <summary>
    /// 设置公会等级
    /// </summary>
    private void SetGuildLevel(int value)
    {
        // Finds the qualification row whose PlayerLv equals value. If several match, the last one
        // iterated wins; if none match, levelSum keeps its previous value.
        var data = DBStore.instance.GuildQualifictionDic();
        foreach (KeyValuePair<int, GuildQualifiction> kv in data)
        {
            if (kv.Value.PlayerLv == value)
            {
                levelSum = kv.Value.ID;
            }
        }
        level.text = Game.GetLanguageByKey("GuildHallUI0073", value);
    }

    /// <summary>
    /// 设置公会名称
    /// </summary>
    private void SetGuildName(string value)
    {
        guildName.text = string.Format("[b]{0}[-]", value);
    }

    /// <summary>
    /// 设置是否自动入会
    /// </summary>
    private void SetGuildAstrict(int value)
    {
        // Stored inverted because the toggle call flips it back. Value 2 sets false, the toggle
        // makes it true and shows GuildHallUI0049; value 0 ends false and shows GuildHallUI0052.
        // Net effect: astrictBl equals value > 0.
        astrictBl = value > 0 ? false : true;
        MSGAstrictUp(null);
    }

    private void ShowChangeName(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        changeName.ShowChangeName(mLobbyData);
    }

    /// <summary>
    /// 显示公会公告
    /// </summary>
    /// <param name="value"></param>
    public void ShowNoticeText(string value)
    {
        // The raw notice is kept in notice for the unchanged check on save. A notice that is
        // empty, or whose first byte under the default encoding is zero, shows the placeholder
        // text instead.
        byte[] bytes = System.Text.Encoding.Default.GetBytes(value);
        notice = value;
        if (bytes.Length > 0 && bytes[0] != 0)
        {
            noticeInput.value = string.Format("{0}", value);
        }
        else
        {
            noticeInput.defaultText = Game.GetLanguageByKey("GuildHallUI0045");
        }
        noticeInput.label.supportEncoding = true;
    }

    // 保存公会公告
    private void MSGSaveNotice(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Players without the declaration permission get a tip, and nothing is changed.
        if (!mLobbyData.tleaderPermissionDic[(uint) TeamLeaderPermission.manage_declaration])
        {
            Facade.Instance.SendNotification(NotifyName.ShowUIWnd.TipWnd, Game.GetLanguageByKey("PermissionTag007"));
            return;
        }
        if (!PublicFunction.IsShieldWord(noticeInput.value))
        {
            // Strips the bold tag and the literal backslash-n and backslash-r sequences, writing
            // the cleaned text back into the input before the length and duplicate checks.
            noticeInput.value = noticeInput.value.Replace("[b]", string.Empty);
            noticeInput.value = noticeInput.value.Replace("\\n", string.Empty);
            noticeInput.value = noticeInput.value.Replace("\\r", string.Empty);
            // Length is measured with CommonFunc.GetMixStringLength and compared with
            // CommonDefine.g_AffectNumber_100. Longer text plays the error sound and shows the
            // limit in a tip.
            if (CommonFunc.GetMixStringLength(noticeInput.value) > CommonDefine.g_AffectNumber_100)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyName.ShowUIWnd.TipWnd,
                    string.Format(Game.GetLanguageByKey("RoleInformCode0002"), CommonDefine.g_AffectNumber_100));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                // The cleaned text is compared with the notice given to ShowNoticeText. An
                // unchanged notice, or clearing a notice that was already empty, only shows the
                // duplicate tip.
                if (!notice.Equals(noticeInput.value))
                {
                    if (CommonDefine.StringNull(notice) && noticeInput.value.Length == 0)
                    {
                        Facade.Instance.SendNotification(NotifyName.ShowUIWnd.TipWnd,
                            string.Format(Game.GetLanguageByKey("GuildNotesDuplicated")));
                    }
                    else
                    {
                        var chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                        // The new notice is sent through both the chat proxy and ArmyMainProxy.
                        chatProxy.SendLegionAnnouncementModify(noticeInput.value);
                        ArmyMainProxy.SendReqLeagueSetBroad(noticeInput.value);
                    }
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyName.ShowUIWnd.TipWnd,
                        string.Format(Game.GetLanguageByKey("GuildNotesDuplicated")));
                }
            }
        }
        else
        {
            Facade.Instance.SendNotification(NotifyName.ShowUIWnd.TipWnd, string.Format(Game.GetLanguageByKey("RoleInformCode0004")));
        }
    }

    /// <summary>
    /// add lock
    /// </summary>
    private void MSGCompile(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Selections are joined in the order color, shape, badge, badge color, e.g. "0,3,0,0" for
        // shape 3 with the other three still at 0.
        Game.GetUIManager().OpenWnd(GuildFlagEditWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", colorSelect, shapeSelect, badgeSelect, badgeColorSelect), EUILayer.MaxLayer);
    }

    private void MSGLevelUp(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Treats qualification ids as running from 1 to Count. With Count 5, levelSum 5 wraps to
        // 1; otherwise it steps up by one.
        if (levelSum < DBStore.instance.GuildQualifictionDic().Count)
        {
            levelSum++;
            level.text = Game.GetLanguageByKey("GuildHallUI0073",  DBStore.instance.getGuildQualifiction(levelSum).PlayerLv);
        }
        else
        {
            levelSum = 1;
            level.text = Game.GetLanguageByKey("GuildHallUI0073",  DBStore.instance.getGuildQualifiction(levelSum).PlayerLv);
        }
    }

    private void MSGLevelUn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Stepping down from 1, or from 0 when no row matched, wraps to the last id, Count.
        if (levelSum > 1)
        {
            levelSum--;
            level.text = Game.GetLanguageByKey("GuildHallUI0073",  DBStore.instance.getGuildQualifiction(levelSum).PlayerLv);
        }
        else
        {
            levelSum = DBStore.instance.GuildQualifictionDic().Count;
            level.text = Game.GetLanguageByKey("GuildHallUI0073",
                DBStore.instance.getGuildQualifiction(levelSum).PlayerLv);
        }
    }

    /// <summary>
    /// Auto-approval state. true sends type 1 on close and shows GuildHallUI0049.
    /// </summary>
    bool astrictBl;

    private void MSGAstrictUp(GameObject go)
    {
        // A null go marks the call from SetGuildAstrict, which skips the click sound.
        if (go != null)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
        }
        if (astrictBl)
        {
            astrictBl = false;
            astrict.text = Game.GetLanguageByKey("GuildHallUI0052");
        }
        else
        {
            astrictBl = true;
            astrict.text = Game.GetLanguageByKey("GuildHallUI0049");
        }
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        var guildProxy = (Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy);
        byte type = (byte) (astrictBl ? 1 : 0);
        NGTCondition condition = new NGTCondition();
        // Both bounds of the join condition come from the selected row's PlayerLv, and battle
        // power is sent as 0.
        condition.lmin = (uint)DBStore.instance.getGuildQualifiction(levelSum).PlayerLv;
        condition.lmax = (uint)DBStore.instance.getGuildQualifiction(levelSum).PlayerLv;
        condition.battle_power = 0;
        guildProxy.SenReqGuildLeaderOP(0, GuildProxy.Operation.JoinCondition, condition, type, 0,GuildProxy.LegionOperation.repeal);
        // The settings are sent on every close, whether or not anything changed.
        gameObject.SetActive(false);
    }
}
