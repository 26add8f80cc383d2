/*
 * The win title of the battle result windows (the BattleResultWin prefab). Show plays the title:
 * the star count flies in on the title's stars (none for a fight without stars), then onEnd tells
 * the window the title is done; with skipAnim the stars stand in place at once and onEnd is called
 * straight away.
 */
using System.Collections;
using UnityEngine;

public class BattleResultWinComponent : MonoBehaviour
{
    public delegate void ShowAnimEndCallBack();

    public FlyStarAnimComponent flyStar;

    // How long the title shows before the end is told, when no star flies.
    public float animTime = 1.0f;

    private ShowAnimEndCallBack mOnEnd;

    public void Show(int star, bool skipAnim, ShowAnimEndCallBack onEnd)
    {
        StopAllCoroutines();
        mOnEnd = onEnd;
        if (skipAnim)
        {
            if (flyStar != null)
            {
                flyStar.AllGoToEnd(star);
            }
            AnimEnd();
            return;
        }
        if (star > 0 && flyStar != null)
        {
            flyStar.Show(star, AnimEnd);
        }
        else
        {
            StartCoroutine(WaitAnimEnd());
        }
    }

    private IEnumerator WaitAnimEnd()
    {
        yield return new WaitForSeconds(animTime);
        AnimEnd();
    }

    private void AnimEnd()
    {
        if (mOnEnd != null)
        {
            ShowAnimEndCallBack onEnd = mOnEnd;
            mOnEnd = null;
            onEnd();
        }
    }
}
