/*
 * Runs the seven-day event window: a running countdown, seven day tabs, and four title tabs per
 * day, where the first three show tasks and the fourth opens the shop. Init splits the remaining
 * seconds into whole days plus a remainder, records the latest unlocked day and groups the task
 * titles by day, then refreshes the dots and tabs. Day and title clicks update curClickDayID and
 * curClickTitleID, tell TaskProxy, and switch between the task list and the shop panel. The shop
 * receives the day's purchase count. When both the days and the seconds run out, the window sends
 * a notification and closes.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class SevenTaskWndComponent : MonoBehaviour
{
    public GameObject m_closeX;
    public GameObject m_close;
    public TaskComponent taskComp;
    public const int DAYCOUNT = 7;
    public const int TITLECOUNT = 4;
    public UILabel m_day;
    public UILabel m_hours;
    public GameObject m_dayList;
    public GameObject m_titleList;
    public GameObject m_hotDotList;
    public SevenTaskShopComp shopComp;

    /// <summary>
    /// Latest unlocked day from the server; tabs after it are dimmed and refuse clicks.
    /// </summary>
    private int curDay = 1;

    /// <summary>
    /// Maps each day to its titles in table order. RefreshTitle reads titles[0..2] for the selected
    /// day, so every day needs at least three entries.
    /// </summary>
    private Dictionary<int, TaskState> taskData = new Dictionary<int, TaskState>();

    private TaskProxy taskProxy;

    /// <summary>
    /// Seconds left in the current day slice, while showDay counts the whole days left; Update only
    /// runs them once startTime is set by Init.
    /// </summary>
    private float countDown = -1f;
    private int showDay = 0;
    private bool startTime = false;
    private int curClickDayID = 1;
    private int curClickTitleID = 1;

    /// <summary>
    /// Although TaskState is a struct, taskData[d].titles.Add still changes the stored list,
    /// because only the list reference is copied.
    /// </summary>
    public struct TaskState
    {
        public int day;
        public List<string> titles;
    }

    void Start()
    {
        UIEventListener.Get(m_close).onClick = onClickClose;
        UIEventListener.Get(m_closeX).onClick = onClickClose;
    }

    /// <summary>
    /// Example: left_time 90061 gives showDay 1 and countDown 3661. After 3661 s countDown goes
    /// negative, so showDay becomes 0, countDown resets to 86400 and the tabs refresh. Once that
    /// runs out too, the window notifies and closes.
    /// </summary>
    void Update()
    {
        if (startTime)
        {
            if (countDown < 0f && showDay == 0)
            {
                //停止计时
                Facade.Instance.SendNotification(SevenTaskWnd.SETTIMEOVER);

                onClickClose(null);
            }
            else if (countDown < 0f && showDay > 0)
            {
                showDay--;
                countDown = 86400f;
                m_day.text = "[b]" + showDay.ToString();
                m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
                refreshDayData();
            }
            else
            {
                countDown -= Time.deltaTime;

                m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
        }
    }

    public void Init(TaskProxy taskproxy)
    {
        taskProxy = taskproxy;

        // Integer division gives whole days and the modulo gives leftover seconds, e.g. 172800
        // gives 2 days and 0 s.
        showDay = (int)taskProxy.sevenBaseInfo.left_time / 86400;
        countDown = (int)taskProxy.sevenBaseInfo.left_time % 86400;

        startTime = true;

        m_day.text = "[b]" + showDay.ToString();
        m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);

        curDay = (int)taskproxy.sevenBaseInfo.today;

        // handleTaskData must run before refreshDayData, because RefreshTitle indexes taskData for
        // the selected day.
        handleTaskData();
        RefreshHotDot();
        refreshDayData();
    }

    private void handleTaskData()
    {
        taskData.Clear();

        Dictionary<int, SevenDayTask> dic = DBStore.instance.SevenDayTaskDic();
        // The table is read by keys 1..Count, so its keys must run contiguously from 1; a gap
        // throws KeyNotFoundException.
        for (int i = 1; i <= dic.Count; i++)
        {
            if (taskData.ContainsKey(dic[i].Day))
            {
                taskData[dic[i].Day].titles.Add(dic[i].Title);
            }
            else
            {
                TaskState taskState;
                taskState.day = dic[i].Day;
                taskState.titles = new List<string>();
                taskState.titles.Add(dic[i].Title);
                taskData[dic[i].Day] = taskState;
            }
        }



    }

    //换背景
    public void refreshDayData()
    {
        // Days up to curDay get full alpha and white labels. Later days get half alpha, pale
        // labels and a hidden dot. The Caseline marker moves onto the selected day.
        for (int i = 1; i <= DAYCOUNT; i++)
        {
            GameObject dayObj = PublicFunction.FindChildByNameInTager(m_dayList, i.ToString());
            if (dayObj != null)
            {

                GameObject label = PublicFunction.FindChildByNameInTager(dayObj, "label");
                label.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                if (i <= curDay)
                {
                    label.GetComponent<UILabel>().text = "[b][ffffff]" + string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                    dayObj.GetComponent<UISprite>().color = new Color(dayObj.GetComponent<UISprite>().color.r, dayObj.GetComponent<UISprite>().color.g, dayObj.GetComponent<UISprite>().color.b, 1);

                }
                else
                {
                    label.GetComponent<UILabel>().text = "[b][d9e8ff]" + string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                    dayObj.GetComponent<UISprite>().color = new Color(dayObj.GetComponent<UISprite>().color.r, dayObj.GetComponent<UISprite>().color.g, dayObj.GetComponent<UISprite>().color.b, 0.5f);
                    GameObject hot = PublicFunction.FindChildByNameInTager(m_hotDotList, i.ToString());

                    if (hot != null)
                    {
                        hot.SetActive(false);
                    }
                }

                UIEventListener.Get(dayObj).onClick = onClickDay;

                if (i == curClickDayID)
                {
                    Transform Caseline = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Caseline");
                    Caseline.position = dayObj.transform.position;
                }
            }
        }



        RefreshTitle();

        // Title 4 is the shop; any other title shows the task list.
        if(curClickTitleID != 4)
        {
            taskComp.gameObject.SetActive(true);
            shopComp.gameObject.SetActive(false);
            taskComp.ResetTaskList();
        }
        else
        {
            int buynum = 0;
            taskComp.gameObject.SetActive(false);
            shopComp.gameObject.SetActive(true);

            // The loop stops at the first entry for the day; if the day has no entry the shop gets
            // 0 purchases.
            foreach(NGTBuyDay day in taskProxy.sevenBaseInfo.haveBuyDay)
            {
                if (day.taskID == curClickDayID)
                {
                    buynum = day.count;
                    break;
                }
                
            }
            shopComp.Init(curClickDayID, buynum,this);
        }

        
    }

    private void RefreshTitle()
    {
        for (int i = 1; i <= TITLECOUNT; i++)
        {
            GameObject titleTab = PublicFunction.FindChildByNameInTager(m_titleList, i.ToString());
            if (titleTab != null)
            {

                string titleText = string.Empty;
                if (i != TITLECOUNT)//普通任务获取
                {
                    titleText = Game.GetLanguageByKey(taskData[curClickDayID].titles[i - 1]);
                    titleTab.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey(taskData[curClickDayID].titles[i - 1]);
                }
                else
                {
                    titleText = Game.GetLanguageByKey("SevenDay1000002");
                    titleTab.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("SevenDay1000002");
                }

                if (i == curClickTitleID)
                {
                    Transform trans = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Case");
                    trans.position = titleTab.transform.position;
                }

                UIEventListener.Get(titleTab).onClick = onClickTitle;
            }
        }
    }

    //刷新购买情况
    public void RefreshShopState()
    {
        // Runs only while the shop is visible; the shop's fly-end callback calls it to reload the
        // panel with the new purchase count.
        if (shopComp.gameObject.activeInHierarchy)
        {

            int buynum = 0;
            foreach (NGTBuyDay day in taskProxy.sevenBaseInfo.haveBuyDay)
            {
                if (day.taskID == curClickDayID)
                {
                    buynum = day.count;
                    break;
                }
            }
            shopComp.Init(curClickDayID, buynum,this);
        }
    }



    /// <summary>
    /// The fly animation plays only if the shop is visible, but the dots refresh either way.
    /// </summary>
    public void ShowBagAni()
    {
        if(shopComp.gameObject.activeInHierarchy)
        {
            shopComp.showGetReward();
        }

        RefreshHotDot();
    }

    //刷新红点状态
    public void RefreshHotDot()
    {
        // Builds a map keyed by day; duplicate days keep the last entry.
        Dictionary<uint, NGTBuyDay> sdic = new Dictionary<uint, NGTBuyDay>();

        taskProxy.sevenBaseInfo.haveBuyDay.ForEach(x =>
        {
            sdic[(uint)x.taskID] = x;
        });


        bool canget = false;

        // The "99" child is shown when the selected day can still buy something. No record means
        // yes. A count of 0 or 1 checks bundle count+1 against the VIP level, and 2 or more means
        // no. Example: count 1, bundle 2 needs VIP 3, player at VIP 2, so it is hidden.
        if (!sdic.ContainsKey((uint)curClickDayID))
        {
            canget = true;

        }
        else if (sdic[(uint)curClickDayID].count == 0 || sdic[(uint)curClickDayID].count == 1)
        {
            SevenDayShop shoptemp = DBStore.instance.getSevenDayShopbyDayAndIndex(curClickDayID, sdic[(uint)curClickDayID].count + 1);


            if (shoptemp == null)
            {
                canget = false;
            }
            else if (shoptemp.RequiredVipLevel > 0)
            {
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;


                canget = playerProxy.playerBaseInfo.vipLevel >= shoptemp.RequiredVipLevel;

            }
            else
            {
                canget = true;
            }
        }
        else
        {
            canget = false;
        }

        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "99").gameObject.SetActive(canget);

        // Children named 1 to 7 are day dots, each summing GetHotDot over task ids (i-1)*3+1 to
        // +3; day 3 checks 7, 8 and 9. Children from 8 up are title dots for the selected day: on
        // day 2, child 8 checks id 4.
        for (int i = 1; i <= m_hotDotList.transform.childCount; i++)
        {

            GameObject hot = PublicFunction.FindChildByNameInTager(m_hotDotList, i.ToString());


            if (hot != null)
            {
                int getcount = 0;
                if (i<8)
                {
                    getcount += taskProxy.GetHotDot(false, (i - 1) * 3 + 1, true, i);
                    getcount += taskProxy.GetHotDot(false, (i - 1) * 3 + 2, true, i);
                    getcount += taskProxy.GetHotDot(false, (i - 1) * 3 + 3, true, i);
                }
                else
                {
                    getcount += taskProxy.GetHotDot(false, (curClickDayID - 1) * 3 + i - 7, false, 0);
                }

                if (getcount > 0 && (i >= 8 || i <= curDay))
                {
                    hot.SetActive(true);
                }
                else
                {
                    hot.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// A non-numeric name parses to 0. Clicking the current title does nothing. RefreshTitle moves
    /// the highlight before the panels switch.
    /// </summary>
    private void onClickTitle(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int id = 0;
        int.TryParse(obj.name, out id);

        if (id != curClickTitleID)
        {
            curClickTitleID = id;

            RefreshTitle();

            if (curClickTitleID != TITLECOUNT)
            {
                taskProxy.ChangeTaskDayOrTitle(curClickDayID, curClickTitleID);

                taskComp.gameObject.SetActive(true);
                shopComp.gameObject.SetActive(false);
                taskComp.ResetTaskList();
            }
            else
            {
                int buynum = 0;
                taskComp.gameObject.SetActive(false);
                shopComp.gameObject.SetActive(true);
                foreach (NGTBuyDay day in taskProxy.sevenBaseInfo.haveBuyDay)
                {
                    if (day.taskID == curClickDayID)
                    {
                        buynum = day.count;
                        break;
                    }

                    
                }


                shopComp.Init(curClickDayID, buynum,this);
            }
        }

        
    }

    /// <summary>
    /// Only days up to curDay can be selected; later days play a different sound and show a
    /// message. The current title carries over to the new day.
    /// </summary>
    private void onClickDay(GameObject obj)
    {
        int id = 0;
        int.TryParse(obj.name, out id);

        if (id != curClickDayID)
        {
            if (id <= curDay)
            {
                curClickDayID = id;
                taskProxy.ChangeTaskDayOrTitle(curClickDayID, curClickTitleID);
                RefreshHotDot();
                refreshDayData();
                Game.GetAudioManager().PlayUIAudio(1001);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(ErrorCodeWnd.SHOW, Game.GetLanguageByKey("SevenDay1000004"));
            }
        }
    }

    /// <summary>
    /// Clears the proxy's isRecvSevenData flag, closes the window and then unloads unused assets.
    /// </summary>
    private void onClickClose(GameObject obj)
    {
        taskProxy.isRecvSevenData = false;
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(SevenTaskWnd.NAME);

        Resources.UnloadUnusedAssets();
    }


}
