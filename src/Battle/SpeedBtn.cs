/*
 * Drives the battle speed button, which sets Unity's Time.timeScale to one of three speeds and
 * keeps the chosen speed in a static field shared by all instances. LoadStoredSpeed reads the
 * saved speed from PlayerPrefs under a key made of the player's user ID plus "BattleSpeed";
 * SaveSpeed writes it back under the same key. Init must be called before clicks are handled,
 * because it sets the HUD reference, the cached GameObject and the click handler. Which clicks are
 * allowed depends on BattleGlobal.mFightSpeed: None only shows a message, LV1 toggles between two
 * speeds, and LV2 cycles through three. A hand-tip guide is shown until the player first speeds
 * up, and that event is saved per user.
 */
namespace Battle
{
    using UnityEngine;
    using SanGuo.DB;

    public class SpeedBtn : MonoBehaviour
    {
        public UIEventListener btnEvtListener;
        public UILabel UILable;
        public UISpriteAnimationEx SpriteAnim;
        public UISprite AutoSprite;
        public GameObject uiHandTip;
        /// <summary>
        /// The three selectable time scales. Button level 1, 2 and 3 map to speed1, speed2 and
        /// speed3, and the label shows "x1", "x2" or "x3" rather than the real factor.
        /// </summary>
        public static float speed1 = 1.3f;
        public static float speed2 = 1.6f;
        public static float speed3 = 1.9f;

        public BattleHudSys mBattleHudSys;
        private bool mInUse;
        private GameObject mCachedGameobj;
        /// <summary>
        /// Static, so the chosen speed carries over between battles and button instances. It
        /// starts at speed1 and is written only by LoadStoredSpeed, SetSpeed and the click handler.
        /// </summary>
        private static float msStoredSpeed = speed1;
        /// <summary>
        /// Tolerance used when matching the stored speed to a level. A saved value of 1.75 is 0.15
        /// from both 1.6 and 1.9, so it matches no level and the label falls back to "x1".
        /// </summary>
        private float speedJ = 0.1f;
        private static string msSpeedKey = "BattleSpeed";

        Vector3 mTmpBackVec3 = Vector3.back;

        public GameObject cachedGameobj
        {
            get { return mCachedGameobj; }
        }

        public static float storedSpeed
        {
            get { return msStoredSpeed; }
        }

        /// <summary>
        /// Sets the button animation's frame rate from the speed: 8, 16 or 24 fps for speed1,
        /// speed2 or speed3. Reset runs only when the rate actually changes. The match uses
        /// Mathf.Epsilon, so only an exact speed value counts, and any other value leaves the rate
        /// unchanged.
        /// </summary>
        void Update()
        {
            if (Mathf.Abs(msStoredSpeed - speed1) < Mathf.Epsilon)
            {
                if (SpriteAnim.framesPerSecond != 8)
                {
                    SpriteAnim.framesPerSecond = 8;
                    SpriteAnim.Reset();
                }
            }
            else if (Mathf.Abs(msStoredSpeed - speed2) < Mathf.Epsilon)
            {
                if (SpriteAnim.framesPerSecond != 16)
                {
                    SpriteAnim.framesPerSecond = 16;
                    SpriteAnim.Reset();
                }
            }
            else if (Mathf.Abs(msStoredSpeed - speed3) < Mathf.Epsilon)
            {
                if (SpriteAnim.framesPerSecond != 24)
                {
                    SpriteAnim.framesPerSecond = 24;
                    SpriteAnim.Reset();
                }
            }
        }

        /// <summary>
        /// Values below speed1 are raised to speed1, and a missing key also gives speed1. Values
        /// above speed3 are kept as they are.
        /// </summary>
        public static void LoadStoredSpeed()
        {
            PlayerProxy plrPrxy = (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
            string speedKeyName = plrPrxy.playerBaseInfo.userID.ToString() + msSpeedKey;
            if (PlayerPrefs.HasKey(speedKeyName))
            {
                msStoredSpeed = PlayerPrefs.GetFloat(speedKeyName);
                if (msStoredSpeed < speed1)
                {
                    msStoredSpeed = speed1;
                }
            }
            else
            {
                msStoredSpeed = speed1;
            }
        }

        /// <summary>
        /// Requires the PlayerProxy to be registered, because the key includes the user ID.
        /// </summary>
        public static void SaveSpeed()
        {
            PlayerProxy plrPrxy = (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
            string speedKeyName = plrPrxy.playerBaseInfo.userID.ToString() + msSpeedKey;
            PlayerPrefs.SetFloat(speedKeyName, msStoredSpeed);
        }

        public void Init(BattleHudSys sys)
        {
            mBattleHudSys = sys;
            mCachedGameobj = gameObject;
            btnEvtListener.onClick = onSpeedBtnClick;
            // mInUse starts false, so this first call always applies the stored speed to
            // Time.timeScale and refreshes the label.
            SetInUse(true, true);

            // The guide is shown only if the player has not yet gone above speed1. A stored speed
            // already above speed1 counts as having used the button, so the flag is cleared and
            // persisted at once.
            if (BattleGlobal.guideSpeedBtn)
            {
                if (msStoredSpeed <= speed1)
                {
                    showOrHideGuideSpeedBtn(true);
                }
                else
                { 
                    //手动加速过加速按钮
                    BattleGlobal.guideSpeedBtn = false;

                    PlayerProxy plrPrxy = (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
                    string key_hasGuidedSpeedBtn =  plrPrxy.playerBaseInfo.userID.ToString() + "hasGuidedSpeedBtn"; 
                    PlayerPrefs.SetInt(key_hasGuidedSpeedBtn, 1);

                    showOrHideGuideSpeedBtn(false);
                }
            }
            else
            {
                showOrHideGuideSpeedBtn(false);
            }
        }

        /// <summary>
        /// Turns the guide off for good before making the button visible again. If mInUse is
        /// already true, SetInUse does nothing here, so the label is not refreshed.
        /// </summary>
        public void Restore()
        {
            BattleGlobal.guideSpeedBtn = false;
            showOrHideGuideSpeedBtn(false);

            mCachedGameobj.SetActive(true);
            SetInUse(true, true);
        }

        /// <summary>
        /// Acts only when the in-use state changes, so repeated calls with the same value leave
        /// timeScale and the label alone. Turning it off sets timeScale to speed1 but keeps
        /// msStoredSpeed, so turning it back on restores the player's choice.
        /// </summary>
        public void SetInUse(bool inUse, bool changeUI = false)
        {
            if (mInUse != inUse)
            {
                int sprIdx = 1;
                mInUse = inUse;
                if (inUse)
                {
                    Time.timeScale = msStoredSpeed;
                    if ((Mathf.Abs(msStoredSpeed - speed1) <= speedJ))
                    {
                        sprIdx = 1;
                    }
                    else if ((Mathf.Abs(msStoredSpeed - speed2) <= speedJ))
                    {
                        sprIdx = 2;
                    }
                    else if ((Mathf.Abs(msStoredSpeed - speed3) <= speedJ))
                    {
                        sprIdx = 3;
                    }
                }
                else
                {
                    Time.timeScale = speed1;
                    sprIdx = 1;
                }
                
                // The label is updated only when changeUI is true. Otherwise only timeScale
                // changes.
                if (changeUI)
                {
                    UILable.text = "x" + sprIdx.ToString();
                    UILable.depth = 10;
                }
            }
        }

        public void SetActive(bool active)
        {
            if (mCachedGameobj.activeSelf != active)
            {
                mCachedGameobj.SetActive(active);
            }
        }

        /// <summary>
        /// Does nothing while not in use. A level other than 1 to 3 leaves the stored speed as it
        /// is, but still sets the label to "x1" and applies the old speed.
        /// </summary>
        public void SetSpeed(int level)
        {
            if (mInUse)
            {
                int sprIdx = 1;
                if (level  == 1)
                {
                    msStoredSpeed = speed1;
                    sprIdx = 1;
                }
                else if (level == 2)
                {
                    msStoredSpeed = speed2;
                    sprIdx = 2;
                }
                else if (level == 3)
                {
                    msStoredSpeed = speed3;
                    sprIdx = 3;
                }

                UILable.text = "x" + sprIdx.ToString();
                UILable.MakePixelPerfect();
                Time.timeScale = msStoredSpeed;
            }
        }


        /// <summary>
        /// Any click first hides the HUD's hand tip and resets the button sprite depth, even when
        /// speed-up is not yet unlocked.
        /// </summary>
        void onSpeedBtnClick(GameObject go)
        {
            if (mBattleHudSys.uiHandTip.activeSelf == true)
            {
                mBattleHudSys.speedBtn.SetDepth(0);
                mBattleHudSys.uiHandTip.SetActive(false);
            }

            // Speed-up is locked: the player gets a sound and a localized message, and nothing
            // else changes.
            if (BattleGlobal.mFightSpeed == BattleGlobal.FightSpeedType.None)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                string msgLg = Game.GetLanguageByKey("FightSpeedBT");
                CALNEREN.Patterns.Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, msgLg);
                return;
            }

            // LV1 only toggles between speed1 and speed2. Going from speed2 back to speed1 also
            // shows a localized message.
            if (BattleGlobal.mFightSpeed == BattleGlobal.FightSpeedType.FightSpeedLV1)
            {
                if (mInUse)
                {
                    int sprIdx = 1;
                    if (Mathf.Abs(msStoredSpeed - speed1) <= speedJ)
                    {
                        msStoredSpeed = speed2;
                        sprIdx = 2;

                        // The first speed-up ends the guide and records it under the user ID plus
                        // "hasGuidedSpeedBtn", so Init will not show the guide again.
                        if (BattleGlobal.guideSpeedBtn)
                        {
                            showOrHideGuideSpeedBtn(false);
                            BattleGlobal.guideSpeedBtn = false;

                            PlayerProxy plrPrxy = (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
                            string key_hasGuidedSpeedBtn =  plrPrxy.playerBaseInfo.userID.ToString() + "hasGuidedSpeedBtn"; 
                            PlayerPrefs.SetInt(key_hasGuidedSpeedBtn, 1);
                        }
                    }
                    else if (Mathf.Abs(msStoredSpeed - speed2) <= speedJ)
                    {
                        msStoredSpeed = speed1;
                        sprIdx = 1;

                        string msgLg = Game.GetLanguageByKey("FightSpeedBT2");
                        CALNEREN.Patterns.Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, msgLg);
                    }

                    UILable.text = "x" + sprIdx.ToString();
                    UILable.MakePixelPerfect();
                    Time.timeScale = msStoredSpeed;
                }
                else
                {
                    UnityEngine.Debug.Log("mInUse == false!!!!!!!!!!!");
                }
                Game.GetAudioManager().PlayUIAudio(1001);
            }
            else if (BattleGlobal.mFightSpeed == BattleGlobal.FightSpeedType.FightSpeedLV2)
            {
                if (mInUse)
                {
                    int sprIdx = 1;
                    if (Mathf.Abs(msStoredSpeed - speed1) <= speedJ)
                    {
                        msStoredSpeed = speed2;
                        sprIdx = 2;

                        if (BattleGlobal.guideSpeedBtn)
                        {
                            showOrHideGuideSpeedBtn(false);
                            BattleGlobal.guideSpeedBtn = false;

                            PlayerProxy plrPrxy = (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
                            string key_hasGuidedSpeedBtn =  plrPrxy.playerBaseInfo.userID.ToString() + "hasGuidedSpeedBtn"; 
                            PlayerPrefs.SetInt(key_hasGuidedSpeedBtn, 1);
                        }
                    }
                    else if (Mathf.Abs(msStoredSpeed - speed2) <= speedJ)
                    {
                        msStoredSpeed = speed3;
                        sprIdx = 3;
                    }
                    else if (Mathf.Abs(msStoredSpeed - speed3) <= speedJ)
                    {
                        msStoredSpeed = speed1;
                        sprIdx = 1;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("***********spriteNumber = " + sprIdx +  "//msStoredSpeed = " + msStoredSpeed );
                    }

                    UILable.text = "x" + sprIdx.ToString();
                    UILable.MakePixelPerfect();
                    Time.timeScale = msStoredSpeed;
                }
                else
                {
                    UnityEngine.Debug.Log("mInUse == false!!!!!!!!!!!");
                }
                Game.GetAudioManager().PlayUIAudio(1001);
            }
        }


        /// <summary>
        /// The tip is this button's own uiHandTip, which is separate from the HUD's uiHandTip
        /// hidden in the click handler.
        /// </summary>
        void showOrHideGuideSpeedBtn(bool show)
        {
            uiHandTip.SetActive(show);
        }

        public void SetDepth(int value)
        {
            AutoSprite.depth = value;
        }
    }
}
