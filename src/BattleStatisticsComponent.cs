/*
 * The fight statistics panel of the battle result windows: for each unit of the player's side and
 * of the enemy's, in the order the report gives them, the hp it took from others and the hp it
 * healed. The windows open the panel and hand it the stats; its close button hides it.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class BattleStatisticsComponent : MonoBehaviour
{
    public UILabel selfStats;

    public UILabel enemyStats;

    public GameObject close;

    void Start()
    {
        if (close != null)
        {
            UIEventListener.Get(close).onClick = OnClickClose;
        }
    }

    public void Show(FightStats stats)
    {
        if (stats == null)
        {
            return;
        }
        if (selfStats != null)
        {
            selfStats.text = StatsText(stats.selfUnitStatsList);
        }
        if (enemyStats != null)
        {
            enemyStats.text = StatsText(stats.enemyUnitStatsList);
        }
    }

    private static string StatsText(List<FightStats.UnitFightStats> list)
    {
        StringBuilder text = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
            if (i > 0)
            {
                text.Append('\n');
            }
            text.AppendFormat("[b]{0}  {1}  {2}", i + 1, list[i].atk, list[i].heal);
        }
        return text.ToString();
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
