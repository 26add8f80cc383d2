/*
 * One ranking panel of the league city window (attack or defence ranking); UI_LeagueCityWnd
 * initialises both panels closed.
 */
using UnityEngine;

public class GuildWarCityRank : MonoBehaviour
{
    public void Init(bool show)
    {
        gameObject.SetActive(show);
    }
}
