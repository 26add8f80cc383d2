/*
 * The view of ActivityWnd in three steps: the activity list (ActivityProxy's current activities),
 * the stages of the chosen activity (open ones by the player's level), then a stage's
 * introduction (UI_ActFightIntroduceWnd) and its line-up (UI_ActivityEmbattleWnd).
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches ActivityWnd between four views: the activity list, the chosen activity's stages, a
/// stage's introduction and its line-up. ShowPanel keeps only one of them visible at a time. Init
/// must run first, because it stores the proxy, wires the button clicks and shows the list. A click
/// maps to an index by the button's position in activityBtns or fightBtns, so the button at index i
/// stands for the activity or stage at index i. mCurActivity is set by OpenActivity and read by the
/// stage panel and by stage clicks. Closing clears it and returns to the list while the stage panel
/// is active.
/// </summary>
public class UI_ActivityWndComponent : MonoBehaviour
{
    public GameObject activityListPanel;
    public GameObject fightPanel;
    public List<GameObject> activityBtns = new List<GameObject>();
    public List<GameObject> fightBtns = new List<GameObject>();
    public UI_ActFightIntroduceWnd fightIntroduceWnd;
    public UI_ActivityEmbattleWnd activityEmbattleWnd;
    public GameObject closeBtn;

    private ActivityProxy mProxy;
    private ActivityBaseInfo mCurActivity;

    public void Init(ActivityProxy proxy)
    {
        mProxy = proxy;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        for (int i = 0; i < activityBtns.Count; i++)
        {
            UIEventListener.Get(activityBtns[i]).onClick = OnClickActivity;
        }
        for (int i = 0; i < fightBtns.Count; i++)
        {
            UIEventListener.Get(fightBtns[i]).onClick = OnClickFight;
        }
        ShowActivityList();
    }

    /// <summary>
    /// Activates only the panel passed and hides the others; a panel that is none of the four hides
    /// them all. Null fields are skipped.
    /// </summary>
    private void ShowPanel(GameObject panel)
    {
        SetActive(activityListPanel, panel == activityListPanel);
        SetActive(fightPanel, panel == fightPanel);
        if (fightIntroduceWnd != null)
        {
            fightIntroduceWnd.gameObject.SetActive(fightIntroduceWnd.gameObject == panel);
        }
        if (activityEmbattleWnd != null)
        {
            activityEmbattleWnd.gameObject.SetActive(activityEmbattleWnd.gameObject == panel);
        }
    }

    private static void SetActive(GameObject go, bool active)
    {
        if (go != null)
        {
            go.SetActive(active);
        }
    }

    public void ShowActivityList()
    {
        ShowPanel(activityListPanel);
        // With no proxy or no list, activities is null and every activity button is hidden.
        List<ActivityBaseInfo> activities = mProxy != null ? mProxy.ActivityCurrentBaseDic : null;
        for (int i = 0; i < activityBtns.Count; i++)
        {
            // Buttons past the end of the list are hidden; for example, 5 buttons and 3 activities
            // show buttons 0 to 2. A shown button's isEnabled follows openBl.
            bool has = activities != null && i < activities.Count;
            activityBtns[i].SetActive(has);
            if (has)
            {
                UIButton button = activityBtns[i].GetComponent<UIButton>();
                if (button != null)
                {
                    button.isEnabled = activities[i].openBl;
                }
            }
        }
    }

    public void OpenActivity(int index)
    {
        List<ActivityBaseInfo> activities = mProxy != null ? mProxy.ActivityCurrentBaseDic : null;
        if (activities == null || index < 0 || index >= activities.Count)
        {
            return;
        }
        mCurActivity = activities[index];
        // The stage panel is built right after the request goes out, from what mCurActivity holds
        // at this point.
        ActivityProxy.SendReqFightStarList((uint)mCurActivity.tollgateID);
        ShowActivityFightWnd();
    }

    public void ShowActivityFightWnd()
    {
        // With no chosen activity, this falls back to the list.
        if (mCurActivity == null)
        {
            ShowActivityList();
            return;
        }
        ShowPanel(fightPanel);
        for (int i = 0; i < fightBtns.Count; i++)
        {
            // littleTollgateBl is indexed alongside littleTollgate, so it needs at least as many
            // entries.
            bool has = i < mCurActivity.littleTollgate.Count;
            fightBtns[i].SetActive(has);
            if (has)
            {
                UIButton button = fightBtns[i].GetComponent<UIButton>();
                if (button != null)
                {
                    button.isEnabled = mCurActivity.littleTollgateBl[i];
                }
            }
        }
    }

    public void OpenFight(int index)
    {
        if (mCurActivity == null || index < 0 || index >= mCurActivity.littleTollgate.Count)
        {
            return;
        }
        // A locked stage only plays sound 1002 and leaves the stage panel as it is.
        if (!mCurActivity.littleTollgateBl[index])
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        OpenFightIntroduceWnd(mCurActivity.tollgateID, mCurActivity.littleTollgate[index]);
    }

    public void OpenFightIntroduceWnd(int activityID, int fightID)
    {
        if (fightIntroduceWnd == null)
        {
            return;
        }
        ShowPanel(fightIntroduceWnd.gameObject);
        fightIntroduceWnd.SetFightIntroduceData(activityID, fightID);
    }

    public void OpenActivityEmbattle(int activityID, int fightID)
    {
        if (activityEmbattleWnd == null)
        {
            return;
        }
        ShowPanel(activityEmbattleWnd.gameObject);
        activityEmbattleWnd.GainHeroEmbattle(activityID, fightID, 0);
    }

    private void OnClickActivity(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // IndexOf returns -1 for a button not in the list, and OpenActivity rejects that index.
        OpenActivity(activityBtns.IndexOf(go));
    }

    private void OnClickFight(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        OpenFight(fightBtns.IndexOf(go));
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // The stage panel goes back to the list and forgets the activity. From any other panel,
        // the whole window closes.
        if (fightPanel != null && fightPanel.activeSelf)
        {
            mCurActivity = null;
            ShowActivityList();
            return;
        }
        Game.GetUIManager().CloseWnd(ActivityWnd.NAME);
    }
}
