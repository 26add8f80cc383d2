/*
 * Fills the camp rules window. ShowRuleDescription positions the panel, shows or hides the close
 * button by CampInstructionWnd.isFirstOpen and writes the localized title and rule text. When the
 * Rules record lists award types, it also builds the reward table in a fixed order: setGridPos
 * places the grid below the rule text, setRulesAwardDic groups RulesAward records by FunctionId,
 * setTitleByType copies the award types and titles, and handleRulesAwardDic turns them into a flat
 * list of GuildData rows. The setGridDic coroutine then clones one CampInstructionItem per row.
 * The dictionary and lists are fields shared between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

public class CampInstructionWndComp : MonoBehaviour
{
    public GameObject m_close;
    public UILabel m_title;
    public UILabel m_rulelabel;
    public Transform m_selfItemTran;
    public UIGrid m_grid;

	/// <summary>
	/// Maps a function id to the RulesAward records whose FunctionId matches, in the order DBStore
	/// enumerates them.
	/// </summary>
	Dictionary<int , List<RulesAward>> rulesAwardDic = new Dictionary<int, List<RulesAward>>();
	List<int> awardTypeList = new List<int>();
	List<string> awardTileList = new List<string>();
	List<GuildData> guildDataList = new List<GuildData>();
	/// <summary>
	/// One table row for CampInstructionItem.ShowGuildItem; type selects the layout, and the string
	/// fields hold text that is already localized.
	/// </summary>
	public struct GuildData
    {
        public int type;
        public string rankStr;
        public string center;
        public string right;
        public List<IDCount> reward;
        public List<string> titles;
		public bool alphaZero;
    }
    private void setTitleAndRule(Rules rules)
    {
        if (rules == null)
        {
            return;
        }
        string titleKey = rules.Title;
        string des = rules.Des;
        
        m_title.text = Game.GetLanguageByKey(titleKey);

        // Des is a comma-separated list of language keys. Each key is localized and followed by a
        // newline, so "a,b" yields the text for a, a newline, the text for b and a trailing
        // newline.
        string[] _tempsList = des.Split(new char[]{','});
        string _des = string.Empty;
        for (int i = 0; i < _tempsList.Length; i++)
        {
            _des = _des + Game.GetLanguageByKey(_tempsList[i]) + "\n";
        }
        m_rulelabel.text = Game.GetLanguageByKey(_des);
    }
    public void ShowRuleDescription(Rules rules)
    {
        if(CampInstructionWnd.isFirstOpen)
		{
			// During the first open the panel sits 33 units higher, and the close button is hidden
			// and unclickable.
			transform.localPosition = new Vector3(0,33,0);
			 m_close.GetComponent<BoxCollider>().enabled = false;
			 m_close.SetActive(false);
		}
		else
		{
			transform.localPosition = new Vector3(0,0,0);
			m_close.GetComponent<BoxCollider>().enabled = true;
			 m_close.SetActive(true);
		}
        setTitleAndRule(rules);

        if (rules.AwardType != null && rules.AwardType.Count > 0)
        {
            ShowRewardInformation(rules);
        } 
    }
    private void ShowRewardInformation(Rules rules)
    {
        setGridPos();
        setRulesAwardDic();
        // setTitleByType has to run before handleRulesAwardDic, which indexes awardTypeList and
        // awardTileList; the grid is refilled over later frames once the row list is complete.
        setTitleByType(rules.Key);
        handleRulesAwardDic(rules.Key);
        StartCoroutine(setGridDic());
    }
    private void setTitleByType(int functionId)
    {
        Rules rules = DBStore.instance.getRules(functionId);

        // Both lists are emptied first so entries from an earlier rules record are not kept.
        if (awardTypeList.Count != 0)
        {
            awardTypeList.Clear();
        }

        if (awardTileList.Count != 0)
        {
            awardTileList.Clear();
        }
        
        for(int i = 0 ; i< rules.AwardType.Count ; i++)
        {
            awardTypeList.Add(rules.AwardType[i]);
        }
        // awardTileList is later read by award type position, so AwardTitle needs at least as many
        // comma-separated entries as AwardType has items.
        string [] tempList = rules.AwardTitle.Split(new char[]{','});
        
        for(int i = 0 ; i< tempList.Length ; i++)
        {
            awardTileList.Add(tempList[i]);
        }
    }
    private void setRulesAwardDic()
    {
        foreach(var item in DBStore.instance.RulesAwardDic())
        {
            if (rulesAwardDic.ContainsKey(item.Value.FunctionId))
            {
                rulesAwardDic[item.Value.FunctionId].Add(item.Value);
            }
            else
            {
                rulesAwardDic.Add(item.Value.FunctionId,new List<RulesAward>(){item.Value});
            }
        }

    }
    /// <summary>
    /// Returns the first award whose TableId equals type, or a new default RulesAward when none
    /// matches.
    /// </summary>
    private RulesAward getRulesAwardByAwardType(int type,List<RulesAward> rulesAward)
    {
        RulesAward tempaward = new RulesAward();
        for (int i = 0; i < rulesAward.Count; i++)
        {
            if (rulesAward[i].TableId == type)
            {
                tempaward = rulesAward[i];
                return tempaward;
            }
        }
        return tempaward;
        
    }
    private void handleRulesAwardDic(int functionId)
    {
        // Requires at least one RulesAward for functionId; an absent key makes the indexer throw
        // KeyNotFoundException.
        List<RulesAward> rulesAward = rulesAwardDic[functionId];
        List<GuildData> _guildDataList = new List<GuildData>();
        // For each award type the rows are a title row (type 4), a column-header row (type 3), one
        // row per matching award, and a blank type 4 row as a spacer.
        for(int i = 0 ; i < awardTypeList.Count;i++)
        {
            GuildData guildDataTitle;
            guildDataTitle = new GuildData();
            guildDataTitle.type = 4;
            guildDataTitle.center = Game.GetLanguageByKey(awardTileList[i]);
            _guildDataList.Add(guildDataTitle);

            RulesAward titleRulesAward = getRulesAwardByAwardType(awardTypeList[i], rulesAward);
            GuildData guildDataDetail;
            guildDataDetail = new GuildData();
            guildDataDetail.type = 3;
            guildDataDetail.rankStr = Game.GetLanguageByKey(titleRulesAward.Column1Title);
            guildDataDetail.right = Game.GetLanguageByKey(titleRulesAward.Column3Title);
            // Type 1 awards carry a score column, so only they show the middle heading and use the
            // ScoreReward layout.
            if (titleRulesAward.Type == 1)
            {
                guildDataDetail.center = Game.GetLanguageByKey(titleRulesAward.Column2Title);
            }
            else
            {
                guildDataDetail.center = string.Empty;
            }
            _guildDataList.Add(guildDataDetail);

            // index restarts at 1 for each award type, so the first award row of every table gets
            // the 0.75 background: rows 1, 2 and 3 give 0.75, 0 and 0.75.
            int index = 1;
            foreach(RulesAward ra in rulesAward)
            {
                if (awardTypeList[i] == ra.TableId)
                {
                    GuildData guildData;
                    guildData = new GuildData();
                    guildData.rankStr = Game.GetLanguageByKey(ra.Column1Des);
                    if (ra.Type == 1)
                    {
                        guildData.center = Game.GetLanguageByKey(ra.Column2Des);
                        guildData.type =(int)CampRankType.ScoreReward;
                    }
                    else
                    {
                        guildData.center = string.Empty;
                        guildData.type = (int)CampRankType.Reward;
                    }
					if(index%2 == 0)
					{
						guildData.alphaZero = true;
					}
					else
					{
						guildData.alphaZero = false;
					}
                    guildData.reward = ra.ItemList;
                    _guildDataList.Add(guildData);
					index++;
                }
            }
            GuildData guildDataLock;
            guildDataLock = new GuildData();
            guildDataLock.type = 4;
            guildDataLock.center = string.Empty;
            _guildDataList.Add(guildDataLock);

        }
		// The finished list replaces the field in a single assignment.
		guildDataList = _guildDataList;
    }

    IEnumerator setGridDic()
    {
        // Children are detached before DestroyObject because destruction is deferred to the end of
        // the frame; unparenting takes them out of the grid's layout at once.
        foreach (Transform obj in m_grid.GetChildList())
        {
            obj.parent = null;
            DestroyObject(obj.gameObject);
        }
        // Yielding waits one frame so the destroyed rows are gone before the grid repositions.
        yield return 1;
        m_grid.Reposition();

        for (int i = 0; i < guildDataList.Count; ++i)
        {
            // One row is cloned from the m_selfItemTran template per frame, with a reposition
            // after each, so long tables fill in progressively.
            var itemObj = NGUITools.AddChild(m_grid.gameObject, m_selfItemTran.gameObject);
            NGUITools.SetActive(itemObj, true);
            itemObj.GetComponent<CampInstructionItem>().ShowGuildItem(guildDataList[i]);
            m_grid.Reposition();
            yield return 1;
        }
    }
    private void setGridPos()
    {
        float labelheight = m_rulelabel.height;
        // The grid takes the template's x, and its y is the template's y plus 250 minus the rule
        // label height: a template at y -100 with a 300-high label gives y -150.
        m_grid.transform.localPosition = new Vector3(m_selfItemTran.localPosition.x, m_selfItemTran.localPosition.y - labelheight + 250.0f, 0);
    }
}
