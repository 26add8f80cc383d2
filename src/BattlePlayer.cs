/*
 * Holds a Unity battle component with a static hook for effect asset ids and a nested record of
 * special-battle settings, whose constructor gives every field a default.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;


public class BattlePlayer : MonoBehaviour
{
	public static void RecordEffectAssetId(string effectAssetId)
	{
	}
	/// <summary>
	///一些特殊的战斗需要的数据类
	/// </summary>
	public class BattlePlayerData
	{
		/// <summary>
		///战斗是否需要播放剧情的标识
		/// </summary>
		public bool needPlot;
		/// <summary>
		///战斗所在关卡ID
		/// </summary>
		public int sceneID;
		/// <summary>
		///战斗前是否需要播放动画的标识（剧情战才会用到）
		/// </summary>
		public bool prologue ;
		/// <summary>
		///是不是初次战斗（剧情战才会用到）
		/// </summary>
		public bool isFirstFight ;
		/// <summary>
		///自己是否是攻击方
		/// </summary>
		public bool selfIsAttacker;
		/// <summary>
		///是不是攻城战
		/// </summary>
		public bool isAttackDoor;
        public BattlePlayerData()
        {
            needPlot = false;
            sceneID = 0;
            prologue = false;
            isFirstFight = false;
            // This is the only field that defaults to true, so a record left unfilled treats the
            // player as the attacking side.
            selfIsAttacker = true;
            isAttackDoor = false;
        }   
	}
}
