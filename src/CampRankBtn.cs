/*
 * Drives one faction tab button: Init writes the faction's score in bold and turns on the icon
 * that matches the event type, and ChangeClickState marks the tab as selected or not by toggling
 * its child named case and swapping the background sprite.
 */
using UnityEngine;

public class CampRankBtn : MonoBehaviour
{
    public UISprite m_backgroundspr;
    public UILabel m_countlab;
    public GameObject m_hunyuobj;
    public GameObject m_jifenobj;
    public CampRankBtn()
    {
    }

    private void Start()
    {
    }

    public void Init(int actID,uint data)
    {
        m_countlab.text = "[b]" + data;
        switch(actID)
        {
            case (int)ACT_TYPE.BONUS_TYPE_WAR_CONTRIBUTE:
                m_jifenobj.SetActive(true);
            break;
            case (int)ACT_TYPE.BONUS_TYPE_WAR_XY_CONS:
                m_hunyuobj.SetActive(true);
            break;
            // This event type turns on neither icon, so only the score shows.
            case (int)ACT_TYPE.BONUS_TYPE_WAR_DOUTIAN:               
            break;
        }

    }

    public void ChangeClickState(bool isClick)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "case").gameObject.SetActive(isClick);
        if (isClick)
        {
            m_backgroundspr.spriteName = "SG_UI_BCAMP_zyk2";
        }
        else
        {
            m_backgroundspr.spriteName = "SG_UI_BCAMP_zyk";
        }
    }
}
