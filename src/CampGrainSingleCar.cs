/*
 * Shows one convoy on the map with its owner's name, in green for the player's own convoy. It
 * keeps the car data so a click can ask the window component to show that car's details.
 * CheckTimeOut only reports whether the car belongs to the given role id, and returns false when
 * no car is set.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class CampGrainSingleCar : MonoBehaviour
{
    public UILabel m_roleName;
    [HideInInspector]
    public int PosId;
    [HideInInspector]
    public int LineIndex;
    [HideInInspector]
    public NGTCampGrainCar m_carInfo;

    private CampGrainWndComponent m_campGrainWndComponent;

    public void Init(NGTCampGrainCar carInfo, CampGrainWndComponent camp, bool isSelf)
    {
        m_carInfo = carInfo;
        m_campGrainWndComponent = camp;
        m_roleName.text = string.Format("[b]{0}{1}[-]", isSelf ? "[00ff00]" : "[e9dfb8]", m_carInfo.roleName);
    }

    public bool CheckTimeOut(uint roleId)
    {
        if (m_carInfo != null && roleId == m_carInfo.roleId)
        {
            return true;
        }
        return false;
    }

    public void ClickSeeMore()
    {
        // A click before Init has run does nothing, since both the component and the car data are
        // still null.
        if (m_campGrainWndComponent != null && m_carInfo != null)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            m_campGrainWndComponent.SeeCarInfo(m_carInfo);
        }
    }

}
