/*
 * One row of the arena fight record (ArenaRecord): the attacker's name, the rank after the fight
 * and when it was fought; the replay button asks the record to show that fight.
 */
using UnityEngine;
using SanGuo.Protocol;

public class ArenaSingleResultInfo : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel rankLabel;
    public UILabel timeLabel;
    public GameObject replayBtn;

    private NGTArenaResult mResult;
    private ArenaRecord mParent;

    void Start()
    {
        if (replayBtn != null)
        {
            UIEventListener.Get(replayBtn).onClick = OnClickReplay;
        }
    }

    public void Init(NGTArenaResult result, ArenaRecord parent)
    {
        mResult = result;
        mParent = parent;
        if (nameLabel != null && result.attacker != null && result.attacker.showInfo != null)
        {
            nameLabel.text = result.attacker.showInfo.roleName;
        }
        if (rankLabel != null)
        {
            rankLabel.text = result.rank.ToString();
        }
        if (timeLabel != null)
        {
            timeLabel.text = new System.DateTime(1970, 1, 1).AddSeconds(result.timeStamp).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
        }
    }

    private void OnClickReplay(GameObject go)
    {
        if (mResult == null || mParent == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        mParent.SeeResult(mResult);
    }
}
