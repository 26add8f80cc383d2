/*
 * The revive countdown on a fallen hero's embattle item. SetDieTime takes the absolute server time
 * the hero revives at (0: no timer); while that time lies ahead the label counts the seconds down
 * as m:ss, and it is hidden otherwise.
 */
using UnityEngine;

public class UI_DieTime : MonoBehaviour
{
    public UILabel timeLabel;

    private int mDieTime;

    public void SetDieTime(int dieTime)
    {
        mDieTime = dieTime;
        Refresh();
    }

    void Update()
    {
        if (mDieTime > 0)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        int remain = mDieTime > 0 ? mDieTime - (int)Game.GetTimeManager().serverTime : 0;
        if (remain <= 0)
        {
            mDieTime = 0;
        }
        UILabel label = timeLabel != null ? timeLabel : GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        label.gameObject.SetActive(remain > 0);
        if (remain > 0)
        {
            label.text = string.Format("{0}:{1:D2}", remain / 60, remain % 60);
        }
    }
}
