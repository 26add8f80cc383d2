/*
 * The farm of the camp resource screen: its lands are the crop mines (LivingResType.CROP rows of
 * the MineUnlock table, in id order). Open asks for the player's mines; OpenLandWnd unlocks the
 * land named by the clicked object ("1" is the first land).
 */
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

public class FarmWnd : BaseWnd
{
    public static string NAME = "FarmWnd";

    public void Open()
    {
        CampResProxy proxy = Facade.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (proxy != null)
        {
            proxy.ReqMineList();
        }
    }

    public void OpenLandWnd(GameObject go)
    {
        int land;
        if (go == null || !int.TryParse(go.name, out land) || land < 1)
        {
            return;
        }
        List<int> ids = new List<int>();
        foreach (MineUnlock row in DBStore.instance.MineUnlockDic().Values)
        {
            if (row.Type == (int)LivingResType.CROP)
            {
                ids.Add(row.ID);
            }
        }
        ids.Sort();
        CampResProxy proxy = Facade.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (land <= ids.Count && proxy != null && !proxy.mNewCampResDataDic.ContainsKey((uint)ids[land - 1]))
        {
            proxy.ReqMineUnlock((uint)ids[land - 1]);
        }
    }
}
