/*
 * Fills the battle record list from the arena proxy's results. Each row the wrap content builds
 * gets one result and this component, and the row's replay request comes back through SeeResult to
 * ArenaWndComponent. Update shows a scroll arrow for lists longer than five while more rows remain
 * below.
 */
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class ArenaRecord : MonoBehaviour
{
    public PUIWrapContent m_resultWrapContent;
    public UIScrollView m_resultScrollView;
    private ArenaWndComponent m_arenaWndComponent;
    public GameObject arrowsObj;
    private float localSViewY;
    private int itemCount;

    void Update()
    {
        if (itemCount != 0 && itemCount > 5)
        {
            var y = m_resultScrollView.transform.localPosition.y;
            var a = 0f;
            // The arrow stays visible until the list is scrolled past its start plus 52 and 100
            // per row beyond six. With 8 rows it hides once the list has moved 252 units up.
            a = localSViewY + 52f + ((itemCount - 6) * 100);
            arrowsObj.SetActive(y < a);
        }
    }

    public ArenaWndComponent PropArenaWndComponent
    {
        set { m_arenaWndComponent = value; }
    }

    public void InitResult()
    {
        var m_arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        m_resultWrapContent.maxNum = m_arenaProxy.arenaResultInfos.Count;
        m_resultWrapContent.first = 0.0f;
        m_resultWrapContent.updateItemCallback = initRankingItemData;
        m_resultWrapContent.Reset(true);
        itemCount = m_resultWrapContent.maxNum;
        m_resultScrollView.enabled = (m_resultWrapContent.maxNum > 5);
        arrowsObj.SetActive(m_resultWrapContent.maxNum > 5);
        // The starting position is saved after the reset so Update measures scrolling from the
        // list's top.
        localSViewY = m_resultScrollView.transform.localPosition.y;
    }

    private void initRankingItemData(GameObject obj, int index)
    {
        var m_arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        var go = obj.transform.GetChild(0).gameObject;
        var script = go.GetComponent<ArenaSingleResultInfo>();
        script.Init(m_arenaProxy.arenaResultInfos[index], this);
    }

    public void SeeResult(NGTArenaResult result)
    {
        m_arenaWndComponent.SeeResult(result);
    }
}
