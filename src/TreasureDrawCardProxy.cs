/*
 * Network proxy for treasure-hunt card drawing that passes NAME to the NetProxy base constructor.
 * Its interest list starts empty, and HandleMSG only casts the body without acting on it.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using System.Collections.Generic;
using SanGuo.DB;
/// <summary>
/// 寻宝系统 抽卡接口
/// </summary>
public class TreasureDrawCardProxy : NetProxy
{
    public static string NAME = "TreasureDrawCardProxy";

    public TreasureDrawCardProxy():base(NAME)
	{
	
	}

    private List<int> mListMSGInterests = new List<int>();

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
    }
    
}
