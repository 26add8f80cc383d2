/*
 * A net proxy registered under NAME whose message interest list is empty and whose HandleMSG does
 * nothing, so it handles no server message itself.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class FindFirendProxy : NetProxy
{
    public static string NAME = "FindFirendProxy";

    public bool isRecvData;

    private List<int> mListMSGInitersts = new List<int>();
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {
    }
}
