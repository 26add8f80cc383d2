/*
 * View of the artifact switch dialog, used by ArtifactSwitchWnd and by the switch page of
 * PlayerFuseWnd. The two side buttons record which side the next pick fills (the owner's
 * lastSelectSide) and open SelectArtifactWnd; the switch button sends the inherit request once
 * both sides are chosen.
 */
using UnityEngine;
using SanGuo.Protocol;

public class ArtifactSwitchWndComponent : MonoBehaviour
{
    public GameObject mFromBtn;
    public GameObject mToBtn;
    public GameObject mSwitchBtn;
    public GameObject mFromIcon;
    public GameObject mToIcon;
    public UILabel mFromStrength;
    public UILabel mToStrength;
    public GameObject mSuccessObj;

    private ArtifactSwitchWnd mSwitchWnd;
    private PlayerFuseWnd mFuseWnd;
    private ArtifactProxy.EquipBase mFrom;
    private ArtifactProxy.EquipBase mTo;

    public void Init(ArtifactSwitchWnd wnd)
    {
        mSwitchWnd = wnd;
        mFuseWnd = null;
        AddListener();
    }

    public void Init(PlayerFuseWnd wnd)
    {
        mFuseWnd = wnd;
        mSwitchWnd = null;
        AddListener();
    }

    private void AddListener()
    {
        if (mFromBtn != null) UIEventListener.Get(mFromBtn).onClick = OnClickFrom;
        if (mToBtn != null) UIEventListener.Get(mToBtn).onClick = OnClickTo;
        if (mSwitchBtn != null) UIEventListener.Get(mSwitchBtn).onClick = OnClickSwitch;
    }

    /// <summary>
    /// Shows both sides; switched is true once the server has made the switch.
    /// </summary>
    public void ShowInfo(ArtifactProxy.EquipBase fromEquip, ArtifactProxy.EquipBase toEquip, bool switched = false)
    {
        mFrom = fromEquip;
        mTo = toEquip;
        ShowSide(fromEquip, mFromIcon, mFromStrength);
        ShowSide(toEquip, mToIcon, mToStrength);
        if (mSuccessObj != null) mSuccessObj.SetActive(switched);
    }

    private void ShowSide(ArtifactProxy.EquipBase equip, GameObject icon, UILabel strength)
    {
        if (icon != null)
        {
            icon.SetActive(equip != null);
            if (equip != null)
                Game.GetResourceManager().GetIconByKey(icon, equip.ItemID, IconType.ItemIcon, 10);
        }
        if (strength != null)
            strength.text = (equip != null && equip.ServerEquipInfo != null) ? equip.ServerEquipInfo.dwStrength.ToString() : string.Empty;
    }

    private void SelectSide(int side)
    {
        if (mSwitchWnd != null) mSwitchWnd.lastSelectSide = side;
        if (mFuseWnd != null) mFuseWnd.lastSelectSide = side;
        Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, false, "0");
    }

    private void OnClickFrom(GameObject go)
    {
        SelectSide(1);
    }

    private void OnClickTo(GameObject go)
    {
        SelectSide(2);
    }

    private void OnClickSwitch(GameObject go)
    {
        if (mFrom == null || mTo == null)
            return;
        ArtifactProxy.SendReqInherit(new NGReqEquipInherit { qwEquipIdInHeritBefore = mFrom.ServerEquipInfo.qwEquipId, qwEquipIdInheritAfter = mTo.ServerEquipInfo.qwEquipId });
    }
}
