/*
 * Opens the hero rebirth window and passes the integer hero id in transData to
 * UI_HeroRebirthWnd.Init; int.Parse throws on non-integer text.
 */
using UnityEngine;

public class HeroRebirthWnd : BaseWnd
{
    public static string NAME = "HeroRebirthWnd";
    public HeroRebirthWnd() : base(NAME) { }

    public UI_HeroRebirthWnd heroAebirthWnd;
    protected override void OnOpen(object transData)
    {
        heroAebirthWnd = WndRootGameobject.GetComponent<UI_HeroRebirthWnd>();
        if (heroAebirthWnd != null)
        {
            if (transData != null)
            {
                int heroId = int.Parse(transData.ToString());
                heroAebirthWnd.Init(heroId);
            }
        }
    }
}
