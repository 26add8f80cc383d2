/*
 * View of PlayerBreakoutWnd, the barbarian invasion map. Enemy waves stand on three lines as
 * markers named "Enemy_<line>_<wave>"; clicking one asks InvadeProxy for that wave's enemies, which
 * the enemy window lists (UIBreakoutNPCItem). The city hp, wave, timers and fight awards come from
 * InvadeProxy's InvadeData; PlayerBreakoutWnd forwards the proxy's notifications here. The guard and
 * rank buttons open BarbarianBreakoutDetailesWnd on its view and ask for its list; the event button
 * asks for the event barbarians, which the enemy window lists as it lists a wave's.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class HRSceneBreakoutWndComponent : MonoBehaviour
{
    /// <summary>
    /// An enemy wave on a line, as InvadeProxy reports new and changed waves.
    /// </summary>
    public class SelfMapEnemyData
    {
        public InvadeProxy.InvadeData.BattleLine line;
        public InvadeProxy.InvadeData.MapEnemyData MapEnemyData;
    }

    public HRSceneChatWndComponent ChatWndComponent;
    public UIBreakoutBuff mBuff;
    public UIBreakoutFly mFly;
    /// <summary>
    /// Marker parents of the top, mid and bottom lines, in that order.
    /// </summary>
    public Transform[] mLineRoots;
    public GameObject mEnemyPrefab;
    public GameObject mNPCWnd;
    public UIGrid mNPCGrid;
    public GameObject mNPCItemPrefab;
    public UILabel mCityHp;
    public UILabel mWave;
    public UILabel mNextTime;
    public UILabel mWaveNum;
    public UILabel mFightNum;
    public GameObject mWinObj;
    public GameObject mLostObj;
    public UILabel mLostLabel;
    public GameObject mAwardBtn;
    public GameObject mAwardTip;
    public GameObject mCloseBtn;
    public GameObject mGuardBtn;
    public GameObject mRankBtn;
    public GameObject mEventBtn;

    private Dictionary<string, GameObject> mEnemyMarks = new Dictionary<string, GameObject>();
    private List<GameObject> mNPCItems = new List<GameObject>();

    private InvadeProxy Proxy
    {
        get { return Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy; }
    }

    void Start()
    {
        if (mAwardBtn != null) UIEventListener.Get(mAwardBtn).onClick = DealClickUIButton;
        if (mCloseBtn != null) UIEventListener.Get(mCloseBtn).onClick = DealClickUIButton;
        if (mGuardBtn != null) UIEventListener.Get(mGuardBtn).onClick = DealClickUIButton;
        if (mRankBtn != null) UIEventListener.Get(mRankBtn).onClick = DealClickUIButton;
        if (mEventBtn != null) UIEventListener.Get(mEventBtn).onClick = DealClickUIButton;
        Proxy.SendInvadeBasicInfo();
        Proxy.SendInvadeFightAwardStatus();
    }

    private static string MarkName(int line, int wave)
    {
        return string.Format("Enemy_{0}_{1}", line, wave);
    }

    private void AddEnemy(SelfMapEnemyData data)
    {
        int line = (int)data.line;
        string name = MarkName(line, data.MapEnemyData.GetWaveidx);
        GameObject mark;
        if (!mEnemyMarks.TryGetValue(name, out mark))
        {
            if (mEnemyPrefab == null || mLineRoots == null || line < 1 || line > mLineRoots.Length)
                return;
            mark = NGUITools.AddChild(mLineRoots[line - 1].gameObject, mEnemyPrefab);
            mark.name = name;
            mark.SetActive(true);
            UIEventListener.Get(mark).onClick = DealClickUIButton;
            mEnemyMarks[name] = mark;
        }
        UILabel count = mark.GetComponentInChildren<UILabel>();
        if (count != null)
            count.text = data.MapEnemyData.GetAliveCount.ToString();
    }

    /// <summary>
    /// New waves came: a marker for each.
    /// </summary>
    public void BreakoutNPCBuild(List<SelfMapEnemyData> list)
    {
        for (int i = 0; i < list.Count; i++)
            AddEnemy(list[i]);
    }

    /// <summary>
    /// Waves whose count changed: their markers show the new count.
    /// </summary>
    public void BreakoutNPCInit(List<SelfMapEnemyData> list)
    {
        for (int i = 0; i < list.Count; i++)
            AddEnemy(list[i]);
    }

    /// <summary>
    /// Waves that reached the city or were beaten: their markers go.
    /// </summary>
    public void BreakoutNPCDie(List<InvadeWaveInfoBoom> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            string name = MarkName((int)list[i].line, list[i].waveid);
            GameObject mark;
            if (mEnemyMarks.TryGetValue(name, out mark))
            {
                Destroy(mark);
                mEnemyMarks.Remove(name);
            }
        }
    }

    public void BreakoutGetHurt()
    {
        InvadeProxy.InvadeData data = Proxy.GetInvadeData;
        if (mCityHp != null)
            mCityHp.text = string.Format("{0}/{1}", data.GetCityHp, data.GetCityMaxHp);
    }

    public void BreakoutWin()
    {
        CloseNPCWnd();
        if (mWinObj != null) mWinObj.SetActive(true);
    }

    /// <summary>
    /// The city fell; lostWave is the wave it fell at.
    /// </summary>
    public void BreakoutLost(uint lostWave)
    {
        CloseNPCWnd();
        if (mLostObj != null) mLostObj.SetActive(true);
        if (mLostLabel != null) mLostLabel.text = lostWave.ToString();
    }

    public void BreakoutLumber()
    {
        if (mBuff != null)
            mBuff.InitData(Proxy);
    }

    public void BreakoutTimesChange()
    {
        InvadeProxy.InvadeData data = Proxy.GetInvadeData;
        if (mNextTime != null)
        {
            int time = data.GetNextTime - (int)Game.GetTimeManager().serverTime;
            mNextTime.text = (time > 0 ? time : 0).ToString();
        }
    }

    public void BreakoutTimesStateChange()
    {
        InvadeProxy.InvadeData data = Proxy.GetInvadeData;
        if (mWave != null)
            mWave.text = data.GetCurrWaveIndex.ToString();
        if (mFly != null)
            mFly.InitData();
        BreakoutTimesChange();
    }

    public void BreakoutNPCNumChange()
    {
        if (mWaveNum != null)
            mWaveNum.text = Proxy.GetInvadeData.GetWaveNum.ToString();
    }

    /// <summary>
    /// The enemies of the clicked wave came: the enemy window lists them.
    /// </summary>
    public void AckInvadeWaveInfo()
    {
        ShowNPCWnd(Proxy.GetInvadeData.GetListEnemyDataList);
    }

    public void AckInvadeEventInfo()
    {
        ShowNPCWnd(Proxy.GetInvadeData.GetEventInfoList);
    }

    public void AckInvadeBasicInfo()
    {
        BreakoutGetHurt();
        BreakoutTimesStateChange();
        BreakoutNPCNumChange();
        BreakoutLumber();
    }

    public void AckInvadeGetFightAward()
    {
        AckInvadeFightAwardStatus();
    }

    /// <summary>
    /// Shows the fight count and whether an award can be taken.
    /// </summary>
    public void AckInvadeFightAwardStatus()
    {
        InvadeProxy.InvadeData data = Proxy.GetInvadeData;
        if (mFightNum != null)
            mFightNum.text = data.GetFightNum.ToString();
        bool canGet = false;
        foreach (InvadeProxy.InvadeData.FightAwardEnum state in data.GetFightAwardDic.Values)
        {
            if (state == InvadeProxy.InvadeData.FightAwardEnum.YesGet)
                canGet = true;
        }
        if (mAwardTip != null)
            mAwardTip.SetActive(canGet);
    }

    private void ShowNPCWnd(List<InvadeProxy.InvadeData.ListEnemyData> list)
    {
        for (int i = 0; i < mNPCItems.Count; i++)
            Destroy(mNPCItems[i]);
        mNPCItems.Clear();
        if (mNPCWnd != null)
            mNPCWnd.SetActive(true);
        if (mNPCGrid == null || mNPCItemPrefab == null)
            return;
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = NGUITools.AddChild(mNPCGrid.gameObject, mNPCItemPrefab);
            go.SetActive(true);
            go.GetComponent<UIBreakoutNPCItem>().InitData(list[i]);
            mNPCItems.Add(go);
        }
        mNPCGrid.Reposition();
    }

    public void CloseNPCWnd()
    {
        if (mNPCWnd != null)
            mNPCWnd.SetActive(false);
    }

    /// <summary>
    /// A wave marker asks for its enemies and the event button for the event barbarians; the guard
    /// and rank buttons open the details window on the defending friends or the damage ranking; the
    /// award button takes the first award the fight count has reached; the close button leaves the
    /// invasion and leads back to the main city.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.StartsWith("Enemy_"))
        {
            string[] parts = clickBtn.name.Split('_');
            uint line, wave;
            if (parts.Length == 3 && uint.TryParse(parts[1], out line) && uint.TryParse(parts[2], out wave))
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                Proxy.SendInvadeWaveInfo(wave, line);
            }
        }
        else if (mCloseBtn != null && clickBtn == mCloseBtn)
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Proxy.SendInvadeLeave();
            Game.GetUIManager().CloseWnd(PlayerBreakoutWnd.NAME);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        }
        else if (mEventBtn != null && clickBtn == mEventBtn)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Proxy.SendInvadeEventInfo();
        }
        else if ((mGuardBtn != null && clickBtn == mGuardBtn) || (mRankBtn != null && clickBtn == mRankBtn))
        {
            bool guard = clickBtn == mGuardBtn;
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(BarbarianBreakoutDetailesWnd.NAME, false, true,
                guard ? BarbarianBreakoutDetailesWnd.Type.FREND : BarbarianBreakoutDetailesWnd.Type.KILLLIST, EUILayer.MaxLayer);
            Proxy.SendInvadeFriendAndRank((byte)(guard ? InvadeProxy.InvadeData.RankEnum.guard : InvadeProxy.InvadeData.RankEnum.rank));
        }
        else if (mAwardBtn != null && clickBtn == mAwardBtn)
        {
            foreach (KeyValuePair<int, InvadeProxy.InvadeData.FightAwardEnum> pair in Proxy.GetInvadeData.GetFightAwardDic)
            {
                if (pair.Value == InvadeProxy.InvadeData.FightAwardEnum.YesGet)
                {
                    Proxy.SendInvadeGetFightAward((uint)pair.Key);
                    break;
                }
            }
        }
    }
}
