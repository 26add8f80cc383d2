/*
 * Builds the client's record of one timed event from a server tActivity entry. The close time,
 * remaining fight count and open state are copied from the entry. The event's stages are looked up
 * in the DB table by its ID, and each stage is paired with whether the player's current level
 * meets that stage's requirement. The fight start list is stored separately through SetFightStart.
 */
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
public class ActivityBaseInfo
{
    // 结束时间
    public int closeTime;
    // 通关ID
    public int tollgateID;
    public List<int> littleTollgate = new List<int>(); 
    public List<bool> littleTollgateBl = new List<bool>();
    /// <summary>
    /// 开启状态
    /// </summary>
    public bool openBl;
    /// <summary>
    /// 剩余次数
    /// </summary>
    public int fightNum;
   
    public NGAckGetActiveFightStartList fightStartList = new NGAckGetActiveFightStartList();
    public ActivityBaseInfo(tActivity info)
    {
        // Stage unlock flags are computed once, from the player's level at construction, and are
        // not refreshed here when the level changes.
        SetLittleTollgate((int)info.unActID);
        CloseTime((int)info.unTimeOutSec);
        openBl = info.unState == 0 ? false : true;
        SetFightNum((int)info.unRemainFightNum);
    }
    public ActivityBaseInfo()
    {
    }
    public void SetFightStart(NGAckGetActiveFightStartList info)
    {
        fightStartList = info;
    }
    void SetLittleTollgate(int tollgateID)
    {
        // littleTollgate and littleTollgateBl are parallel lists: index i of each describes the
        // same stage, so both are cleared together and grow by one entry per stage. For example,
        // at level 20 a stage whose count is 25 gets false, and one whose count is 20 gets true.
        littleTollgate.Clear();
        littleTollgateBl.Clear();
        this.tollgateID = tollgateID;
        Activity activity = DBStore.instance.getActivity(tollgateID);
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        for (int i = 0; i < activity.FightID.Count; i++)
        {
            littleTollgate.Add(activity.FightID[i].id);
            if (playerProxy.level >= activity.FightID[i].count)
            {
                littleTollgateBl.Add(true);
            }
            else
            {
                littleTollgateBl.Add(false);
            }
        }
    }
    void SetFightNum(int value)
    {
        fightNum = value;
    }
    void CloseTime(int value)
    {
        closeTime = value;
    }
}
