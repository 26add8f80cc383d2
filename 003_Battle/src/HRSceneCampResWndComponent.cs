/*
 * Component on the camp resource window's root (CampResWnd): the mine picked now and the time the
 * other side has left for a resource fight, and the mine steps the guide takes for a resource
 * kind (the first mine of that kind in the MineUnlock table, asked of CampResProxy).
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class HRSceneCampResWndComponent : MonoBehaviour
{
    /// <summary>Mine id picked now; a resource fight is fought for it.</summary>
    public uint mMainResSignNow;

    /// <summary>Seconds the other side has left; no fight is started at 0.</summary>
    public uint OtherBodyLessTime;

    private static CampResProxy Proxy
    {
        get { return Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy; }
    }

    /// <summary>First mine id of the kind in the MineUnlock table, 0 when there is none.</summary>
    private static uint GuideMineID(LivingResType type)
    {
        uint id = 0;
        foreach (MineUnlock row in DBStore.instance.MineUnlockDic().Values)
        {
            if (row.Type == (int)type && (id == 0 || row.ID < id))
            {
                id = (uint)row.ID;
            }
        }
        return id;
    }

    /// <summary>Unlocks the kind's first mine unless the player holds it already.</summary>
    public void NewHandUnlock(LivingResType type)
    {
        uint id = GuideMineID(type);
        CampResProxy proxy = Proxy;
        if (id != 0 && proxy != null && !proxy.mNewCampResDataDic.ContainsKey(id))
        {
            proxy.ReqMineUnlock(id);
        }
    }

    /// <summary>Harvests the kind's first mine.</summary>
    public void NewHandHarvest(LivingResType type)
    {
        uint id = GuideMineID(type);
        CampResProxy proxy = Proxy;
        if (id != 0 && proxy != null)
        {
            proxy.ReqMineHarvest(id);
        }
    }

    /// <summary>Picks the kind's first mine.</summary>
    public void NewHandClick(LivingResType type)
    {
        uint id = GuideMineID(type);
        if (id != 0)
        {
            mMainResSignNow = id;
        }
    }
}
