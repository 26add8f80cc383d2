/*
 * The clearance-award tip of the team lobby: placed beside the boss stage whose award button was
 * tapped, it shows the stage's name and one line per team size the stage rewards; tapping its
 * background hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using Assets.Scripts.View.UI.TeamRoomPVE;

public class ClearanceAwardWnd : MonoBehaviour
{
    public UILabel titleLabel;
    public UIGrid gridItemSet;
    public GameObject bg;

    void Start()
    {
        if (bg != null)
            UIEventListener.Get(bg).onClick = go => gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the tip to the given height, keeping its x and z.
    /// </summary>
    public void MovePos(float y)
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x, y, pos.z);
    }

    public void Init(int bossId)
    {
        gameObject.SetActive(true);
        TeamPVECheckPoint point = new TeamPVECheckPoint(bossId);
        if (point.teamDB == null)
            return;
        if (titleLabel != null)
            titleLabel.text = Game.GetLanguageByKey(point.teamDB.Name);
        if (gridItemSet == null)
            return;
        List<Transform> lines = gridItemSet.GetChildList();
        for (int i = 0; i < lines.Count; i++)
        {
            TeamChallengeReward reward = point.GetRewardListInNum(i + 1);
            bool shown = reward != null && reward.PlayerNum == i + 1;
            lines[i].gameObject.SetActive(shown);
            UILabel label = lines[i].GetComponent<UILabel>();
            if (shown && label != null)
                label.text = (i + 1).ToString();
        }
        gridItemSet.Reposition();
    }
}
