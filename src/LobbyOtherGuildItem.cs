/*
 * Displays one row of a guild ranking. Each field of an NGTLeagueSummary (rank, name, leader,
 * level and member count) is written to its own label in bold markup by a separate setter.
 */
using UnityEngine;
using SanGuo.Protocol;

public class LobbyOtherGuildItem : MonoBehaviour {

    public UILabel rank;
    public UILabel guildName;
    public UILabel leaderName;
    public UILabel guildLv;
    public UILabel guildNum;

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    //军团列表子项
    public void SetOtherGuildData(NGTLeagueSummary data)
    {
        SetRank((int)data.rank);
        SetName(data.name);
        SetLeaderName(data.leaderName);
        SetLevel((int)data.level);
        SetGuildNum((int)data.count, data.max_count);
    }

    //军团排名
    void SetRank(int value)
    {
        this.rank.text = string.Format("[b]{0}[-]", value);
    }

    //军团名
    void SetName(string name)
    {
        this.guildName.text = string.Format("[b]{0}[-]", name);
    }

    //军团长姓名
    void SetLeaderName(string name)
    {
        this.leaderName.text = string.Format("[b]{0}[-]", name);
    }

    //军团等级
    void SetLevel(int value)
    {
        this.guildLv.text = string.Format("[b]Lv.{0}[-]", value);
    }

    //军团人数
    void SetGuildNum(int sum,int maxSum)
    {
        // Shows the current count over the maximum, e.g. count 18 and max_count 30 give "18/30".
        this.guildNum.text = string.Format("[b]{0}/{1}[-]", sum, maxSum);
    }
}
