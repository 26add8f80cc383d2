/*
 * The floating help window the main screen opens at a position, for the help entry of a window
 * (OpenHelpData is its open data).
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class HelpWnd : BaseWnd
{
    public static string NAME = "HelpWnd";

    public class OpenHelpData
    {
        public Vector3 position;
        public int wifeHelpId;
    }

    List<int> mListNotification = new List<int>();

    public HelpWnd()
        : base(NAME)
    {
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
