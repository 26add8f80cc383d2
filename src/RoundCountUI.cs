/*
 * Wraps a round counter label. Init caches the GameObject that cachedGameobj and SetActive rely
 * on, so Init must run before either of them. The setters write text and colors directly to the
 * label.
 */
using UnityEngine;

public class RoundCountUI : MonoBehaviour
{
    #region MemberVariable

    public UILabel m_roundLabel;

    private GameObject mCachedGameobj;

    #endregion

    #region Interface

    public GameObject cachedGameobj
    {
        get
        {
            return mCachedGameobj;
        }
    }

    #endregion

    #region Function

    public void Init()
    {
        mCachedGameobj = gameObject;
    }

    public void SetRoundCount(int currRound, int maxRound)
    {
        // Round 3 of 10 shows as 3/10 inside a bold tag.
        m_roundLabel.text = string.Format("[b]{0}/{1}", currRound, maxRound);
    }

    public void SetLabelGradientTop(Color value)
    {
        m_roundLabel.gradientTop = value;
    }

    public void SetLabelGradientBottom(Color value)
    {
        m_roundLabel.gradientBottom = value;
    }

    public void SetLabelColor(Color value)
    {
        m_roundLabel.color = value;
    }

    public void SetActive(bool active)
    {
        mCachedGameobj.SetActive(active);
    }
    #endregion
}
