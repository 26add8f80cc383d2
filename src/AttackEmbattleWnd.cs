/*
 * Window mediator for the attack formation screen. It registers six notification ids and forwards
 * each one to the AttackEmbattleWndComponent found on the window root. On open it hands the
 * caller's OpenEmbattleData to that component, and a START_NEWBIE notification closes the window
 * instead.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections.Generic;
using UnityEngine;

using SanGuo.Protocol;

public class AttackEmbattleWnd : BaseWnd
{
    public static string NAME = "AttackEmbattleWnd";
    public AttackEmbattleWndComponent mAttackEmbattleWndCom;
    /// <summary>
    /// Payload passed as transData when the window opens. Besides the formation type, each field
    /// holds hero or enemy data for one kind of battle and defaults to an empty instance, so none
    /// of them starts out null.
    /// </summary>
    public class OpenEmbattleData
    {
        /// <summary>
        /// 编队类型
        /// </summary>
        public EmbattleProxy.EmbattleType embattleType;

        /// <summary>
        /// 试炼模式下拥有的英雄
        /// </summary>
        public List<HeroTrialProxy.TrialOneselfHero> trialMyHero = new List<HeroTrialProxy.TrialOneselfHero>();

        /// <summary>
        /// 竞技场敌方英雄
        /// </summary>
        public NGTRoleFormInfo arenaEnemyHero = new NGTRoleFormInfo();

        /// <summary>
        /// 营帐魏蜀吴袭击对方
        /// </summary>
        public GSTAckGroundCampRes campHero = new GSTAckGroundCampRes();

        //组队挑战副本的怪物信息
        public PlayerTeamChallenge.TeamEnemyMonster teamEnemyHero = new PlayerTeamChallenge.TeamEnemyMonster();

        public int value1;

        /// <summary>
        /// 是否一个
        /// </summary>
        public bool isOne;
    }

    #region 系统函数
    List<int> mListNotification;
    /// <summary>
    /// The interest list is built once per instance and returned unchanged by
    /// ListNotificationInterests.
    /// </summary>
    public AttackEmbattleWnd()
    {
        List<int> list = new List<int>();
        list.Add(Notifications.HERO_FRIENDHERO_LIST);
        list.Add(Notifications.HERO_BATTLE_TURN);
        list.Add(Notifications.HERO_RECRUIT_REFRESH);
        list.Add(PlayerProxy.PLAYER_LEVEL_UP);
        list.Add(PlayerProxy.PLAYER_VIP_LEVEL_UP);
        list.Add(NewbieProxy.START_NEWBIE);
        mListNotification = list;
    }
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        // Each id is tested in its own if. Both player level and VIP level changes refresh the
        // invasion list.
        if (notification.ID == Notifications.HERO_FRIENDHERO_LIST)
        {
            mAttackEmbattleWndCom.RefreshFriendHero();
        }

        if (notification.ID == Notifications.HERO_BATTLE_TURN)
        {
            mAttackEmbattleWndCom.ShowBattleWnd();
        }

        //英灵接收（广播）
        if (notification.ID == Notifications.HERO_RECRUIT_REFRESH)
        {
            mAttackEmbattleWndCom.wrapContent.RefreshList();
        }

        if (notification.ID == PlayerProxy.PLAYER_LEVEL_UP || notification.ID == PlayerProxy.PLAYER_VIP_LEVEL_UP)
        {
            mAttackEmbattleWndCom.RefreshInvadeWrap();
        }
        if (notification.ID == NewbieProxy.START_NEWBIE)
        {
            Game.GetUIManager().CloseWnd(NAME);
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component is fetched on every open, so the notification handlers rely on the root
        // carrying it.
        mAttackEmbattleWndCom = WndRootGameobject.GetComponent<AttackEmbattleWndComponent>();
        OpenEmbattleData data = new OpenEmbattleData();
        // Init runs only when data was passed, and the payload must be an OpenEmbattleData or the
        // cast throws. With null transData the component is not initialised.
        if (transData != null)
        {
            data = (OpenEmbattleData)transData;
            mAttackEmbattleWndCom.Init(data);
        }

    }
    #endregion
}
