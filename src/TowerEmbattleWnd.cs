/*
 * Shows the tower embattle window when its root object carries a TowerEmbattleWndComponent, and
 * passes transData to that component's TowerEmbattleData as a "towerId:index" string split on the
 * colon.
 */
using System;
using UnityEngine;
public class TowerEmbattleWnd:BaseWnd
{
    public static string NAME = "TowerEmbattleWnd";
    public TowerEmbattleWndComponent mTowerWndCom;
    public TowerEmbattleWnd():base (NAME)
    {
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen (transData);
        mTowerWndCom = WndRootGameobject != null ? WndRootGameobject.GetComponent<TowerEmbattleWndComponent>() : null;
        if(WndRootGameobject!=null&&mTowerWndCom!=null)
        {
            WndRootGameobject.SetActive(true);
            if(transData!=null)
            {
                // Part 0 becomes mapCopyTowerid and part 1 becomes index, so "12:3" gives tower 12
                // and index 3; a part that fails to parse stays 0.
                String[] strCallBack= transData.ToString().Split(':');
                uint index = 0;
                uint.TryParse ( strCallBack[1],out index);
                uint mapCopyTowerid = 0;
                uint.TryParse(strCallBack [0], out mapCopyTowerid);
                mTowerWndCom.TowerEmbattleData (index,mapCopyTowerid);
            }
        }
    }

}
