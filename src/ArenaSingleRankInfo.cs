/*
 * One row of a zone's ranking list (ArenaZoneMore): rank, name and power of the player at that
 * rank, the rank's reward, and a highlight on the player's own row; the head button shows the
 * player's details.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

public class ArenaSingleRankInfo : MonoBehaviour
{
    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel powerLabel;
    public UILabel rewardLabel;
    public GameObject selfMark;
    public GameObject headBtn;

    private NGTRoleFormInfo mInfo;
    private ArenaZoneMore mParent;

    void Start()
    {
        if (headBtn != null)
        {
            UIEventListener.Get(headBtn).onClick = OnClickHead;
        }
    }

    /// <summary>
    /// The rank comes in as its own argument and is not read from info. If info.showInfo is null,
    /// the name and power labels are not written and keep whatever text they had before.
    /// </summary>
    public void Init(NGTRoleFormInfo info, ArenaZoneMore parent, bool isMyself, uint rank, List<IDCount> reward)
    {
        mInfo = info;
        mParent = parent;
        if (rankLabel != null)
        {
            rankLabel.text = rank.ToString();
        }
        if (info.showInfo != null)
        {
            if (nameLabel != null)
            {
                nameLabel.text = info.showInfo.roleName;
            }
            if (powerLabel != null)
            {
                powerLabel.text = info.showInfo.mainFormPower.ToString();
            }
        }
        if (rewardLabel != null)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each reward entry is written as "idxcount", with single spaces between entries. For
            // example, entries (5, 10) and (7, 2) give "5x10 7x2", and an empty list gives an
            // empty label.
            for (int i = 0; i < reward.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(' ');
                }
                sb.AppendFormat("{0}x{1}", reward[i].id, reward[i].count);
            }
            rewardLabel.text = sb.ToString();
        }
        if (selfMark != null)
        {
            selfMark.SetActive(isMyself);
        }
    }

    private void OnClickHead(GameObject go)
    {
        // A click before Init has run does nothing.
        if (mInfo == null || mParent == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        // The row's player goes to the ranking list's OnClickSeeMore, which shows that player's
        // details.
        mParent.OnClickSeeMore(mInfo);
    }
}
