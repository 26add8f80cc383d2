/*
 * Opens the arms skill selection window by handing the integer id in transData to the
 * UI_HeroArmsSkillSelWnd component on the window root.
 */
using UnityEngine;

public class HeroArmsSkillSelWnd : BaseWnd
{
    public static string NAME = "HeroArmsSkillSelWnd";
    public HeroArmsSkillSelWnd() : base(NAME) { }

    public UI_HeroArmsSkillSelWnd armsskillWnd;
    protected override void OnOpen(object transData)
    {
        armsskillWnd = WndRootGameobject.GetComponent<UI_HeroArmsSkillSelWnd>();
        if (armsskillWnd != null)
        {
            if (transData != null)
            {
                // int.Parse throws if transData is not integer text.
                int transformId = int.Parse(transData.ToString());
                armsskillWnd.InitHeroArmsSkill(transformId); 
            }
        }
    }
}
