/*
 * The mount equipment inlay panel of the mount scene: for the mount's slot it lists the mount
 * equipment in the bag that fits the slot (MountsEquip rows with that slot) and wears the one
 * picked through MountProxy.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class UI_MountEquipInlayWnd : MonoBehaviour
{
    public GameObject closeBtn;
    public UIGrid equipGrid;
    public GameObject equipItem;

    private int mPos;
    private List<GameObject> mItems = new List<GameObject>();

    /// <summary>
    /// Shows the equipment for slot pos of the mount; equipTid is what the slot holds now (0 for
    /// none) and is left out of the list.
    /// </summary>
    public void SetMountEquipInlay(int mountTid, int equipTid, int pos)
    {
        mPos = pos;
        gameObject.SetActive(true);
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        for (int i = 0; i < mItems.Count; i++)
            Destroy(mItems[i]);
        mItems.Clear();
        if (equipGrid == null || equipItem == null)
            return;
        PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach (PlayerBagProxy.PackItem item in bag.packItems.Values)
        {
            int tid = (int)item.serverInfo.tid;
            if (tid == equipTid)
                continue;
            MountsEquip row = DBStore.instance.getMountsEquip(tid);
            if (row == null || row.slot != pos)
                continue;
            GameObject go = NGUITools.AddChild(equipGrid.gameObject, equipItem);
            go.SetActive(true);
            Game.GetResourceManager().GetIconByKey(go, tid, IconType.ItemIcon, 10);
            UIEventListener.Get(go).onClick = delegate(GameObject btn) { OnClickEquip(tid); };
            mItems.Add(go);
        }
        equipGrid.Reposition();
    }

    private void OnClickEquip(int tid)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        MountProxy.SendReqUpMount((byte)mPos, tid);
        gameObject.SetActive(false);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
