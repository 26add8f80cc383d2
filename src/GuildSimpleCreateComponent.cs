/*
 * Drives the create-guild tab: it shows the diamond cost and a flag preview, gives live length
 * feedback while the name is typed, and validates the name before sending the create request. Show
 * must run before a click, because it loads createCost and guildNameLen through InitData and
 * attaches the button listeners. flagIndex is the state shared by the flag preview, the flag edit
 * window it opens and the create request.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using System.Collections.Generic;

public class GuildSimpleCreateComponent : MonoBehaviour
{
    /// <summary>
    /// 筑帮消耗资源
    /// </summary>
    public UILabel createCostLabel;
    /// <summary>
    /// 帮派名称输入框
    /// </summary>
    public UIInput guildName;
    /// <summary>
    /// 创建帮派按钮
    /// </summary>
    public UIButton createGuildBtn;
    /// <summary>
    /// 帮派图标
    /// </summary>
    public UISprite flagIcon;

    public UILabel tips;

    /// <summary>
    /// 编辑旗帜按钮
    /// </summary>
    public UIButton editFlagBtn;
    private int flagIndex;
    private int createCost;

    private bool init;
    /// <summary>
    /// Name length limit; InitData replaces the default of 12 with the value from RoleNameBase
    /// entry 2.
    /// </summary>
    private int guildNameLen = 12;
    // Use this for initialization
    void Start()
    {
        List<EventDelegate> onChangeDelegates = new List<EventDelegate>();
        // The delegate finds OnChange by its method name as a string, so renaming that method
        // silently stops the length feedback.
        guildName.onChange = onChangeDelegates;
        EventDelegate eventDelegate = new EventDelegate();
        eventDelegate.target = this;
        eventDelegate.methodName = "OnChange";
        onChangeDelegates.Add(eventDelegate);
    }

    void OnChange()
    {

        int condition = 0;
        int.TryParse(DBStore.instance.getGuildBase((int)GuildBaseId.CreateNameNum).Value, out condition);

        // Feedback shows only while the input has focus. Names longer than the CreateNameNum
        // setting get the red warning text, and other names get the normal hint.
        if (guildName.isSelected)
        {
            int nameLength = guildName.value.Length;
            if (nameLength > condition)
            {
                tips.color = new Color(0.9254902f, 0, 0);
                tips.text = Game.GetLanguageByKey("RoleInform0010");
            }
            else
            {
                tips.color = new Color(0.30980393f, 0.22352941f, 0.17254902f);
                tips.text = Game.GetLanguageByKey("RoleInformCode0008");
            }
        }
    }

   private void InitData()
    {
       if (guildName !=null) guildName.keyboardType = UIInput.KeyboardType.Default;
        if (!init)
        {
            GuildBase baseData = DBStore.instance.getGuildBase((int)GuildBaseId.FoundGuildCost);

            int.TryParse(baseData.Value, out createCost);

            init = true;
        }

        RoleNameBase roleBase = DBStore.instance.getRoleNameBase(2);
        // This is read again on every Show. If the value does not parse, TryParse leaves 0, and
        // any non-empty name then fails the length check.
        int.TryParse(roleBase.Value, out guildNameLen);
    }

    /// <summary>
    /// 修改帮派旗帜事件
    /// </summary>
    /// <param name="go"></param>
    public void OnClickEditGuildFlag(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        Game.GetUIManager().OpenWnd(GuildFlagEditWnd.NAME, true, true, flagIndex.ToString(), EUILayer.MaxLayer);
    }

    public void Show()
    {
        InitData();
        UIEventListener.Get(createGuildBtn.gameObject).onClick = OnClickCreateGuild;
        UIEventListener.Get(editFlagBtn.gameObject).onClick = OnClickEditGuildFlag;
        createCostLabel.text = createCost.ToString();





        GuildBase flagShapeRow = DBStore.instance.getGuildBase((int)GuildBaseId.GuildFlagShape);
        int maxShapeValue = int.Parse(flagShapeRow.Value);

        // The int overload of Random.Range excludes the maximum, so the random shape is 0 to
        // maxShapeValue - 1.
        int shape = UnityEngine.Random.Range(0, maxShapeValue);
        ShowIconSprite(shape);
    }

    public void ShowIconSprite(int flag)
    {
        // Keeps the chosen shape for the edit window and the create request; flag 4 shows Flag005.
        flagIndex = flag;
        flagIcon.spriteName = string.Format("Flag{0:000}", flag + 1);
    }
    /// <summary>
    /// 创建帮派按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnClickCreateGuild(GameObject go)
    {
        // The checks run in order and stop at the first failure, each with its own notice. The
        // normalized name is written back to the input, and it must be non-empty, pass
        // IsValidNameString, contain no shield word as a substring and fit within guildNameLen.
        guildName.value = CommonFunc.DealNameString(guildName.value);
        if (string.IsNullOrEmpty(guildName.value))
        {
            Facade.Instance.SendNotification(WindowMessage.MSG_ADD_FLY_SUCCESS_NOTICE, Game.GetLanguageByKey("GuildCreateUI0029"));
            return;
        }
        if (!CommonFunc.IsValidNameString(guildName.value))
        {
            Facade.Instance.SendNotification(WindowMessage.MSG_ADD_FLY_SUCCESS_NOTICE, Game.GetLanguageByKey("GuildCreateUI0030"));
            return;
        }
        foreach (KeyValuePair<int, SanGuo.DB.ShieldWord> item in DBStore.instance.ShieldWordDic())
        {
            if (item.Value.Words != null)
            {
                if (guildName.value.IndexOf(item.Value.Words) != -1)
                {
                    Facade.Instance.SendNotification(WindowMessage.MSG_ADD_FLY_SUCCESS_NOTICE, Game.GetLanguageByKey("GuildCreateUI0031"));
                    return;
                }
            }
        }
        if (guildName.value.Length > guildNameLen)
        {
            Facade.Instance.SendNotification(WindowMessage.MSG_ADD_FLY_SUCCESS_NOTICE, Game.GetLanguageByKey("RoleInformCode0002"));
            return;
        }
        // Only when PlayerInfoCheck passes for the diamond cost is the diamond use recorded and
        // the request sent, with flagIndex as the flag shape byte.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, createCost))
        {
            GuildProxy GProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            NGTLeagueFlag flag = new NGTLeagueFlag();
            flag.shape = (byte)flagIndex;
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_CREATE, 1, createCost);
            GProxy.SendReqCreateGuild(guildName.value, 1, flag);
        }
    }
}
