/*
 * Drives the battle pause button and an optional countdown label. Start wires the click and picks
 * a countdown source. That source is either a matching team stronghold monster's lock time (Sign
 * 1) or a pending invade battle time (Sign 2). The invade time wins if both apply, and it is
 * consumed by resetting it to zero. Update recomputes the remaining seconds every frame from
 * server time and opens an exit confirmation once they reach zero. Clicks play a sound and raise
 * pauseEvent except in replay mode.
 */
using UnityEngine;
using CALNEREN.Patterns;

namespace Battle
{
    // 暂停按钮
    public class PauseBtn : MonoBehaviour
    {
        public delegate void PauseDelegate();
        public event PauseDelegate pauseEvent;

        public UILabel lasttime;
        public UIEventListener pauseBtnEvtListener;

        private GameObject mCachedGameobj;
        public UISprite mSprite;

        private TeamPVEProxy mTeamPVEProxy;
        private InvadeProxy mInvadeProxy;

        //1.可以创建的类型2.野外遭遇
        private int Sign = 0;
        /// <summary>
        /// Countdown start in server time; zero means no countdown, and Update then clears the
        /// label.
        /// </summary>
        private ulong LockTime = 0;
        /// <summary>
        /// Set once the countdown expires, so the confirmation opens only once and the label stops
        /// updating.
        /// </summary>
        private bool hasgo = false;
        public CtrlUI mCtrlUI;
        void Awake()
        {
            // Cached here because SetActive reads mCachedGameobj; Awake runs before Start.
            mCachedGameobj = gameObject;
        }
        void Start()
        {
            pauseBtnEvtListener.onClick = onPauseBtnClick;
            mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
            mInvadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
            if (HRSceneTeamStrongholdWndComponent.PNowKillMonsterID > 0 && lasttime != null && mTeamPVEProxy != null && mTeamPVEProxy.TeamChallenge != null && mTeamPVEProxy.TeamChallenge.BattleBl)
            {
                // If several entries share the monster ID, the last match sets LockTime.
                for (int i = 0; i < mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList.Count; i++)
                {
                    if (mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList[i].MonsetID == HRSceneTeamStrongholdWndComponent.PNowKillMonsterID)
                    {
                        Sign = 1;
                        LockTime = mTeamPVEProxy.TeamChallenge.Room.ChallengePoint.MonsterList[i].LockTime;
                    }
                }
            }
            // Checked after the team branch, so an invade time overrides Sign and LockTime.
            // Resetting it to 0 means the next Start does not reuse it.
            if (mInvadeProxy.GetInvadeData.GetBattleTime > 0)
            {
                Sign = 2;
                LockTime = (ulong)mInvadeProxy.GetInvadeData.GetBattleTime;
                mInvadeProxy.GetInvadeData.SetBattleTime(0);
            }
        }

        void Update()
        {
            if (LockTime > 0)
            {
                if (!hasgo)
                { 
                int secondsLeft = 0;
                if (Sign == 1)
                { 
                    // Remaining time is the configured limit minus elapsed time. For example, a
                    // limit of 300 with serverTime 1000 and LockTime 820 gives 300 - 180 = 120
                    // seconds.
                    secondsLeft = SanGuo.DB.DBStore.instance.ParametersDic()[5].Value[0] - (int)(Game.GetTimeManager().serverTime - LockTime);
                }
                else if (Sign == 2)
                {
                    secondsLeft = SanGuo.DB.DBStore.instance.BarbarianBaseDic()[9].Value[0] - (int)(Game.GetTimeManager().serverTime - LockTime);
                }
                else
                {
                    return;
                }
                // Negative values are clamped to 0, so the label shows zero while the confirmation
                // is open.
                if (secondsLeft <= 0)
                {
                    secondsLeft = 0;
                    hasgo = true;
                    ErrorCodeWnd.OpenSecondaryConfirmation("[b][825B34]" + Game.GetLanguageByKey("TeamChallenge00047"), mCtrlUI.onExitBtnClick);
                }
                if (secondsLeft < 60)
                    //文字上颜色和背景颜色冲突，和UI确认先显示把上颜色改成了红色，没啥含义，如果UI不同意改回黑色
                    lasttime.text = string.Format("[b][ff0000]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHourNozero(secondsLeft));
                else
                        lasttime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHourNozero(secondsLeft));
                }
            }
            else
            {
                lasttime.text = null;
            }
        }

        // 暂停按钮点击
        void onPauseBtnClick(GameObject go)
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            // In replay mode the click still plays the sound but does not raise pauseEvent.
            if (pauseEvent != null && HeroSkillMgr.Instance.SkillOperatorMode != SkillOperatorMode.RePlay)
            {
                pauseEvent();
            }
        }

        public void SetActive(bool active)
        {
            // The sprite is reset to white only on an actual visibility change, undoing the black
            // tint from Disable.
            if (mCachedGameobj.activeSelf != active)
            {
                mSprite.color = Color.white;
                mCachedGameobj.SetActive(active);
            }
            PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

            // In league boss fights the button ends up hidden whatever state was requested.
            if (SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT == pveProxy.openFightModule)
            {
                mCachedGameobj.SetActive(false);
            }
        }

        public void Disable()
        {
            // Only tints the sprite; SetActive restores white on the next visibility change.
            mSprite.color = Color.black;
        }
    }

}
