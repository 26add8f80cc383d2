/*
 * Opens the level-up popup hidden and stores the passed UpgradeData, then either schedules
 * ShowUpdateWnd through the time manager after waitTime or calls it at once. ShowUpdateWnd fills
 * UI_UpgradeWnd and makes the root visible.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
public class UpgradeWnd: BaseWnd
{
    public static string NAME = "UpgradeWnd";

    public UI_UpgradeWnd upgradeWnd;
    private PlayerLvUpProxy.UpgradeData value = new PlayerLvUpProxy.UpgradeData();
    public UpgradeWnd() : base(NAME)
    {
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        upgradeWnd = this.WndRootGameobject.GetComponent<UI_UpgradeWnd>();

        if (transData != null)
        {
			// Hiding the root first keeps the popup invisible during the delay; with null
			// transData the root stays as base.OnOpen left it.
			WndRootGameobject.SetActive(false);
            value = (PlayerLvUpProxy.UpgradeData)transData;
			
			if (value.waitTime > 0)
			{
				Game.GetTimeManager().AddCallback(ShowUpdateWnd, value.waitTime);
			}else{
				ShowUpdateWnd();
			}
        }
    }
	
    private void ShowUpdateWnd(){
		upgradeWnd.Init(value);
		WndRootGameobject.SetActive(true);
	}


    protected override void OnClose()
    {
        base.OnClose();
    }
}
