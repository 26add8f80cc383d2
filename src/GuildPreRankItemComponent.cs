/*
 * Shows one guild row in the recommended, search or rank lists and handles the apply-to-join
 * click. Show fills the labels from an NGTLeagueSummary and keeps that summary for the click
 * handler. It chooses between the join button and the already-applied label by checking
 * GuildProxy.applyGuildList. OnClickAddBtn adds the guild id to that same list before sending the
 * join request, so any later Show of this guild, in any list, keeps the button hidden. Rank
 * sprites and the flag icon are set last.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using System.Collections.Generic;

public class GuildPreRankItemComponent : MonoBehaviour
{


    public UILabel rank;
    public UILabel teamName;
    public UILabel leaderName;
    public UILabel level;
    public UILabel num;
    public UILabel condition;
    public UIButton addBtn;
    public UILabel applyLabel;
    public UISprite activeSprite;
    public UISprite rankSprite;

    public UISprite flagIcon;

    private List<string> mFlagShapes = new List<string>();
    ///数据库读取
    private List<string> mFlagBadge = new List<string>();

    private List<string> mFlagColors = new List<string>();

    private List<string> mFlagBadgeColors = new List<string>();

    private uint guildID;

    private NGTLeagueSummary leagueSummaryInfo;

    private bool init;

    /// <summary>
    /// Loads the four flag lists from GuildBase only on the first call; the init flag keeps later
    /// Show calls from appending the same values again.
    /// </summary>
    private void InitData()
    {
        if (!init)
        {
            GuildBase baseData = DBStore.instance.getGuildBase((int)GuildBaseId.GuildFlagColor);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagColors, ',');

            baseData = DBStore.instance.getGuildBase((int)GuildBaseId.GuildFlagShape);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagShapes, ',');

            baseData = DBStore.instance.getGuildBase((int)GuildBaseId.GuildFlagBadge);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagBadge, ',');

            baseData = DBStore.instance.getGuildBase((int)GuildBaseId.GuildFlagBadgeColor);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagBadgeColors, ',');

            init = true;
        }
    }
    /// <summary>
    /// 申请加入
    /// </summary>
    /// <param name="go"></param>
    public void OnClickAddBtn(GameObject go)
    {
        GuildProxy proxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Applying needs the player's level to be at least the guild's lmin; otherwise a notice is
        // shown and nothing is sent.
        if (player.level < leagueSummaryInfo.condition.lmin)
        {
            Facade.Instance.SendNotification(WindowMessage.MSG_ADD_FLY_SUCCESS_NOTICE, Game.GetLanguageByKey("GuildCreateUI0033"));
            return;
        }

        if (proxy.applyGuildList == null)
        {
            proxy.applyGuildList = new List<uint>();
        }
        // The id is added only if absent, so the list holds each applied guild once.
        if (proxy.applyGuildList.Contains(guildID) == false)
        {
            proxy.applyGuildList.Add(guildID); //发包后把申请的id进行添加 用于重复申请
        }
        proxy.SenReqGuildMemberOP(guildID,1);
        NGUITools.SetActive(addBtn.gameObject, false);
        applyLabel.gameObject.SetActive(true);
        
    }
    public void Show(NGTLeagueSummary info, bool showRank = false)
    {

        InitData();
        leagueSummaryInfo = info;
        UIEventListener.Get(addBtn.gameObject).onClick = OnClickAddBtn;
        guildID = info.id;
        rank.text = info.rank.ToString();
        teamName.text = info.name;
        // The leader line is a localized prefix in one color followed by the leader name in
        // another, both bold.
        leaderName.text = string.Format("[b][887467]{0}[-] [580303]{1}[-]", Game.GetLanguageByKey("GuildHallUI0039"), info.leaderName);
        level.text = info.level.ToString();
        // The member count is shown as count/max, for example 12/30.
        num.text = "[b]" + info.count.ToString() + "/" + info.max_count.ToString();
        uint minLevel = info.condition.lmin;
        uint maxLevel = info.condition.lmax;
        uint power = info.condition.battle_power;
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The condition label shows the level requirement when the player is below lmin. Otherwise
        // an autoAgree of 1 selects one text and any other value selects the second.
        if (info.condition.lmin > player.level)
        {
            condition.text = Game.GetLanguageByKeyValue("GuildCreateUI0034", new object[] { info.condition.lmin }); 
        }
        else 
        {
            if (info.autoAgree == 1)
            {
                condition.text = Game.GetLanguageByKey("GuildCreateUI0035");
            }
            else
            {
                condition.text = Game.GetLanguageByKey("GuildCreateUI0036");
            }
        }


        GuildProxy GProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // An already-applied guild shows the applied label instead of the join button.
        if (GProxy.applyGuildList != null && GProxy.applyGuildList.Contains(info.id))
        {
            NGUITools.SetActive(addBtn.gameObject, false);
            applyLabel.gameObject.SetActive(true);
        }
        else
        {
            applyLabel.gameObject.SetActive(false);
            NGUITools.SetActive(addBtn.gameObject, true);
        }
       
        

        if (showRank)
        {
            // With showRank, ranks 1 to 3 swap the number for the sprite SG_UI_BPVP_1 to
            // SG_UI_BPVP_3; rank 0 and ranks above 3 keep the bold number.
            if (info.rank <= 3 && info.rank > 0)
            {
                if (rank != null && rankSprite != null)
                {
                    rankSprite.gameObject.SetActive(true);
                    rank.gameObject.SetActive(false);
                    rankSprite.spriteName = "SG_UI_BPVP_" + info.rank.ToString();
                }
            }
            else
            {
                if (rank != null && rankSprite != null)
                {
                    rankSprite.gameObject.SetActive(false);
                    rank.gameObject.SetActive(true);
                    rank.text = "[b]" + info.rank.ToString();
                }
            }
        }

        int index = info.leagueFlag.shape;

        ShowIconSprite(index);
    }

    public void ShowIconSprite(int index)
    {

        // Sprite names are 1-based and zero-padded to three digits: shape 0 gives Flag001 and
        // shape 12 gives Flag013.
        flagIcon.spriteName = string.Format("Flag{0:000}", index + 1);
    
    }
}
