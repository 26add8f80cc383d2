/*
 * A mediator for the barbarian-invasion screen that turns game and protocol notifications into
 * calls on the screen's component. OnOpen caches HRSceneBreakoutWndComponent, and
 * HandleNotification compares each notification id against chat, barbarian and invade ids in turn.
 * Apart from one server request, each branch only forwards to the component, sometimes with the
 * notification body cast to the type that message carries. Nearly every branch skips its work when
 * the component is null, which happens before the first open.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;


public class PlayerBreakoutWnd : BaseWnd
{
    public bool mLogSign;

    /// <summary>
    /// 本界面自己的名字
    /// </summary>
    public static string NAME = "PlayerBreakoutWnd";

    private HRSceneBreakoutWndComponent mMainSceneWndComp;

    private List<int> mListNotification = new List<int>()
    {
        MessageId.CHAT_CHANGE.GetMessageId(), MessageId.CHAT_CHANGE4.GetMessageId(), MessageId.CHAT_CHANGE2.GetMessageId(),
        MessageId.CHAT_CHANGE3.GetMessageId(), MessageId.CHAT_GET_BREAKOUT_BARBIAN.GetMessageId(), MessageId.BARBARIAN_NPC_BUILD.GetMessageId(),
        MessageId.BARBARIAN_NPC_INIT.GetMessageId(), MessageId.BARBARIAN_NPC_DIE.GetMessageId(), MessageId.BARBARIAN_BOSS_HP_CHANGE.GetMessageId(),
        MessageId.BARBARIAN_WIN.GetMessageId(), MessageId.BARBARIAN_LOST.GetMessageId(), MessageId.BARBARIAN_LUMBER_IN.GetMessageId(),
        MessageId.BARBARIAN_BUILD_TIMES_CHANGE.GetMessageId(), MessageId.BARBARIAN_WAVE_CHANGE.GetMessageId(), MessageId.BARBARIAN_NPC_NUM.GetMessageId(),
        ID.ACK_INVADE_WAVE_INFO.GetMessageId(), ID.ACK_INVADE_EVENT_INFO.GetMessageId(), ID.ACK_INVADE_BASIC_INFO.GetMessageId(),
        ID.ACK_INVADE_GET_FIGHT_AWARD.GetMessageId(), ID.ACK_INVADE_FIGHT_AWARD_STATUS.GetMessageId()
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// Matches the id in order through an else-if chain, so one notification runs at most one
    /// branch after BaseWnd's handling.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {    
        base.HandleNotification(notification);
        // On a plain chat change, ClearAllData10 runs and then ClearAllData(false).
        if (notification.ID == MessageId.CHAT_CHANGE.GetMessageId())
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == MessageId.CHAT_CHANGE4.GetMessageId())
        {
            // The ChatProxy flags decide both whether the server is told and which clear variant
            // runs below.
            ChatProxy mChatProxy = ((ChatProxy)Facade.RetrieveProxy(ChatProxy.NAME));

            // While the barbarian event is open, a status of false is sent through InvadeProxy.
            // This happens even when the screen component is absent, because it comes before the
            // null check.
            if (mChatProxy.BarbarianIsOpen)
            {
                InvadeProxy instanceInvadeProxy = (Facade.RetrieveProxy(InvadeProxy.NAME)) as InvadeProxy;
                instanceInvadeProxy.SendInvadeStatus(false);
            }

            if (mMainSceneWndComp != null)
            {

                // GunMain3 selects ClearAllData10 or ClearAllData11. Either way,
                // ClearAllData(false) follows.
                if (mChatProxy.GunMain3)
                {
                    mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                }
                else
                {
                    mMainSceneWndComp.ChatWndComponent.ClearAllData11();

                }
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
            else if (notification.ID == MessageId.CHAT_CHANGE2.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.ChatWndComponent.InitRPGData();
                }

            }
            else if (notification.ID == MessageId.CHAT_CHANGE3.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.ChatWndComponent.ClearAllData1(true);
                }
            }
            else if (notification.ID == MessageId.CHAT_GET_BREAKOUT_BARBIAN.GetMessageId())
            {
                   if (mMainSceneWndComp != null)
                   {
                       mMainSceneWndComp.ChatWndComponent.AckRolesShowInfo();
                   }
            }
            else if (notification.ID == MessageId.BARBARIAN_NPC_BUILD.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    // The body must be a List of SelfMapEnemyData; any other type throws
                    // InvalidCastException here.
                    List<HRSceneBreakoutWndComponent.SelfMapEnemyData> tempList = (List<HRSceneBreakoutWndComponent.SelfMapEnemyData>)(notification.Body);
                    mMainSceneWndComp.BreakoutNPCBuild(tempList);
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_NPC_INIT.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    // Same payload type as the build message, handed to the initial setup instead.
                    List<HRSceneBreakoutWndComponent.SelfMapEnemyData> tempList = (List<HRSceneBreakoutWndComponent.SelfMapEnemyData>)(notification.Body);
                    mMainSceneWndComp.BreakoutNPCInit(tempList);
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_NPC_DIE.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    // Death notifications carry a List of InvadeWaveInfoBoom rather than enemy
                    // data.
                    List<InvadeWaveInfoBoom> tempList = (List<InvadeWaveInfoBoom>)(notification.Body);
                    mMainSceneWndComp.BreakoutNPCDie(tempList);
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_BOSS_HP_CHANGE.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    // No payload is passed for the remaining barbarian state changes; only the
                    // matching component method is called.
                    mMainSceneWndComp.BreakoutGetHurt();
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_WIN.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.BreakoutWin();
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_LOST.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    // The body is unboxed directly to uint, so it must be a boxed uint; a boxed
                    // int would throw.
                    mMainSceneWndComp.BreakoutLost((uint)notification.Body);
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_LUMBER_IN.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.BreakoutLumber();
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_BUILD_TIMES_CHANGE.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.BreakoutTimesChange();
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_WAVE_CHANGE.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.BreakoutTimesStateChange();
                }
            }
            else if (notification.ID == MessageId.BARBARIAN_NPC_NUM.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.BreakoutNPCNumChange();
                }
            }
            else if (notification.ID == ID.ACK_INVADE_WAVE_INFO.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.AckInvadeWaveInfo();
                }
            }
            else if (notification.ID == ID.ACK_INVADE_EVENT_INFO.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.AckInvadeEventInfo();
                }
            }
            else if (notification.ID == ID.ACK_INVADE_BASIC_INFO.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.AckInvadeBasicInfo();
                }
            }
            else if (notification.ID == ID.ACK_INVADE_GET_FIGHT_AWARD.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.AckInvadeGetFightAward();
                }
            }
            else if (notification.ID == ID.ACK_INVADE_FIGHT_AWARD_STATUS.GetMessageId())
            {
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.AckInvadeFightAwardStatus();
                }
            }
    }



    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The only place the component is assigned; the null checks above cover notifications that
        // arrive before this.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBreakoutWndComponent>();
    }
  

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {
    }
}
