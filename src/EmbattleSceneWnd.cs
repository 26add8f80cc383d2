/*
 * Line-up window for the fights that start from a formation (main, PVE, tower, travel, home
 * battle, world boss, legion…). OpenEmbattleData says which; the recruited heroes of HeroProxy
 * are handed to the component by the matching Gain… call, and the friend hero list and the
 * battle turn are forwarded as AttackEmbattleWnd does.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class EmbattleSceneWnd : BaseWnd
{
    public static string NAME = "EmbattleSceneWnd";
    public NEWEmbattleWndComponent mEmbattleSceneWndCom;

    public class OpenEmbattleData
    {
        /// <summary>
        /// 编队类型
        /// </summary>
        public EmbattleProxy.EmbattleType embattleType;
        /// <summary>
        /// Chapter, layer or battle id of the fight (depends on embattleType).
        /// </summary>
        public int value1;
        /// <summary>
        /// Scene, monster or tower id of the fight (depends on embattleType).
        /// </summary>
        public int value2;
        /// <summary>
        /// Star of an activity fight.
        /// </summary>
        public int value3;
        /// <summary>
        /// Heroes that fight with a bonus (world boss).
        /// </summary>
        public List<uint> value4 = new List<uint>();
        public int index;
    }

    private List<int> mListNotification = new List<int>()
    {
        Notifications.HERO_FRIENDHERO_LIST,
        (int)SanGuo.Protocol.CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE,
        Notifications.HERO_BATTLE_TURN,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mEmbattleSceneWndCom == null)
        {
            return;
        }
        // The friend list comes before the heroes its friends lend (their observe answer follows it).
        if (notification.ID == Notifications.HERO_FRIENDHERO_LIST || notification.ID == (int)SanGuo.Protocol.CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE)
        {
            mEmbattleSceneWndCom.RefreshFriendHero();
        }
        else if (notification.ID == Notifications.HERO_BATTLE_TURN)
        {
            mEmbattleSceneWndCom.ShowBattleWnd();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mEmbattleSceneWndCom = WndRootGameobject.GetComponent<NEWEmbattleWndComponent>();
        if (mEmbattleSceneWndCom == null)
        {
            return;
        }
        OpenEmbattleData data = transData as OpenEmbattleData;
        if (data == null)
        {
            data = new OpenEmbattleData();
            data.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
        }
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Dictionary<ulong, RecruitHero> heros = heroProxy != null && heroProxy.HeroDataDic != null
            ? heroProxy.HeroDataDic : new Dictionary<ulong, RecruitHero>();
        switch (data.embattleType)
        {
            case EmbattleProxy.EmbattleType.TowerFormId:
                mEmbattleSceneWndCom.GainTowerEmbattle(heros, data, data.embattleType);
                break;
            case EmbattleProxy.EmbattleType.TravelForm:
                mEmbattleSceneWndCom.GainTravelEmbattle(heros, data, data.embattleType);
                break;
            case EmbattleProxy.EmbattleType.HomeBattleForm:
                mEmbattleSceneWndCom.GainHomeBattleEmbattle(heros, data, data.embattleType);
                break;
            case EmbattleProxy.EmbattleType.PVE:
                mEmbattleSceneWndCom.GainHeroFriendEmbattle(heros, data);
                break;
            default:
                mEmbattleSceneWndCom.GainHeroEmbattle(heros, data, data.embattleType);
                break;
        }
        mEmbattleSceneWndCom.Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
