/*
 * Process-wide store for the resources and callbacks of the current battle, reached through a
 * single instance that is created the first time it is used. Callers fill the scene resource
 * lists, the art scene name and the replay, clear and destroy callbacks. Clear returns every field
 * to its starting value but keeps the same instance and the same BattleSceneResInfo object.
 */
using UnityEngine;

using Battle;

namespace Battle
{
    public class BattleDataTable
    {
        public delegate void ReplayDelegate();//其他模式跳转到回放模式的回调
        public delegate void ClearDelegate();//通过点击进程界面的“上阵”引出的战斗之后关闭战斗界面的回调
        public delegate void DestroyDelegate();//战斗界面关闭的回调

        public BattleResLoadingDelegate battleResLoadingEvent = null; 
        public BattleSceneResInfo battleSceneInfo = new BattleSceneResInfo();
        public string artScene = string.Empty;
        //1:开启所有技能渐变，2：攻击10%;3:血量和攻击15%--测试模式debug专用
        public int debugFlag = 0;
        public bool fightReportExist = false; //战报是否存在(前提是可能没有战报)
        public ReplayDelegate replayDelegate;
        public ClearDelegate clearDelegate;
        public DestroyDelegate destoryDelegate;

    	/// <summary>
    	/// The constructor is private, so the only instance is the one that Instance creates on
    	/// first access.
    	/// </summary>
    	private BattleDataTable()
        {
            fightReportExist = false;
        }

        private static BattleDataTable msInstance = null;
    	public static BattleDataTable Instance
        {
            get
            {
                if(null == msInstance)
                {
                    msInstance = new BattleDataTable();
                }
                return msInstance;
            }
        }

        public void Clear()
        {
            battleSceneInfo.Clear();
            battleResLoadingEvent = null;
            artScene = string.Empty;
            debugFlag = 0;
            fightReportExist = false;
            replayDelegate = null;
            clearDelegate = null;
            destoryDelegate = null;
        }
    }
}
