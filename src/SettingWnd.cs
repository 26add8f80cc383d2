/*
 * Window registered under the name "SettingWnd".
 */
using UnityEngine;

public class SettingWnd : BaseWnd
{

    public static string NAME = "SettingWnd";
	
	
    public SettingWnd () : base(NAME)
    {
    }
}
