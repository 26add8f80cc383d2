/*
 * Builds the opponent list window from the arena proxy's target data and turns a click on a row
 * into either a challenge window or a lineup request for that opponent. Awake reads the player's
 * fight type and zone from the proxy and fixes the formation queue ids sent with every lineup
 * request. Init copies the proxy's targets into rivalList, which initItem indexes by row and the
 * parameterless ShowDetail searches by user id. currentClickID carries the clicked opponent from
 * the row click to that later ShowDetail call.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;


public class TopPVPRivalWndComponent : MonoBehaviour
{
    public GameObject m_closeBtn;

    /// <summary>
    /// 包裹列表中子对象，而非直接包裹子对象
    /// </summary>
    public PUIWrapContent m_puiWrap;

    public GameObject m_rivalDetail;
    public GameObject m_item;
	public UISprite bg;

    List<TopArenaProxy.TopArenaTargetData> rivalList = new List<TopArenaProxy.TopArenaTargetData>();

    /// <summary>
    /// Queue ids requested for an opponent, chosen once in Awake from the fight type; for any fight
    /// type other than 1, 2 or 3 the list stays empty.
    /// </summary>
    List<uint> queues;
    int fighttype;

    uint currentClickID;
    int zoneID;

	uint guideUserID;

	void Awake()
	{
		TopArenaProxy proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
		fighttype = proxy.TopArenaSelfInfo.byFightType;
		zoneID = proxy.TopArenaSelfInfo.byZoneId;
		
		queues = new List<uint>();
		
		// For example, fight type 1 gives queues {36, 37, 38} and fight type 3 gives {31..35}.
		switch (fighttype)
		{
		case 3:
			queues.Add(31);
			queues.Add(32);
			queues.Add(33);
			queues.Add(34);
			queues.Add(35);
			break;
		case 1:
			queues.Add(36);
			queues.Add(37);
			queues.Add(38);
			break;
		case 2:
			queues.Add(39);
			queues.Add(40);
			queues.Add(41);
			break;
		}
	}

    public void Init()
    {
        TopArenaProxy proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;

        // Rebuilt on every Init so entries from an earlier call do not linger; the order follows
        // the dictionary's enumeration.
        rivalList.Clear();
        foreach (var item in proxy.TargetInfoDic.Values)
        {
            rivalList.Add(item);
        }

        if (rivalList == null || rivalList.Count == 0)
        {
            m_item.SetActive(false);
        }
        else
        {
            m_item.SetActive(true);
        }

		// The first listed opponent becomes the guide target; 0 means there is none, and
		// GuideFight checks for it.
		guideUserID = rivalList.Count > 0 ? rivalList[0].targetInfo.dwUserId : 0;
        // The count passed in is capped at 4: for example, 7 rivals pass 4 and 3 rivals pass 3.
        if (rivalList.Count > 4)
        {
            PublicFunction.SetPUIWrapContent(m_puiWrap, false, 4, 4, onClickItem, initItem);
        }
        else
        {
            PublicFunction.SetPUIWrapContent(m_puiWrap, false, rivalList.Count, 4, onClickItem, initItem);
        }
    }

    void initItem(GameObject obj, int index)
    {
        //使用时通过index获取数据
        obj.GetComponent<TopPVPRivalItem>().InitItem(rivalList[index], index);
    }

    void onClickItem(GameObject obj)
    {
        // A clicked object whose name contains "Challenge" is a row's challenge button, so the row
        // component sits on its parent. Any other click comes from the row itself.
        if (obj.name.Contains("Challenge"))
        {
            Game.GetAudioManager().PlayUIAudio(700038);
            uint id = obj.transform.parent.GetComponent<TopPVPRivalItem>().userid;
            Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, id);
        }
        else
        {

            Game.GetAudioManager().PlayUIAudio(700038);
            uint id = obj.GetComponent<TopPVPRivalItem>().userid;
            // Remembered so that the parameterless ShowDetail can find this opponent's entry in
            // rivalList.
            currentClickID = id;
            List<RoleFormReqForms> info = new List<RoleFormReqForms>();

            RoleFormReqForms formInfo = new RoleFormReqForms();
            formInfo.dwUserId = id;
            // One request entry asks for all the queue ids that Awake chose for this opponent.
            formInfo.vecForms.AddRange(queues);
            info.Add(formInfo);

            TopArenaProxy.SendReqFormsInfoList(56323u, info);
        }
    }


	public void GuideFight()
	{
		if(guideUserID!=0)
		{
			Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, guideUserID);
		}
	}

    public void ShowDetail()
    {
        m_rivalDetail.SetActive(true);
        foreach (var value in rivalList)
        {
            if (value.targetInfo.dwUserId == currentClickID)
            {
                m_rivalDetail.GetComponent<TopPVPRivalDetail>().InitDetail(value, fighttype, zoneID);
                // onClick is assigned rather than added to, so calling ShowDetail again replaces
                // the close handler instead of stacking it.
                UIEventListener.Get(m_rivalDetail.GetComponent<TopPVPRivalDetail>().m_close).onClick = m_rivalDetail.GetComponent<TopPVPRivalDetail>().onClickClose;
                break;
            }
        }
    }

    /// <summary>
    /// Shows a given entry directly and hides this window's BG and Panel children so only the
    /// detail view is visible. Here the close button shuts the whole TopPVPRivalWnd, not just the
    /// detail view.
    /// </summary>
    public void ShowDetail(TopArenaProxy.TopArenaTargetData data, int fighttype, int zoneID)
    {
        m_rivalDetail.GetComponent<TopPVPRivalDetail>().InitDetail(data, fighttype, zoneID);
        Transform bg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG");
        bg.gameObject.SetActive(false);
        Transform panel = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Panel");
        panel.gameObject.SetActive(false);
        m_rivalDetail.SetActive(true);
        UIEventListener.Get(m_rivalDetail.GetComponent<TopPVPRivalDetail>().m_close).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(TopPVPRivalWnd.NAME);
        };
    }
}
