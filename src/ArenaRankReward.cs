/*
 * Shows the top-rank reward popup, which may have two pages. Init writes the rank reward text and
 * a reward icon with its diamond count, and records in Two whether a promotion reward is also due.
 * On close, Two makes the popup switch to the promotion page through ShowTwo instead of hiding.
 * ShowTwo clears Two, so the next close hides it.
 */
using SanGuo.Protocol;
using UnityEngine;

public class ArenaRankReward : MonoBehaviour
{
    public UILabel m_desc;
    public UILabel m_Title;
    private GameObject m_icon;

    private bool Two = false;

    private NtyTopRankReward mTr;
    public void OnClose()
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        if (Two)
        {
            ShowTwo(mTr);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Init(NtyTopRankReward tr)
    {
        mTr = tr;
        var zoneName = Game.GetLanguageByKey(string.Format("ArenaName{0}", tr.zoneId));
        m_desc.text = string.Format(Game.GetLanguageByKey("ArenaTopReward0002"), zoneName, tr.rank, tr.diamond);
        m_Title.text = Game.GetLanguageByKey("ArenaTopReward0001");

        // The old icon is destroyed before a new one is made, so repeated calls leave only one
        // icon under the popup.
        Destroy(m_icon);
        m_icon = Game.GetResourceManager().GetIconByKey(null, 40000207, IconType.ItemIcon, 10, IconSize.Fine);
        if (tr.promotionDiamond > 0)
        {
            Two = true;
        }
        else
        {
            Two = false;
        }
        if (m_icon != null)
        {
            var formatObj = m_icon.transform;
            formatObj.parent = gameObject.transform;
            // The rank reward icon sits 20 units below the centre; the promotion icon in ShowTwo
            // sits at the centre.
            formatObj.localPosition = Vector3.zero + new Vector3(0, -20, 0);
            formatObj.localRotation = Quaternion.identity;
            formatObj.localScale = Vector3.one;
            m_icon.GetComponent<UIIconManager>().SetIconCount(tr.diamond);
        }
    }

    public void ShowTwo(NtyTopRankReward tr)
    {
        m_Title.text = Game.GetLanguageByKey("ArenaTopReward0003");
        // The text changes only when the zone is above the value of arena base entry 38, and then
        // depends on whether it is also below entry 24. Otherwise the description keeps the text
        // set by Init.
        if (tr.zoneId > int.Parse(SanGuo.DB.DBStore.instance.getArenaBase(38).Value))
        {
            if (tr.zoneId < int.Parse(SanGuo.DB.DBStore.instance.getArenaBase(24).Value))
            {
                m_desc.text = Game.GetLanguageByKey("ArenaTopReward0004", tr.promotionDiamond);
            }
            else
            {
                m_desc.text = Game.GetLanguageByKey("ArenaTopReward0005", tr.promotionDiamond);
            }
        }

        Destroy(m_icon);
        m_icon = Game.GetResourceManager().GetIconByKey(null, 40000207, IconType.ItemIcon, 10, IconSize.Fine);

        Two = false;
        if (m_icon != null)
        {
            var formatObj = m_icon.transform;
            formatObj.parent = gameObject.transform;
            formatObj.localPosition = Vector3.zero;
            formatObj.localRotation = Quaternion.identity;
            formatObj.localScale = Vector3.one;
            m_icon.GetComponent<UIIconManager>().SetIconCount((int) tr.promotionDiamond);
        }
    }
}
