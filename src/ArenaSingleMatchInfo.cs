/*
 * One opponent row of the arena match list (ArenaMatch): name, level, power and zone rank of the
 * opponent; the challenge button asks the list to fight that opponent (not offered on the
 * player's own row), and the head button shows the opponent's details.
 */
using UnityEngine;
using SanGuo.Protocol;

public class ArenaSingleMatchInfo : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel powerLabel;
    public UILabel rankLabel;
    public GameObject pkBtn;
    public GameObject headBtn;

    private NGTRoleFormInfo mInfo;
    private ArenaMatch mParent;
    private bool mIsSelf;

    void Start()
    {
        if (pkBtn != null)
        {
            UIEventListener.Get(pkBtn).onClick = OnClickPk;
        }
        if (headBtn != null)
        {
            UIEventListener.Get(headBtn).onClick = OnClickHead;
        }
    }

    public void Init(NGTRoleFormInfo info, ArenaMatch parent, bool isSelf, bool promotion, bool topArena)
    {
        mInfo = info;
        mParent = parent;
        mIsSelf = isSelf;
        RoleShowInfo show = info.showInfo;
        if (show != null)
        {
            if (nameLabel != null)
            {
                nameLabel.text = show.roleName;
            }
            if (levelLabel != null)
            {
                levelLabel.text = show.level.ToString();
            }
            if (powerLabel != null)
            {
                powerLabel.text = show.mainFormPower.ToString();
            }
            if (rankLabel != null)
            {
                rankLabel.text = show.arenaZoneRank.ToString();
            }
        }
        if (pkBtn != null)
        {
            pkBtn.SetActive(!isSelf);
        }
    }

    public void OnClickPk(GameObject go)
    {
        if (mInfo == null || mParent == null || mIsSelf)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        mParent.ClickPk(mInfo);
    }

    private void OnClickHead(GameObject go)
    {
        if (mInfo == null || mParent == null || mIsSelf)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        mParent.SeePlayerMsg(mInfo);
    }
}
