/*
 * Opens the arms upgrade window by passing transData, as text, to the UI_HeroArmsUpgradeWnd
 * component on the window root as the hero UID; nothing happens if either is missing.
 */
using UnityEngine;

public class HeroArmsUpGradeWnd : BaseWnd
{
    public static string NAME = "HeroArmsUpGradeWnd";
    public HeroArmsUpGradeWnd() : base(NAME) { }

    public UI_HeroArmsUpgradeWnd armsUpgradeWnd;
    protected override void OnOpen(object transData)
    {
        armsUpgradeWnd = WndRootGameobject.GetComponent<UI_HeroArmsUpgradeWnd>();
        if (armsUpgradeWnd != null)
        {
            if (transData != null)
            {
                string heroUID = transData.ToString();
                armsUpgradeWnd.Init(heroUID);
            }
        }
    }
}
