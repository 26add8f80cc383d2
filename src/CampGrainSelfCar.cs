/*
 * Fills the player's own convoy panel. Level, power, id and name come from PlayerProxy's base
 * info, and the robbed and remaining counts come from CampGrainProxy. Each robbery event gets one
 * label in a grid. The legion name comes from CampProxy's role display info, keyed by the player's
 * user id. The head icon is made once and kept, while the robbery labels are destroyed and rebuilt
 * on every Init.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Collections.Generic;
using UnityEngine;

public class CampGrainSelfCar : MonoBehaviour
{
    public UILabel m_lv;
    public UILabel m_fightValue;
    public UILabel m_robbedCount;
    public UILabel m_remainCount;
    public UILabel m_name;
    public UISprite m_iconParent;
    public UILabel m_ID;
    public UILabel m_Legion;
    public UIGrid m_infoUIGrid;
    public GameObject m_singleInfoPrefab;

    private GameObject m_icon;
    private List<GameObject> m_infoList = new List<GameObject>();

    public void InitLegionName()
    {
        CampProxy camp = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo info = playerProxy.playerBaseInfo;
        // If there is no non-null entry for the player, the legion label is left unchanged.
        if (camp.mNewRoleShowInfoDic.ContainsKey((int)info.userID) && camp.mNewRoleShowInfoDic[(int)info.userID] != null)
        {
            RoleShowInfo roleShowInfo = camp.mNewRoleShowInfoDic[(int)info.userID];
            // A leagueId of 0 shows a localized fallback text instead of a league name.
            if (camp.mNewRoleShowInfoDic[(int)info.userID].leagueId != 0)
            {               
                m_Legion.text = string.Format("[b]{0}", roleShowInfo.leagueName);
            }
            else
            {
                m_Legion.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
            }
        }
    }

    public void Init()
    {
        clearInfoList();
        CampGrainProxy campGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (campGrainProxy != null)
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo info = playerProxy.playerBaseInfo;
            // The icon is created only on the first Init that gets one. Later calls keep it and
            // refresh only the labels and the event list.
            if (m_icon == null)
            {
                CampGrainProxy ggm = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
                m_icon = Game.GetResourceManager().GetIconByKey(null, (int)info.playerPicID, IconType.HeroIcon, 10, IconSize.Thick);
                if (m_icon != null)
                {
                    // The placeholder sprite is hidden only when an icon was actually created.
                    m_iconParent.enabled = false;
                    m_icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.playerPicID, CampProxy.mLastSelfRank);
                    Transform tf = m_icon.gameObject.transform;
                    // After the icon is parented, its local transform is reset so it sits centered
                    // at scale 1 inside the placeholder.
                    tf.parent = m_iconParent.transform;
                    tf.localPosition = Vector3.zero;
                    tf.localRotation = Quaternion.identity;
                    tf.localScale = Vector3.one;
                }
            }

            m_lv.text = string.Format("[b]{0}", info.level);
            m_fightValue.text = string.Format("[b]{0}", info.battlePower);
            m_ID.text = string.Format("[b]{0}", info.userID);
            InitLegionName();
            Debug.LogWarning("info.battlePower = " + info.battlePower);
            m_name.text = string.Format("[b]{0}", info.name);
            m_robbedCount.text = string.Format("[b]{0}", campGrainProxy.PropCampGrainInfo.robbedCount);
            m_remainCount.text = string.Format("[b]{0}", campGrainProxy.PropCampGrainInfo.remainCount);
            for (int i = 0; i < campGrainProxy.PropCampRobbedEvents.Count; ++i)
            {
                GameObject eventRow = NGUITools.AddChild(m_infoUIGrid.gameObject, m_singleInfoPrefab);
                eventRow.SetActive(true);
                UILabel label = eventRow.GetComponent<UILabel>();
                // Each row shows the robber's name in red, a fixed localized phrase, and the
                // robbed amount in orange.
                label.text = string.Format("[b][ff0000]{0}[-] [e9dfb8]{1}[-] [cd5700]{2}[-][-]", campGrainProxy.PropCampRobbedEvents[i].roleName, Game.GetLanguageByKey("CampGrainUI00000021"), campGrainProxy.PropCampRobbedEvents[i].robCount);
                m_infoList.Add(eventRow);
            }
            m_infoUIGrid.Reposition();
        }
    }

    private void clearInfoList()
    {
        // DestroyImmediate removes the old rows in this frame. That way the Reposition later in
        // Init lays out only the new rows.
        for (int i = m_infoList.Count - 1; i >= 0; --i)
        {
            DestroyImmediate(m_infoList[i]);
            m_infoList[i] = null;
        }
        m_infoList.Clear();
    }

    public void ClickClose()
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
