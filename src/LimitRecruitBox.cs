/*
 * The reward box pop-up of the limited recruit window. The window activates it on a box click and
 * hands it the box's rewards (ShowReward); the get button asks the server for the box the window
 * last clicked; the window calls ShowGetRewardAnim once the claim is answered, which shows the
 * claimed mark and closes the pop-up.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class LimitRecruitBox : MonoBehaviour
{
    public UILabel rewardLabel;
    public GameObject getBtn;
    public GameObject closeBtn;
    public GameObject gotMark;

    private List<IDCount> mRewards = new List<IDCount>();
    private int mHeroID;
    private LimitRecruitWndComponent mParent;

    void Start()
    {
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn).onClick = OnClickGet;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    public void ShowReward(List<IDCount> rewards, int heroID, LimitRecruitWndComponent parent)
    {
        mRewards = rewards;
        mHeroID = heroID;
        mParent = parent;
        if (gotMark != null)
        {
            gotMark.SetActive(false);
        }
        if (rewardLabel != null)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < rewards.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append('\n');
                }
                sb.AppendFormat("{0} x{1}", rewards[i].id, rewards[i].count);
            }
            rewardLabel.text = sb.ToString();
        }
    }

    public void ShowGetRewardAnim()
    {
        if (gotMark != null)
        {
            gotMark.SetActive(true);
        }
        gameObject.SetActive(false);
    }

    private void OnClickGet(GameObject go)
    {
        if (mParent == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroRecruitProxy.SendReqActiveRecruitReward(mParent.clickBoxId);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
