/*
 * View of SelectArtifactWnd: lists the artifacts in the bag. Picking one either fills the side of
 * an open switch dialog (ArtifactSwitchWnd, or the switch page of PlayerFuseWnd, whichever has a
 * side chosen) or wears it on the hero (index) at selectPos. The first listed artifact is the one
 * the guide wears (guideWillUseEquipID).
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class ArtifactSelectWnd : MonoBehaviour
{
    public GameObject closeBtn;
    public UIGrid artifactGrid;
    public GameObject artifactItem;

    /// <summary>
    /// This is the first artifact the bag dictionary enumerates, or 0 for an empty bag. It is reset
    /// on every InitSelectArtifact.
    /// </summary>
    public ulong guideWillUseEquipID;

    private int mHeroID;
    private int mSelectPos;
    private List<GameObject> mItems = new List<GameObject>();

    /// <summary>
    /// This rebuilds the list from scratch: rows from the previous call are destroyed first, so
    /// reopening never stacks duplicates. index becomes the hero id and selectPos the slot of a
    /// later wear request.
    /// </summary>
    public void InitSelectArtifact(int index, int selectPos, int selectType, ulong roleId)
    {
        mHeroID = index;
        mSelectPos = selectPos;
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        for (int i = 0; i < mItems.Count; i++)
            Destroy(mItems[i]);
        mItems.Clear();
        guideWillUseEquipID = 0;
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        foreach (ArtifactProxy.EquipBase equip in proxy.BagArtufactDic.Values)
        {
            // It is recorded before the UI checks, so the guide id is set even when the grid or
            // item template is missing.
            if (guideWillUseEquipID == 0)
                guideWillUseEquipID = equip.ServerEquipInfo.qwEquipId;
            if (artifactGrid == null || artifactItem == null)
                continue;
            GameObject go = NGUITools.AddChild(artifactGrid.gameObject, artifactItem);
            go.SetActive(true);
            Game.GetResourceManager().GetIconByKey(go, equip.ItemID, IconType.ItemIcon, 10);
            // The copy gives each click delegate its own equip. With older C# compilers, closures
            // over the foreach variable would all share it, and every row would pick the last
            // artifact.
            ArtifactProxy.EquipBase picked = equip;
            UIEventListener.Get(go).onClick = delegate(GameObject btn) { Select(picked); };
            mItems.Add(go);
        }
        // Reposition runs once after all rows are added, so the grid lays them out together.
        if (artifactGrid != null)
            artifactGrid.Reposition();
    }

    private void Select(ArtifactProxy.EquipBase equip)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ArtifactSwitchWnd switchWnd = Facade.Instance.RetrieveMediator(ArtifactSwitchWnd.NAME) as ArtifactSwitchWnd;
        PlayerFuseWnd fuseWnd = Facade.Instance.RetrieveMediator(PlayerFuseWnd.NAME) as PlayerFuseWnd;
        // The switch window takes the pick first, then the fuse window's switch page. A
        // lastSelectSide of 0 means no side was chosen, and the pick then falls through to
        // wearing.
        if (switchWnd != null && Game.GetUIManager().IsWndOpen(ArtifactSwitchWnd.NAME) && switchWnd.lastSelectSide != 0)
        {
            switchWnd.SetSelectEquipInfo(equip);
        }
        else if (fuseWnd != null && Game.GetUIManager().IsWndOpen(PlayerFuseWnd.NAME) && fuseWnd.lastSelectSide != 0)
        {
            fuseWnd.SetSelectEquipInfo(equip);
        }
        else
        {
            // mHeroID and mSelectPos come from the last InitSelectArtifact call.
            ArtifactProxy.SendReqWearEquip(new NGReqWearEquip()
            {
                qwEquipId = equip.ServerEquipInfo.qwEquipId,
                dwHeroId = (uint)mHeroID,
                dwPostion = (uint)mSelectPos,
                byWearFlag = 1
            });
        }
        // This runs in every branch, so the list closes after any pick.
        Game.GetUIManager().CloseWnd(SelectArtifactWnd.NAME);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(SelectArtifactWnd.NAME);
    }
}
