/*
 * View of PlayerLegionCityBattleWnd, the inner city of the league war. The shared war panel
 * (mUILegionWarCommonPart) keeps the countdowns, the revive panel and the chat; this component
 * forwards to it and answers the clicks the 3D city camera passes on: the three buildings ask
 * LeagueFightProxy for the players at that strong point, any other name goes to the shared panel.
 * The stand button puts the player at the strong point whose players were shown last (the statue
 * info, whose answer the proxy follows by asking for the points and that list again).
 */
using CALNEREN.Patterns;
using UnityEngine;

public class HRSceneLegionCityBattleWndComponent : MonoBehaviour
{
    public UILegionWarCommonPart mUILegionWarCommonPart;

    /// <summary>
    /// Labels over the buildings; they follow the camera's zoom.
    /// </summary>
    public GameObject[] cityLabelS;

    public GameObject statueBtn;

    void Start()
    {
        if (statueBtn != null)
        {
            UIEventListener.Get(statueBtn).onClick = OnClickStatue;
        }
    }

    private void OnClickStatue(GameObject go)
    {
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (proxy.userList != null)
        {
            LeagueFightProxy.SendReqUserStatueInfo(proxy.userList.byCityId, proxy.userList.byStrongPoint, 1);
        }
    }

    public void InitDataMainScene()
    {
        if (mUILegionWarCommonPart != null)
            mUILegionWarCommonPart.InitDataMainScene();
    }

    /// <summary>
    /// Map data came: the player card is filled again.
    /// </summary>
    public void InitData1()
    {
        if (mUILegionWarCommonPart != null)
            mUILegionWarCommonPart.InitSelfData();
    }

    /// <summary>
    /// The player retired or the general fell: the repeating countdowns stop.
    /// </summary>
    public void CloseInvoke()
    {
        CancelInvoke();
        if (mUILegionWarCommonPart != null)
            mUILegionWarCommonPart.CancelInvoke();
    }

    public void UserAlive()
    {
        if (mUILegionWarCommonPart != null)
            mUILegionWarCommonPart.UserAlive();
    }

    public void SetUISize(float size)
    {
        if (cityLabelS == null)
            return;
        for (int i = 0; i < cityLabelS.Length; i++)
            cityLabelS[i].transform.localScale = Vector3.one * size;
    }

    public void DealClickUIButton(GameObject clickBtn)
    {
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (clickBtn.name.Equals("SG_Env_bingying"))
            LeagueFightProxy.SendReqUserList((byte)proxy.byCityId, (byte)LeagueFightProxy.PointType.Barracks, 0);
        else if (clickBtn.name.Equals("SG_Env_liangcang"))
            LeagueFightProxy.SendReqUserList((byte)proxy.byCityId, (byte)LeagueFightProxy.PointType.Granary, 0);
        else if (clickBtn.name.Equals("SG_Env_neifu"))
            LeagueFightProxy.SendReqUserList((byte)proxy.byCityId, (byte)LeagueFightProxy.PointType.Cabinet, 0);
        else if (mUILegionWarCommonPart != null)
            mUILegionWarCommonPart.DealClickUIButton(clickBtn);
    }
}
