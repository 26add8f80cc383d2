/*
 * Drives the battle overlay by pooling blood-and-rage bars, flying numbers, flying texts and
 * special figures: each kind has a stack of idle instances and a dictionary of handed-out ones, so
 * showing an element pops it and finishing it pushes it back. onInit creates the empty containers,
 * the Create...ToPool methods must then fill the stacks before any Show call or
 * CreateOneBloodHudFromPool, Restore returns every element to its stack between battles, and
 * onRelease releases them all and nulls the containers. Next to the pools it runs one full-screen
 * fade tween, which the owner must advance through DoUpdateFade. It also drives a tutorial dialog
 * chain that re-enters itself once per talk line, arena and guild-dungeon progress widgets, a buff
 * tooltip found by raycast, and a prologue subtitle queue that advances one entry at a time.
 */
namespace Battle
{
    using CALNEREN.Patterns;
    using SanGuo.Battle;
    using SanGuo.DB;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// The pool containers below are created only in onInit and set to null in onRelease. Pool
    /// methods therefore work only between those two calls, and before or after that window they
    /// fail with NullReferenceException.
    /// </summary>
    public class BattleHudSys : EntBase
    {
        public GameObject mArmsShow;
        /// <summary>
        /// Idle blood/rage bars. CreateBloodHudToPool fills this stack, RemoveOneBloodHud and
        /// Restore refill it, and CreateOneBloodHudFromPool pops from it, so a bar moves between
        /// this stack and mBloodAngryHudDict.
        /// </summary>
        private Stack<BloodAngryPart> mUnusedHudStack;
        /// <summary>
        /// Bars currently handed out, keyed by the unit id given to CreateOneBloodHudFromPool. Most
        /// per-bar setters index it directly and throw KeyNotFoundException for an unknown id,
        /// while RemoveOneBloodHud, ClearBuffIcon and IsOneBloodHudInUsing accept any id.
        /// </summary>
        private Dictionary<int, BloodAngryPart> mBloodAngryHudDict;
        /// <summary>
        /// Handed-out bars whose GameObject is active. SetBloodAngryHudActive and RemoveOneBloodHud
        /// add and remove entries only when activeSelf changes, which keeps this list free of
        /// duplicates. SortBloodAngryHudList assigns render depths only to these bars.
        /// </summary>
        private List<BloodAngryPart> mActiveHudList;
        public Transform bloodHudGrpTrans;
        public string bloodHudPrefix;
        public Transform figureHudGrpTrans;
        private GameObject mBloodHudGrpGameObj;
        /// <summary>
        /// Camera used to project 3D positions for bars and flying words. The camera setter
        /// replaces it, and Restore puts back the camera stored by SetInitCamera.
        /// </summary>
        private Camera mCam;
        private Camera mInitCam;
        /// <summary>
        /// Every flying-word kind uses the same scheme: an idle stack plus an active dictionary
        /// keyed by the word's own Id. onFlyWordFlyOver and StopForeverFlyWord look the word up by
        /// that Id to move it back to the stack.
        /// </summary>
        private Stack<FlyFigure> mFlyFigureStack;
        private Dictionary<int, FlyFigure> mActiveFlyFigureDict;
        private Stack<FlyText> mFlyTextStack;
        private Dictionary<int, FlyText> mActiveFlyTextDict;
        private Stack<FlySpecialFigure> mFlySpecialFigureStack;
        private Dictionary<int, FlySpecialFigure> mActiveFlySpecialFigureDict;
        /// <summary>
        /// Words shown with isForever get no finish callback, so they stay active until
        /// StopForeverFlyWord finds them here under the caller's string key. Reusing a key that is
        /// still running makes Dictionary.Add throw after the word has already been popped and
        /// registered as active.
        /// </summary>
        private Dictionary<string, FlyFigure> mRunningForeverFlyFigureDict;
        private Dictionary<string, FlyText> mRunningForeverFlyTextDict;
        private Dictionary<string, FlySpecialFigure> mRunningForeverFlySpecialFigureDict;
        public SceneInfo mSceneInfo;
        public FirstAttack mFirstAttack;
        public BattleTips mBattleTips;
        public AngerAttack mAttackerAngerAttack;
        public AngerAttack mDefenderAngerAttack;
        public JumpBtn jumpBtn;
        public UISprite fadeTex;
        public SpeedBtn speedBtn;
        public UIPanel uiPanel;
        public SayTipList sayTipList;
        public RoundCountUI roundCountUI;
        public HeroSkillUI mHeroSkillUI;
        public StoryLineJumpBtn storyLineJumpBtn;
        public AutoSwitchBtn autoSwitchBtn;
        public BattleSkillNameUI battleSkillNameUI;
        public PauseBtn pauseBtn;
        public CtrlUI battleCtrlUI;
        public BkgBtn bkgBtn;
        private BkgBtn.BkgBtnClickDelegate mBkgBtnClickDel;
        public GameObject uiHandTip;
        public UILabel guideLabel;
        public GameObject guideMiss;
        public GameObject mProgressForTopArena;
        public GameObject mHeroInfoForTopArenaLeft;
        public GameObject mHeroInfoForTopArenaRight;
        private bool mTopArena;
        /// <summary>
        /// Snapshot of control visibility, written by BackupActiveInfo and read by RecoverActive.
        /// It is created in onInit.
        /// </summary>
        private ActiveInfo mBackupActiveInfo;
        public GameObject mStarEstimate;
        /// <summary>
        /// ShowSpecialTextAt3DPos has parameters with the same names as these style fields, so
        /// inside that method the arguments are used and these fields are not read.
        /// </summary>
        public int frontCustomSize;
        public bool applyCustomGradient;
        public bool strokeCustomEffect;
        public UILabel.Effect strokeEffectStyle;
        public Color strokeColor;
        public Transform AllJump;
        private UILabel mNarratorLabel;
        /// <summary>
        /// Queue of prologue subtitles still to show. Index 0 is the subtitle on screen,
        /// OverNarratorLabelOnce removes it, and StartNarratorLabelInit rebuilds the whole list
        /// from the database.
        /// </summary>
        public List<PrologueSubtitle> NarratorTest;
        /// <summary>
        /// Sound id of the current subtitle, held as a float. Zero means no sound, and
        /// DealClickUIButton resets it to zero when the prologue is skipped.
        /// </summary>
        private float AudioCoroutineSoundID;
        /// <summary>
        /// Public map from unit id to bar, written by indexer in CreateOneBloodHudFromPool, so a
        /// reused id overwrites its entry. RemoveOneBloodHud and Restore clear only
        /// mBloodAngryHudDict, so entries here remain, and every entry is walked to refresh ShowTR
        /// whenever a bar is handed out.
        /// </summary>
        public Dictionary<int, BloodAngryPart> pBloodAngryPartDic;
        /// <summary>
        /// The single tween behind every fade. from and to hold alpha values between 0 and 1, and
        /// DoUpdateFade copies its current value onto fadeTex.
        /// </summary>
        private UTweenFloat mFadeTween;
        public Color gradientTopColor;
        public Color gradientBottomColor;
        public static bool isArmsShow;
        /// <summary>
        /// When set, prologue narration writes extra log lines.
        /// </summary>
        public static bool BattleDebugSign;

        /// <summary>
        /// Runs before onInit and gives values only to these fields, so the pools are still null
        /// until onInit creates them.
        /// </summary>
        public BattleHudSys()
        {
            this.pBloodAngryPartDic = new Dictionary<int, BloodAngryPart>();
            this.mFadeTween = new UTweenFloat();
            this.gradientTopColor = Color.white;
            this.gradientBottomColor = Color.white;
        }

        /// <summary>
        /// Shows the tutorial dialog for the current guide step. Once every talk line has been read
        /// and any hand hint tapped, it hands control back by calling EnterOneAction1 with the
        /// arguments it received. It consumes mFightGuide: each advance removes the first Talk and
        /// HeroIcon entry and re-enters this method, so the two lists must stay index-aligned. bol
        /// true starts a new line with the typewriter, and false shows the current line in full. If
        /// SceneInfoAction.NewBattleSign is off, nothing is shown and EnterOneAction1 is never
        /// called from here.
        /// </summary>
        public void OpenNewBattleBoot(InterCmdCtrl mInterCmdCtrl, object data, NextActionType nextActionType, BattleSourceErr err, Event lastEvt, Attack mAttack, FightGuide mFightGuide, bool bol = true)
        {
            // Child widgets are looked up by path under NewBoot on every call, so the prefab must
            // keep these names and nesting.
            Transform sNewBoot = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot");
            Transform Main = PublicFunction.GetComponentByLocalPath<Transform>(sNewBoot.gameObject, "Main");
            Transform UI_HandTips = PublicFunction.GetComponentByLocalPath<Transform>(sNewBoot.gameObject, "UI_HandTips");
            BoxCollider bkgCollider = PublicFunction.GetComponentByLocalPath<BoxCollider>(sNewBoot.gameObject, "Main/Bkg");
            UILabel mTalkUILabel = PublicFunction.GetComponentByLocalPath<UILabel>(sNewBoot.gameObject, "Main/TalkUILabel");
            if (SceneInfoAction.NewBattleSign)
            {
                sNewBoot.gameObject.SetActive(true);
                // With no talk lines, only the optional hand hint remains. Click selects a slot
                // counted from 1, and 0 means no hint.
                if (mFightGuide.Talk.Count <= 0)
                {
                    if (mFightGuide.Click != 0)
                    {
                        Main.gameObject.SetActive(false);
                        UI_HandTips.gameObject.SetActive(true);
                        // Slots step 88 units left from x = -55, all at y = 59. For example, Click
                        // 1 gives x = -55 and Click 3 gives -55 - 2 * 88 = -231.
                        PublicFunction.GetComponentByLocalPath<Transform>(UI_HandTips.gameObject, "Hand").localPosition = new Vector3((float) (-55 - ((mFightGuide.Click - 1) * 88)), 59f, 0f);
                        // Assigning onClick replaces any earlier handler on the collider, so
                        // re-entering this method does not stack duplicate callbacks.
                        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<BoxCollider>(UI_HandTips.gameObject, "Hand/Bkg").gameObject).onClick = delegate (GameObject go1) {
                            sNewBoot.gameObject.SetActive(false);
                            mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt);
                        };
                    }
                    else
                    {
                        // There is nothing to show, so the guide closes at once and the pending
                        // battle action continues.
                        sNewBoot.gameObject.SetActive(false);
                        mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt);
                    }
                }
                else
                {
                    Main.gameObject.SetActive(true);
                    UI_HandTips.gameObject.SetActive(false);
                    // A new line reloads the portrait and sets its side from HeroIcon[0].count: 1
                    // places it left, any other value right. The label is then switched off and on
                    // with the typewriter enabled, so the line types out from its first character.
                    if (bol)
                    {
                        // The HeroDic indexer throws if the hero id is absent. AngerIcon is the
                        // texture key that SetTextrue loads asynchronously.
                        this.SetTextrue(DBStore.instance.HeroDic()[mFightGuide.HeroIcon[0].id].AngerIcon);
                        this.SetTran(mFightGuide.HeroIcon[0].count == 1);
                        mTalkUILabel.GetComponent<TypewriterEffect>().enabled = true;
                        mTalkUILabel.gameObject.SetActive(false);
                        mTalkUILabel.text = Game.GetLanguageByKey(mFightGuide.Talk[0]);
                        mTalkUILabel.gameObject.SetActive(true);
                    }
                    else
                    {
                        // Tapped while the line was still typing: with the typewriter disabled,
                        // the whole line is assigned at once and shows without animation.
                        mTalkUILabel.GetComponent<TypewriterEffect>().enabled = false;
                        mTalkUILabel.text = Game.GetLanguageByKey(mFightGuide.Talk[0]);
                    }
                    // The background tap compares the label with the localized first line to tell
                    // a finished line from one still typing. A finished line advances, and a line
                    // still typing is completed by re-entering with bol false.
                    UIEventListener.Get(bkgCollider.gameObject).onClick = delegate (GameObject go) {
                        if (mTalkUILabel.text == Game.GetLanguageByKey(mFightGuide.Talk[0]))
                        {
                            // More lines remain: drop the one just read and re-enter, which shows
                            // the next line with its own portrait and side.
                            if (mFightGuide.Talk.Count > 1)
                            {
                                mFightGuide.Talk.RemoveAt(0);
                                mFightGuide.HeroIcon.RemoveAt(0);
                                this.OpenNewBattleBoot(mInterCmdCtrl, data, nextActionType, err, lastEvt, mAttack, mFightGuide, true);
                            }
                            else if (mFightGuide.Click != 0)
                            {
                                Main.gameObject.SetActive(false);
                                UI_HandTips.gameObject.SetActive(true);
                                PublicFunction.GetComponentByLocalPath<Transform>(UI_HandTips.gameObject, "Hand").localPosition = new Vector3((float) (-55 - ((mFightGuide.Click - 1) * 88)), 59f, 0f);
                                UIEventListener.Get(PublicFunction.GetComponentByLocalPath<BoxCollider>(UI_HandTips.gameObject, "Hand/Bkg").gameObject).onClick = delegate (GameObject go1) {
                                    sNewBoot.gameObject.SetActive(false);
                                    mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt);
                                };
                            }
                            else
                            {
                                sNewBoot.gameObject.SetActive(false);
                                mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt);
                            }
                        }
                        else
                        {
                            // Still typing: re-entering with bol false keeps Talk[0] and shows it
                            // in full, so the next tap matches and advances.
                            this.OpenNewBattleBoot(mInterCmdCtrl, data, nextActionType, err, lastEvt, mAttack, mFightGuide, false);
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Clears the portrait first so the previous hero is not shown while the new texture loads.
        /// The load callback assigns the texture whenever LoadTexture2D delivers it.
        /// </summary>
        private void SetTextrue(string texturePath)
        {
            UITexture mTexture = PublicFunction.GetComponentByLocalPath<UITexture>(base.gameObject, "NewBoot/Main/Texture");
            mTexture.mainTexture = null;
            Game.GetResourceManager().LoadTexture2D(texturePath, delegate (string key, UnityEngine.Object obj, object userData) {
                mTexture.mainTexture = obj as Texture2D;
            }, null);
        }

        /// <summary>
        /// Places the portrait left (portraitOnLeft true) or right, puts the speech label on the opposite
        /// side, and slides the portrait in from 200 units further out. Left case: the tween runs
        /// from x = -512 to -312 at y = 256, with the label at (-60, 160). Right case: from 512 to
        /// 312, with the label at (-445, 160).
        /// </summary>
        private void SetTran(bool portraitOnLeft)
        {
            TweenPosition textureTween = PublicFunction.GetComponentByLocalPath<TweenPosition>(base.gameObject, "NewBoot/Main/Texture");
            if (portraitOnLeft)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot/Main/Texture").localPosition = new Vector3(-312f, 256f, 0f);
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot/Main/TalkUILabel").localPosition = new Vector3(-60f, 160f, 0f);
                textureTween.from = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot/Main/Texture").localPosition + new Vector3(-200f, 0f, 0f);
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot/Main/Texture").localPosition = new Vector3(312f, 256f, 0f);
                PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot/Main/TalkUILabel").localPosition = new Vector3(-445f, 160f, 0f);
                textureTween.from = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot/Main/Texture").localPosition + new Vector3(200f, 0f, 0f);
            }
            // to is read after localPosition has been set, so the slide ends on the final spot.
            // ResetToBeginning before PlayForward restarts the tween even if it already played for
            // an earlier line.
            textureTween.to = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "NewBoot/Main/Texture").localPosition;
            textureTween.ResetToBeginning();
            textureTween.PlayForward();
        }

        /// <summary>
        /// Static, so assets can be loaded before any BattleHudSys exists. It covers the four
        /// element kinds whose CreateInstanceFromAsset the pool fillers call.
        /// </summary>
        public static void LoadAsset()
        {
            BloodAngryPart.LoadAsset();
            FlyFigure.LoadAsset();
            FlyText.LoadAsset();
            FlySpecialFigure.LoadAsset();
        }

        /// <summary>
        /// Unloads the per-kind assets, then asks Unity to free assets that are no longer
        /// referenced. Resources.UnloadUnusedAssets runs asynchronously and walks all loaded
        /// assets, so this belongs at scene teardown.
        /// </summary>
        public static void UnloadAsset()
        {
            BloodAngryPart.UnloadAsset();
            FlyFigure.UnloadAsset();
            FlyText.UnloadAsset();
            FlySpecialFigure.UnloadAsset();
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Creates every pool container empty with capacity 13, which is only an initial size. The
        /// stacks stay empty until CreateBloodHudToPool and the CreateFly...ToPool methods run, so
        /// any Show call or CreateOneBloodHudFromPool before that throws. Narration starts only in
        /// the main-actor-choosing scene.
        /// </summary>
        protected override void onInit()
        {
            if (BattleGlobal.isChoosingMainActorScene)
            {
                this.StartNarratorLabelInit();
            }
            else if (BattleDebugSign)
            {
                print("-------No Narrator--------");
            }
            // BloodAngryPart's static setup runs here, before CreateBloodHudToPool builds any bar.
            BloodAngryPart.StaticInit();
            this.mBloodHudGrpGameObj = this.bloodHudGrpTrans.gameObject;
            this.mUnusedHudStack = new Stack<BloodAngryPart>(13);
            this.mBloodAngryHudDict = new Dictionary<int, BloodAngryPart>(13);
            this.mActiveHudList = new List<BloodAngryPart>(13);
            this.mFlyFigureStack = new Stack<FlyFigure>(13);
            this.mActiveFlyFigureDict = new Dictionary<int, FlyFigure>(13);
            this.mFlyTextStack = new Stack<FlyText>(13);
            this.mActiveFlyTextDict = new Dictionary<int, FlyText>(13);
            this.mFlySpecialFigureStack = new Stack<FlySpecialFigure>(13);
            this.mActiveFlySpecialFigureDict = new Dictionary<int, FlySpecialFigure>(13);
            this.mRunningForeverFlyFigureDict = new Dictionary<string, FlyFigure>();
            this.mRunningForeverFlyTextDict = new Dictionary<string, FlyText>();
            this.mRunningForeverFlySpecialFigureDict = new Dictionary<string, FlySpecialFigure>();
            this.speedBtn.Init(this);
            this.sayTipList.Init();
            this.roundCountUI.Init();
            // Buttons start hidden and callers turn them on as the battle needs them.
            // BackupActiveInfo and RecoverActive later save and restore the same set.
            this.jumpBtn.SetActive(false);
            this.storyLineJumpBtn.SetActive(false);
            this.autoSwitchBtn.Init();
            this.autoSwitchBtn.SetActive(false);
            this.InitFade();
            this.mHeroSkillUI.SetActive(false);
            this.battleSkillNameUI.Init();
            this.battleCtrlUI.Init();
            this.battleCtrlUI.SetActive(false);
            this.bkgBtn.Init();
            this.uiHandTip.SetActive(false);
            this.mBackupActiveInfo = new ActiveInfo();
        }

        /// <summary>
        /// Resets the HUD between battles without destroying anything: every handed-out bar and
        /// flying word is hidden and pushed back on its stack, so pool sizes stay as built. The
        /// fade is ended without the completion handling that Fade requests. Buttons return to
        /// hidden, and the round counter returns to zero.
        /// </summary>
        public void Restore()
        {
            this.SetUIPanelVisible(false);
            this.bloodHudGrpTrans.gameObject.SetActive(true);
            this.mCam = this.mInitCam;
            // Clearing the active list first is enough, because every bar in it is also in
            // mBloodAngryHudDict and goes back to the stack in the next loop.
            this.mActiveHudList.Clear();
            foreach (KeyValuePair<int, BloodAngryPart> pair in this.mBloodAngryHudDict)
            {
                NGUITools.SetActive(pair.Value.cachedGameobject, false);
                this.mUnusedHudStack.Push(pair.Value);
            }
            this.mBloodAngryHudDict.Clear();
            foreach (KeyValuePair<int, FlyFigure> pair in this.mActiveFlyFigureDict)
            {
                pair.Value.Restore();
                NGUITools.SetActive(pair.Value.cachedGameobject, false);
                this.mFlyFigureStack.Push(pair.Value);
            }
            this.mActiveFlyFigureDict.Clear();
            foreach (KeyValuePair<int, FlySpecialFigure> pair in this.mActiveFlySpecialFigureDict)
            {
                pair.Value.Restore();
                NGUITools.SetActive(pair.Value.cachedGameobject, false);
                this.mFlySpecialFigureStack.Push(pair.Value);
            }
            this.mActiveFlySpecialFigureDict.Clear();
            foreach (KeyValuePair<int, FlyText> pair in this.mActiveFlyTextDict)
            {
                pair.Value.Restore();
                NGUITools.SetActive(pair.Value.cachedGameobject, false);
                this.mFlyTextStack.Push(pair.Value);
            }
            this.mActiveFlyTextDict.Clear();
            // Forever words are also in the active dictionaries and were already returned above,
            // so only their key maps need clearing here.
            this.mRunningForeverFlyFigureDict.Clear();
            this.mRunningForeverFlyTextDict.Clear();
            this.mRunningForeverFlySpecialFigureDict.Clear();
            // The overlay is hidden first, then the tween is ended with both FinishChanging flags
            // false, the same call StopFade makes.
            this.InitFade();
            this.mFadeTween.FinishChanging(false, false);
            this.speedBtn.Restore();
            this.sayTipList.Restore();
            this.jumpBtn.SetActive(false);
            // The round counter resets to 0 of a maximum stored as text in role-base entry 79.
            // int.Parse throws FormatException if that text is not an integer.
            RoleBase roleBase = DBStore.instance.getRoleBase(79);
            int maxRound = int.Parse(roleBase.Value);
            this.roundCountUI.SetRoundCount(0, maxRound);
            this.storyLineJumpBtn.SetActive(false);
            this.autoSwitchBtn.Restore();
            this.mHeroSkillUI.SetActive(false);
            HeroSkillMgr.Instance.Restore();
            this.battleSkillNameUI.Init();
            this.pauseBtn.SetActive(false);
            this.mSceneInfo.Hide();
            this.bkgBtn.Restore();
            this.uiHandTip.SetActive(false);
        }

        /// <summary>
        /// Final teardown: calls Release on each element, whether idle on a stack, handed out, or
        /// held in a forever map, then nulls every container. After this, any pool method throws
        /// NullReferenceException until onInit runs again.
        /// </summary>
        protected override void onRelease()
        {
            foreach (KeyValuePair<int, FlyFigure> pair in this.mActiveFlyFigureDict)
            {
                pair.Value.Release();
            }
            this.mActiveFlyFigureDict.Clear();
            this.mActiveFlyFigureDict = null;
            foreach (FlyFigure figure in this.mFlyFigureStack)
            {
                figure.Release();
            }
            this.mFlyFigureStack.Clear();
            this.mFlyFigureStack = null;
            foreach (KeyValuePair<int, FlySpecialFigure> pair in this.mActiveFlySpecialFigureDict)
            {
                pair.Value.Release();
            }
            this.mActiveFlySpecialFigureDict.Clear();
            this.mActiveFlySpecialFigureDict = null;
            foreach (FlySpecialFigure specialFigure in this.mFlySpecialFigureStack)
            {
                specialFigure.Release();
            }
            this.mFlySpecialFigureStack.Clear();
            this.mFlySpecialFigureStack = null;
            foreach (KeyValuePair<int, FlyText> pair in this.mActiveFlyTextDict)
            {
                pair.Value.Release();
            }
            this.mActiveFlyTextDict.Clear();
            this.mActiveFlyTextDict = null;
            foreach (FlyText text in this.mFlyTextStack)
            {
                text.Release();
            }
            this.mFlyTextStack.Clear();
            this.mFlyTextStack = null;
            this.mActiveHudList.Clear();
            this.mActiveHudList = null;
            foreach (KeyValuePair<int, BloodAngryPart> pair in this.mBloodAngryHudDict)
            {
                pair.Value.Release();
            }
            this.mBloodAngryHudDict.Clear();
            this.mBloodAngryHudDict = null;
            // The bar stack is drained with Pop, so it is empty before the field is nulled.
            while (this.mUnusedHudStack.Count > 0)
            {
                this.mUnusedHudStack.Pop().Release();
            }
            this.mUnusedHudStack = null;
            foreach (KeyValuePair<string, FlyFigure> pair in this.mRunningForeverFlyFigureDict)
            {
                pair.Value.Release();
            }
            this.mRunningForeverFlyFigureDict.Clear();
            this.mRunningForeverFlyFigureDict = null;
            foreach (KeyValuePair<string, FlyText> pair in this.mRunningForeverFlyTextDict)
            {
                pair.Value.Release();
            }
            this.mRunningForeverFlyTextDict.Clear();
            this.mRunningForeverFlyTextDict = null;
            foreach (KeyValuePair<string, FlySpecialFigure> pair in this.mRunningForeverFlySpecialFigureDict)
            {
                pair.Value.Release();
            }
            this.mRunningForeverFlySpecialFigureDict.Clear();
            this.mRunningForeverFlySpecialFigureDict = null;
        }

        /// <summary>
        /// Shows the guild-dungeon star widget only when the chosen spot is of type 1 and its star
        /// condition has Id 3. It writes the first four round thresholds from Value2 into Label0 to
        /// Label3 in bold. Value2 needs at least four entries, or the loop throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void InitLeagueCarbonHud()
        {
            LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
            GuildDungeonSpot guildDungeonSpot = DBStore.instance.getGuildDungeonSpot(proxy.NowChoosId);
            StarCondition starCondition = DBStore.instance.getStarCondition(guildDungeonSpot.StarCondition);
            if ((proxy.NowChooseType == 1) && (starCondition.Id == 3))
            {
                this.mStarEstimate.SetActive(true);
                this.mStarEstimate.transform.Find("StarEstimateA").gameObject.SetActive(true);
                UILabel tipsLabel = this.mStarEstimate.transform.Find("StarEstimateB/BGSprite/TIPS").gameObject.GetComponent<UILabel>();
                tipsLabel.text = Game.GetLanguageByKey("StarCondition0003");
                for (int i = 0; i < 4; i++)
                {
                    Transform labelNode = this.mStarEstimate.transform.Find("StarEstimateB/BGSprite/Label" + i.ToString());
                    UILabel thresholdLabel = labelNode.gameObject.GetComponent<UILabel>();
                    // [b] is NGUI bold markup placed before the threshold number.
                    thresholdLabel.text = "[b]" + starCondition.Value2[i];
                }
            }
        }

        /// <summary>
        /// Darkens one star for each threshold the round has passed. passedCount counts leading thresholds
        /// below round and stops at the first one the round does not exceed. Example with Value2 =
        /// 5, 8, 12, 15: round 9 passes 5 and 8 and stops at 12, so passedCount = 2; Star0 and Star1 dim in
        /// both panels, and Label0 and Label1 turn red.
        /// </summary>
        public void ChangeStarEstimate(int round)
        {
            // Runs only while the widget is active, so battles where InitLeagueCarbonHud did not
            // show it skip the proxy and database lookups.
            if (this.mStarEstimate.activeSelf)
            {
                LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                GuildDungeonSpot guildDungeonSpot = DBStore.instance.getGuildDungeonSpot(proxy.NowChoosId);
                StarCondition starCondition = DBStore.instance.getStarCondition(guildDungeonSpot.StarCondition);
                int passedCount = 0;
                while (passedCount < starCondition.Value2.Count)
                {
                    if (round <= starCondition.Value2[passedCount])
                    {
                        break;
                    }
                    passedCount++;
                }
                // Stars are only ever darkened here and never brightened, so a later call with a
                // smaller round does not undo earlier dimming.
                for (int i = 0; i < passedCount; i++)
                {
                    Transform starA = this.mStarEstimate.transform.Find("StarEstimateA/BGSprite/Star" + i.ToString());
                    UISprite starASprite = starA.gameObject.GetComponent<UISprite>();
                    starASprite.color = new Color(0f, 0f, 0f, 0.5f);
                    Transform starB = this.mStarEstimate.transform.Find("StarEstimateB/BGSprite/Star" + i.ToString());
                    UISprite starBSprite = starB.gameObject.GetComponent<UISprite>();
                    starBSprite.color = new Color(0f, 0f, 0f, 0.5f);
                    Transform labelB = this.mStarEstimate.transform.Find("StarEstimateB/BGSprite/Label" + i.ToString());
                    UILabel label = labelB.gameObject.GetComponent<UILabel>();
                    label.color = new Color(1f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// A click on the collapsed panel A swaps to the detailed panel B and slides it forward.
        /// The tween is optional, and with none B simply appears.
        /// </summary>
        public void OnLeagueCarbonClickA(GameObject obj)
        {
            Transform estimateA = obj.transform.Find("StarEstimateA");
            Transform estimateB = obj.transform.Find("StarEstimateB");
            estimateA.gameObject.SetActive(false);
            estimateB.gameObject.SetActive(true);
            TweenPosition tween = estimateB.gameObject.GetComponent<TweenPosition>();
            if (null != tween)
            {
                tween.PlayForward();
            }
        }

        /// <summary>
        /// A click on B plays its slide backwards. B stays active, and A returns only through
        /// NotifyLeagueCarbonTweenFinished.
        /// </summary>
        public void OnLeagueCarbonClickB(GameObject obj)
        {
            Transform estimateB = obj.transform.Find("StarEstimateB");
            estimateB.gameObject.SetActive(true);
            TweenPosition tween = estimateB.gameObject.GetComponent<TweenPosition>();
            if (null != tween)
            {
                tween.PlayReverse();
            }
        }

        /// <summary>
        /// Runs when B's tween finishes in either direction. A is shown again only if B's local y
        /// ends above 0; otherwise A stays hidden.
        /// </summary>
        public void NotifyLeagueCarbonTweenFinished(GameObject obj)
        {
            Transform estimateA = obj.transform.Find("StarEstimateA");
            Transform estimateB = obj.transform.Find("StarEstimateB");
            if (estimateB.gameObject.transform.localPosition.y > 0f)
            {
                estimateA.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Replaces the round counter with the arena progress panel. The match title comes from
        /// curReportIdx 0 to 4. Each side has five cup slots, and WinTimes from the arena format
        /// decides how many are shown. resultList holds one bool per finished match: true lights
        /// the left cup at that index and false the right one, and cups with no result stay dimmed.
        /// The cup for the match just finished, at curReportIdx - 1, also gets a scale pulse.
        /// </summary>
        public void InitTopArenaHud(List<bool> resultList)
        {
            this.roundCountUI.SetActive(false);
            this.mProgressForTopArena.SetActive(true);
            Transform node = this.mProgressForTopArena.transform.Find("Turns");
            UILabel roundLabel = node.gameObject.GetComponent<UILabel>();
            string roundText = null;
            // A curReportIdx outside 0 to 4 leaves roundText null, and that null is assigned to the
            // label text.
            if (BattleGlobal.curReportIdx == 0)
            {
                roundText = Game.GetLanguageByKey("BattleHud0000");
            }
            else if (BattleGlobal.curReportIdx == 1)
            {
                roundText = Game.GetLanguageByKey("BattleHud0001");
            }
            else if (BattleGlobal.curReportIdx == 2)
            {
                roundText = Game.GetLanguageByKey("BattleHud0002");
            }
            else if (BattleGlobal.curReportIdx == 3)
            {
                roundText = Game.GetLanguageByKey("BattleHud0003");
            }
            else if (BattleGlobal.curReportIdx == 4)
            {
                roundText = Game.GetLanguageByKey("BattleHud0004");
            }
            roundLabel.text = roundText;
            TopArenaProxy proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            // Without arena player data, both info panels, cups included, stay hidden.
            if ((proxy != null) && (proxy.CurrentPlayerData != null))
            {
                this.mHeroInfoForTopArenaLeft.SetActive(true);
                this.mHeroInfoForTopArenaRight.SetActive(true);
                PeakArenaFormat peakArenaFormat = DBStore.instance.getPeakArenaFormat(proxy.TopArenaSelfInfo.byFightType);
                Transform cups = this.mHeroInfoForTopArenaLeft.transform.Find("Cups");
                // Five fixed slots: a missing Cup child is skipped by the null check, and slots at
                // or beyond WinTimes are hidden. Example: WinTimes 3 with results true, false
                // shows left Cup0 to Cup2, with Cup0 lit and Cup1 and Cup2 dimmed.
                for (int i = 0; i < 5; i++)
                {
                    node = cups.Find("Cup" + i);
                    if (null != node)
                    {
                        if (i < peakArenaFormat.WinTimes)
                        {
                            node.gameObject.SetActive(true);
                            UISprite sprite = node.gameObject.GetComponent<UISprite>();
                            if ((i < resultList.Count) && resultList[i])
                            {
                                sprite.color = Color.white;
                            }
                            else
                            {
                                sprite.color = new Color(0f, 0f, 0f, 0.5f);
                            }
                            if ((i == (BattleGlobal.curReportIdx - 1)) && resultList[BattleGlobal.curReportIdx - 1])
                            {
                                TweenScale scale = node.gameObject.GetComponent<TweenScale>();
                                scale.from = new Vector3(1f, 1f);
                                scale.to = new Vector3(1.5f, 1.5f);
                                scale.delay = 0.3f;
                                scale.duration = 1.5f;
                                scale.style = UITweener.Style.Once;
                                scale.PlayForward();
                                scale.PlayReverse();
                            }
                        }
                        else
                        {
                            node.gameObject.SetActive(false);
                        }
                    }
                }
                // The right side mirrors the left with the test inverted, so false lights its cup.
                // With true, false, the right Cup1 is lit and Cup0 and Cup2 are dimmed. Its pulse
                // uses duration 3 instead of 1.5.
                cups = this.mHeroInfoForTopArenaRight.transform.Find("Cups");
                for (int j = 0; j < 5; j++)
                {
                    node = cups.Find("Cup" + j);
                    if (null != node)
                    {
                        if (j < peakArenaFormat.WinTimes)
                        {
                            node.gameObject.SetActive(true);
                            UISprite sprite = node.gameObject.GetComponent<UISprite>();
                            if ((j < resultList.Count) && !resultList[j])
                            {
                                sprite.color = Color.white;
                            }
                            else
                            {
                                sprite.color = new Color(0f, 0f, 0f, 0.5f);
                            }
                            if ((j == (BattleGlobal.curReportIdx - 1)) && !resultList[BattleGlobal.curReportIdx - 1])
                            {
                                TweenScale scale = node.gameObject.GetComponent<TweenScale>();
                                scale.from = new Vector3(1f, 1f);
                                scale.to = new Vector3(1.5f, 1.5f);
                                scale.delay = 0.3f;
                                scale.duration = 3f;
                                scale.style = UITweener.Style.Once;
                                scale.PlayForward();
                                scale.PlayReverse();
                            }
                        }
                        else
                        {
                            node.gameObject.SetActive(false);
                        }
                    }
                }
                // The left panel shows the local player. The icon atlas comes from the portrait
                // hero's Icon, and hero type 1 takes its sprite name from MountProxy using
                // CampProxy's static last rank.
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                Hero hero = DBStore.instance.getHero((int) playerProxy.playerBaseInfo.playerPicID);
                node = this.mHeroInfoForTopArenaLeft.transform.Find("HeroIconBG/HeroIcon");
                UISprite iconSprite = node.gameObject.GetComponent<UISprite>();
                iconSprite.atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
                if (((campProxy != null) && (hero != null)) && (hero.HeroType == 1))
                {
                    iconSprite.spriteName = MountProxy.GetRoleIconByTitleID((int) playerProxy.playerBaseInfo.playerPicID, CampProxy.mLastSelfRank);
                }
                else
                {
                    iconSprite.spriteName = hero.Icon;
                }
                node = this.mHeroInfoForTopArenaLeft.transform.Find("Name");
                UILabel nameLabel = node.gameObject.GetComponent<UILabel>();
                nameLabel.text = "[b][b]" + playerProxy.playerBaseInfo.name;
                node = this.mHeroInfoForTopArenaLeft.transform.Find("LevelBG/Level");
                UILabel levelLabel = node.gameObject.GetComponent<UILabel>();
                levelLabel.text = "[b]" + playerProxy.playerBaseInfo.level;
                // The right panel shows the opponent from CurrentPlayerData.showInfo, and for a
                // type-1 hero it passes that player's campTitle.
                node = this.mHeroInfoForTopArenaRight.transform.Find("HeroIconBG/HeroIcon");
                iconSprite = node.gameObject.GetComponent<UISprite>();
                hero = DBStore.instance.getHero((int) proxy.CurrentPlayerData.showInfo.avatarId);
                iconSprite.atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
                if ((hero != null) && (hero.HeroType == 1))
                {
                    iconSprite.spriteName = MountProxy.GetRoleIconByTitleID((int) proxy.CurrentPlayerData.showInfo.avatarId, proxy.CurrentPlayerData.showInfo.campTitle);
                }
                else
                {
                    iconSprite.spriteName = hero.Icon;
                }
                node = this.mHeroInfoForTopArenaRight.transform.Find("Name");
                nameLabel = node.gameObject.GetComponent<UILabel>();
                nameLabel.text = "[b][b]" + proxy.CurrentPlayerData.showInfo.roleName;
                node = this.mHeroInfoForTopArenaRight.transform.Find("LevelBG/Level");
                levelLabel = node.gameObject.GetComponent<UILabel>();
                levelLabel.text = "[b]" + proxy.CurrentPlayerData.showInfo.level;
            }
            else
            {
                this.mHeroInfoForTopArenaLeft.SetActive(false);
                this.mHeroInfoForTopArenaRight.SetActive(false);
            }
        }

        /// <summary>
        /// Routes the round display by the module that opened the fight. In the top arena it writes
        /// into the arena panel, for example currRound 3 and maxRound 20 give "[b]3/20". Otherwise
        /// it goes to roundCountUI, which is skipped when that reference is unset.
        /// </summary>
        public void SetRoundInfo(int currRound, int maxRound)
        {
            PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            if ((proxy != null) && (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TOPARENA))
            {
                Transform roundsNode = this.mProgressForTopArena.transform.Find("Rounds");
                UILabel roundsLabel = roundsNode.gameObject.GetComponent<UILabel>();
                roundsLabel.text = string.Format("[b]{0}/{1}", currRound, maxRound);
            }
            else if (null != this.roundCountUI)
            {
                this.roundCountUI.SetRoundCount(currRound, maxRound);
            }
        }

        /// <summary>
        /// Records activeSelf of each control so they can be hidden for a while and brought back by
        /// RecoverActive. A second call overwrites the first snapshot, so nested backups are not
        /// kept.
        /// </summary>
        public void BackupActiveInfo()
        {
            this.mBackupActiveInfo.isJumpBtnActive = this.jumpBtn.gameObject.activeSelf;
            this.mBackupActiveInfo.isSpeedBtnActive = this.speedBtn.cachedGameobj.activeSelf;
            this.mBackupActiveInfo.isRoundCountUIActive = this.roundCountUI.cachedGameobj.activeSelf;
            this.mBackupActiveInfo.isStoryLineJumpBtnActive = this.storyLineJumpBtn.gameObject.activeSelf;
            this.mBackupActiveInfo.isAutoSwitchBtnActive = this.autoSwitchBtn.gameObject.activeSelf;
            this.mBackupActiveInfo.isHeroSkillUIActive = this.mHeroSkillUI.gameObject.activeSelf;
            this.mBackupActiveInfo.isPauseBtnActive = this.pauseBtn.gameObject.activeSelf;
            this.mBackupActiveInfo.isUIHandTipActive = this.uiHandTip.activeSelf;
        }

        /// <summary>
        /// Reapplies the last snapshot. Before any BackupActiveInfo call every flag is false, so
        /// calling this first hides every listed control.
        /// </summary>
        public void RecoverActive()
        {
            this.jumpBtn.SetActive(this.mBackupActiveInfo.isJumpBtnActive);
            this.speedBtn.SetActive(this.mBackupActiveInfo.isSpeedBtnActive);
            this.roundCountUI.SetActive(this.mBackupActiveInfo.isRoundCountUIActive);
            this.storyLineJumpBtn.SetActive(this.mBackupActiveInfo.isStoryLineJumpBtnActive);
            this.autoSwitchBtn.SetActive(this.mBackupActiveInfo.isAutoSwitchBtnActive);
            this.mHeroSkillUI.SetActive(this.mBackupActiveInfo.isHeroSkillUIActive);
            this.pauseBtn.SetActive(this.mBackupActiveInfo.isPauseBtnActive);
            this.uiHandTip.SetActive(this.mBackupActiveInfo.isUIHandTipActive);
        }

        /// <summary>
        /// The camera setter changes the live camera, while this one is remembered and restored by
        /// Restore.
        /// </summary>
        public void SetInitCamera(Camera cam)
        {
            this.mInitCam = cam;
        }

        /// <summary>
        /// Write-only. Bars pick up the new camera on their next Update3DPos, but flying words
        /// already shown were given the previous camera when they started.
        /// </summary>
        public Camera camera
        {
            set
            {
                this.mCam = value;
            }
        }

        /// <summary>
        /// Counts bars handed out, not the ones active on screen.
        /// </summary>
        public int bloodHudCount
        {
            get
            {
                return this.mBloodAngryHudDict.Count;
            }
        }

        /// <summary>
        /// Builds nCount hidden bars under the bar group. The pool never grows on demand, so nCount
        /// must cover the most units shown at once, or CreateOneBloodHudFromPool throws. Scale is
        /// reset after reparenting because setting Transform.parent keeps the world scale.
        /// </summary>
        public void CreateBloodHudToPool(int nCount)
        {
            BloodAngryPart item;
            for (int i = 0; i < nCount; i++)
            {
                item = BloodAngryPart.CreateInstanceFromAsset();
                item.Init();
                item.cachedGameobject.SetActive(false);
                item.cachedTransform.parent = this.bloodHudGrpTrans;
                item.cachedTransform.localScale = Vector3.one;
                this.mUnusedHudStack.Push(item);
            }
        }

        /// <summary>
        /// Hands out a bar for unit id and, when the battle controller exists, shows the unit's
        /// arms type and level on it. A duplicate id makes Dictionary.Add throw after the bar is
        /// popped, so that bar is no longer in the stack. A unit carrying a skill whose TouchValue
        /// is 0x65 gets an entry in the controller's mGetTRIdDic and a zero in mGetTRDataDic. Then
        /// every bar in pBloodAngryPartDic refreshes ShowTR.
        /// </summary>
        public void CreateOneBloodHudFromPool(int id)
        {
            if (this.mUnusedHudStack.Count > 0)
            {
                BloodAngryPart item = this.mUnusedHudStack.Pop();
                this.mBloodAngryHudDict.Add(id, item);
                item.intkey = (uint) id;
                this.pBloodAngryPartDic[id] = item;
                if (InterCmdCtrl.sInstance != null)
                {
                    SanGuo.Battle.Unit unitFormId = InterCmdCtrl.sInstance.GetUnitFormId((uint) id);
                    if ((unitFormId != null) && (item != null))
                    {
                        // armsid is cast straight to BloodArmsType, so the enum values must match
                        // the unit's arms ids.
                        item.ShowArms((BloodArms.BloodArmsType) unitFormId.armsid, unitFormId.armslv);
                        if (unitFormId.cimelia_skills.Count > 0)
                        {
                            // The controller maps are assigned by key, not appended to, so several
                            // matching skills on one unit still leave a single entry holding the
                            // full skill list.
                            unitFormId.cimelia_skills.ForEach(delegate (uint x) {
                                if (DBStore.instance.SkillDic().ContainsKey((int) x) && (DBStore.instance.SkillDic()[(int) x].TouchValue == 0x65))
                                {
                                    InterCmdCtrl.sInstance.mGetTRIdDic[unitFormId.uid] = unitFormId.cimelia_skills;
                                    InterCmdCtrl.sInstance.mGetTRDataDic[unitFormId.uid] = 0;
                                }
                            });
                        }
                        // Refreshes every registered bar, not just the new one, and reaches this
                        // instance through InterCmdCtrl.sInstance.mBattleHudSys.
                        foreach (int hudId in InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic.Keys)
                        {
                            InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic[hudId].ShowTR((uint) hudId);
                        }
                    }
                    else
                    {
                        if (unitFormId == null)
                        {
                            Debug.LogWarning("data == null");
                        }
                        if (item == null)
                        {
                            Debug.LogWarning("bloodAngryPart == null");
                        }
                    }
                }
                else
                {
                    Debug.LogWarning("InterCmdCtrl.sInstance == null");
                }
            }
            else
            {
                // The pool size is fixed by CreateBloodHudToPool, so an empty stack raises instead
                // of creating a new bar.
                throw new UnityException("Hud Stack is empty");
            }
        }

        public bool IsOneBloodHudInUsing(int id)
        {
            return this.mBloodAngryHudDict.ContainsKey(id);
        }

        /// <summary>
        /// Unknown ids are ignored. The bar is hidden and taken off the active list before it goes
        /// back on the stack, so a reused bar starts hidden and out of the depth sort.
        /// </summary>
        public void RemoveOneBloodHud(int id)
        {
            BloodAngryPart item;
            if (this.mBloodAngryHudDict.TryGetValue(id, out item))
            {
                if (item.cachedGameobject.activeSelf)
                {
                    item.cachedGameobject.SetActive(false);
                    this.mActiveHudList.Remove(item);
                }
                this.mUnusedHudStack.Push(item);
                this.mBloodAngryHudDict.Remove(id);
            }
        }

        /// <summary>
        /// Unlike RemoveOneBloodHud, this raises for an id that has no bar.
        /// </summary>
        public void SetBloodHudColor(int id, BloodHud.ColorMode colorMode)
        {
            BloodAngryPart part;
            if (this.mBloodAngryHudDict.TryGetValue(id, out part))
            {
                part.SetBloodHudColor(colorMode);
            }
            else
            {
                throw new UnityException("Hud not found");
            }
        }

        /// <summary>
        /// Uses the same fixed-pool pattern as CreateBloodHudToPool. Figures, texts and special
        /// figures all share figureHudGrpTrans as their parent.
        /// </summary>
        public void CreateFlyFigureToPool(int nCount)
        {
            for (int i = 0; i < nCount; i++)
            {
                FlyFigure item = FlyFigure.CreateInstanceFromAsset();
                item.Init();
                item.cachedTransform.parent = this.figureHudGrpTrans;
                NGUITools.SetActive(item.cachedGameobject, false);
                item.cachedTransform.localScale = Vector3.one;
                this.mFlyFigureStack.Push(item);
            }
        }

        public void CreateFlyTextToPool(int nCount)
        {
            FlyText item;
            for (int i = 0; i < nCount; i++)
            {
                item = FlyText.CreateInstanceFromAsset();
                item.Init();
                item.cachedTransform.parent = this.figureHudGrpTrans;
                NGUITools.SetActive(item.cachedGameobject, false);
                item.cachedTransform.localScale = Vector3.one;
                this.mFlyTextStack.Push(item);
            }
        }

        public void CreateFlySpecialFigureToPool(int nCount)
        {
            FlySpecialFigure item;
            for (int i = 0; i < nCount; i++)
            {
                item = FlySpecialFigure.CreateInstanceFromAsset();
                item.Init();
                item.cachedTransform.parent = this.figureHudGrpTrans;
                NGUITools.SetActive(item.cachedGameobject, false);
                item.cachedTransform.localScale = Vector3.one;
                this.mFlySpecialFigureStack.Push(item);
            }
        }

        /// <summary>
        /// Projects the unit's world position through the current mCam. It throws
        /// KeyNotFoundException for an id that was not handed out.
        /// </summary>
        public void UpdateBloodAngryHud3DPos(int hudId, Vector3 pos, Transform tran)
        {
            this.mBloodAngryHudDict[hudId].Update3DPos(this.mCam, pos, tran);
        }

        /// <summary>
        /// Orders active bars by BloodAngryPart.cmp and gives each bar five consecutive depths, so
        /// the layers of two bars never interleave. With three bars, the first gets 0 to 4 (effect,
        /// background, fade, foreground, rage), the second 5 to 9 and the third 10 to 14.
        /// </summary>
        public void SortBloodAngryHudList()
        {
            int count = this.mActiveHudList.Count;
            this.mActiveHudList.Sort(0, count, BloodAngryPart.cmp);
            int depth = 0;
            for (int i = 0; i < count; i++)
            {
                this.mActiveHudList[i].bkgEffectDepth = depth++;
                this.mActiveHudList[i].backGrdDepth = depth++;
                this.mActiveHudList[i].bloodFadeDepth = depth++;
                this.mActiveHudList[i].bloodForeGrdDepth = depth++;
                this.mActiveHudList[i].angryElemDepth = depth++;
            }
        }

        /// <summary>
        /// Ends a word started with isForever: hides it, removes it from its active dictionary and
        /// from the forever map, and pushes it back on its stack. An unknown key, or a word missing
        /// from the active dictionary, raises. A FlyWordType outside the three cases does nothing.
        /// </summary>
        public void StopForeverFlyWord(FlyWordType flyWordType, string idWhenForever)
        {
            switch (flyWordType)
            {
            case FlyWordType.Figure:
            {
                FlyFigure item;
                if (this.mRunningForeverFlyFigureDict.TryGetValue(idWhenForever, out item))
                {
                    NGUITools.SetActive(item.cachedGameobject, false);
                    if (!this.mActiveFlyFigureDict.Remove(item.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    this.mFlyFigureStack.Push(item);
                    this.mRunningForeverFlyFigureDict.Remove(idWhenForever);
                    return;
                }
                throw new UnityException("wrong!");
            }
            case FlyWordType.SpecialText:
            {
                FlyText text;
                if (this.mRunningForeverFlyTextDict.TryGetValue(idWhenForever, out text))
                {
                    NGUITools.SetActive(text.cachedGameobject, false);
                    if (!this.mActiveFlyTextDict.Remove(text.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    this.mFlyTextStack.Push(text);
                    this.mRunningForeverFlyTextDict.Remove(idWhenForever);
                    return;
                }
                throw new UnityException("wrong!");
            }
            case FlyWordType.SpecialFigure:
            {
                FlySpecialFigure figure;
                if (this.mRunningForeverFlySpecialFigureDict.TryGetValue(idWhenForever, out figure))
                {
                    NGUITools.SetActive(figure.cachedGameobject, false);
                    if (!this.mActiveFlySpecialFigureDict.Remove(figure.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    this.mFlySpecialFigureStack.Push(figure);
                    this.mRunningForeverFlySpecialFigureDict.Remove(idWhenForever);
                    return;
                }
                throw new UnityException("wrong!");
            }
            }
        }

        /// <summary>
        /// Changes the content of a running forever figure in place. Only figures can be updated
        /// this way, and an unknown key raises with the key in the message.
        /// </summary>
        public void SetForeverFlyFigureContent(string idWhenForever, FlyFigureParam flyFigureParam)
        {
            FlyFigure item;
            if (this.mRunningForeverFlyFigureDict.TryGetValue(idWhenForever, out item))
            {
                item.SetContent(flyFigureParam);
                return;
            }
            throw new UnityException(string.Format("Not Found! idWhenForever = {0}", idWhenForever));
        }

        /// <summary>
        /// Pops an idle figure, activates it and registers it by its own Id before starting it. A
        /// normal figure gets onFlyWordFlyOver as its finish callback, so it returns to the stack
        /// by itself. A forever figure gets no callback and stays until StopForeverFlyWord. An
        /// empty stack raises instead of allocating.
        /// </summary>
        public void ShowFigureAt3DPos(FlyFigureParam flyFigureParam, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool isForever, string idWhenForever)
        {
            if (this.mFlyFigureStack.Count > 0)
            {
                FlyFigure item = this.mFlyFigureStack.Pop();
                NGUITools.SetActive(item.cachedGameobject, true);
                this.mActiveFlyFigureDict.Add(item.Id, item);
                if (isForever)
                {
                    this.mRunningForeverFlyFigureDict.Add(idWhenForever, item);
                    item.ShowAt3DPos(flyFigureParam, this.mCam, followTrans, offset, flyWordStyle, depth, true, null);
                }
                else
                {
                    item.ShowAt3DPos(flyFigureParam, this.mCam, followTrans, offset, flyWordStyle, depth, false, new FlyWord.FlyOverDelegate(this.onFlyWordFlyOver));
                }
            }
            else
            {
                throw new UnityException("FlyFigureStack empty!");
            }
        }

        /// <summary>
        /// Same pop, register and start flow as ShowFigureAt3DPos, for text. The style arguments
        /// are handed to the text as given, and the forever flag is passed on as true or false
        /// alongside the callback choice.
        /// </summary>
        public void ShowSpecialTextAt3DPos(string textId, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool isForever, string idWhenForever, int frontCustomSize, FontStyle fontStyle, bool applyCustomGradient, Color gradientTopColor, Color gradientBottomColor, bool strokeCustomEffect, UILabel.Effect strokeEffectStyle, Color strokeColor, bool Treasure)
        {
            if (this.mFlyTextStack.Count > 0)
            {
                FlyText item = this.mFlyTextStack.Pop();
                NGUITools.SetActive(item.cachedGameobject, true);
                this.mActiveFlyTextDict.Add(item.Id, item);
                if (isForever)
                {
                    this.mRunningForeverFlyTextDict.Add(idWhenForever, item);
                    item.ShowAt3DPos(this.mCam, followTrans, offset, textId, flyWordStyle, depth, true, frontCustomSize, fontStyle, applyCustomGradient, gradientTopColor, gradientBottomColor, strokeCustomEffect, strokeEffectStyle, strokeColor, null, Treasure);
                }
                else
                {
                    item.ShowAt3DPos(this.mCam, followTrans, offset, textId, flyWordStyle, depth, false, frontCustomSize, fontStyle, applyCustomGradient, gradientTopColor, gradientBottomColor, strokeCustomEffect, strokeEffectStyle, strokeColor, new FlyWord.FlyOverDelegate(this.onFlyWordFlyOver), Treasure);
                }
            }
            else
            {
                throw new UnityException("FlyFigureStack empty!");
            }
        }

        /// <summary>
        /// Same flow for special figures. Here too the forever case passes true with no finish
        /// callback.
        /// </summary>
        public void ShowSpecialFigureAt3DPos(string textId, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool isForever, string idWhenForever)
        {
            if (this.mFlySpecialFigureStack.Count > 0)
            {
                FlySpecialFigure item = this.mFlySpecialFigureStack.Pop();
                NGUITools.SetActive(item.cachedGameobject, true);
                this.mActiveFlySpecialFigureDict.Add(item.Id, item);
                if (isForever)
                {
                    this.mRunningForeverFlySpecialFigureDict.Add(idWhenForever, item);
                    item.ShowAt3DPos(this.mCam, followTrans, offset, textId, flyWordStyle, depth, true, null);
                }
                else
                {
                    item.ShowAt3DPos(this.mCam, followTrans, offset, textId, flyWordStyle, depth, false, new FlyWord.FlyOverDelegate(this.onFlyWordFlyOver));
                }
            }
            else
            {
                throw new UnityException("FlySpecialFigureStack empty!");
            }
        }

        /// <summary>
        /// Finish callback for words that are not forever. It dispatches on the concrete type,
        /// hides the word and moves it from its active dictionary back to its stack. A word missing
        /// from the dictionary raises before it is pushed, so no instance enters a stack twice. A
        /// null argument is ignored.
        /// </summary>
        private void onFlyWordFlyOver(FlyWord flyWord)
        {
            if (flyWord != null)
            {
                if (flyWord is FlyFigure)
                {
                    FlyFigure item = flyWord as FlyFigure;
                    NGUITools.SetActive(item.cachedGameobject, false);
                    if (!this.mActiveFlyFigureDict.Remove(item.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    this.mFlyFigureStack.Push(item);
                }
                else if (flyWord is FlyText)
                {
                    FlyText text = flyWord as FlyText;
                    NGUITools.SetActive(text.cachedGameobject, false);
                    if (!this.mActiveFlyTextDict.Remove(text.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    this.mFlyTextStack.Push(text);
                }
                else if (flyWord is FlySpecialFigure)
                {
                    FlySpecialFigure figure = flyWord as FlySpecialFigure;
                    NGUITools.SetActive(figure.cachedGameobject, false);
                    if (!this.mActiveFlySpecialFigureDict.Remove(figure.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    this.mFlySpecialFigureStack.Push(figure);
                }
            }
        }

        /// <summary>
        /// Say bubbles are pooled and timed by sayTipList; only the current camera is supplied from
        /// here.
        /// </summary>
        public void ShowSayTipAt3DPos(int id, string text, float timeSpan, Transform followTrans, Vector2 offset, SayTip.ShowFinishDelegate del)
        {
            this.sayTipList.Show(id, text, timeSpan, this.mCam, followTrans, offset, del);
        }

        /// <summary>
        /// This and the other per-bar setters below index mBloodAngryHudDict directly and throw
        /// KeyNotFoundException for an id without a bar.
        /// </summary>
        public void SetBloodHudPercent(int hudId, float percent, float hpAbsorbPercent, bool hasEffect)
        {
            this.mBloodAngryHudDict[hudId].bloodHud.SetPercent(hudId, percent, hpAbsorbPercent, hasEffect);
        }

        public void AttachHPAbsorb(int hudID, float hpAbsorbPercent)
        {
            this.mBloodAngryHudDict[hudID].bloodHud.AttachAbsorbHPHud(hpAbsorbPercent);
        }

        public void SetBuffIconActive(int hudId, string iconId, bool active)
        {
            this.mBloodAngryHudDict[hudId].bufHud.SetIconActive(iconId, active);
        }

        /// <summary>
        /// Accepts unknown ids, unlike SetBuffIconActive.
        /// </summary>
        public void ClearBuffIcon(int hudId)
        {
            BloodAngryPart part;
            if (this.mBloodAngryHudDict.TryGetValue(hudId, out part))
            {
                part.bufHud.Clear();
            }
        }

        /// <summary>
        /// The background effect is toggled only when its state differs from showBkgEffect, which
        /// avoids redundant SetActive calls on every anger update.
        /// </summary>
        public void SetAngryCount(int hudId, float angerPercent, bool effect, bool showBkgEffect)
        {
            BloodAngryPart part = this.mBloodAngryHudDict[hudId];
            part.angryHud.SetAngerPercent(angerPercent);
            if (showBkgEffect != part.bkgEffect.activeSelf)
            {
                part.bkgEffect.SetActive(showBkgEffect);
            }
        }

        public bool isBloodAngryHudActive(int hudId)
        {
            return this.mBloodAngryHudDict[hudId].cachedGameobject.activeSelf;
        }

        /// <summary>
        /// Keeps mActiveHudList in step with the GameObject: a bar joins only on a change from
        /// inactive to active and leaves only on the reverse, so repeated calls add no duplicates.
        /// changeFunc also forwards bActive to ChangeFuncActive, even when visibility did not
        /// change.
        /// </summary>
        public void SetBloodAngryHudActive(int hudId, bool bActive, bool changeFunc)
        {
            BloodAngryPart part = this.mBloodAngryHudDict[hudId];
            if (bActive)
            {
                if (!part.cachedGameobject.activeSelf)
                {
                    part.cachedGameobject.SetActive(true);
                    this.mActiveHudList.Add(part);
                }
            }
            else if (part.cachedGameobject.activeSelf)
            {
                part.cachedGameobject.SetActive(false);
                this.mActiveHudList.Remove(part);
            }
            if (changeFunc)
            {
                part.ChangeFuncActive(bActive);
            }
        }

        public float GetBloodAngryHudPosZ(int hudId)
        {
            return this.mBloodAngryHudDict[hudId].z;
        }

        /// <summary>
        /// Uses activeInHierarchy, so it is false whenever a parent is hidden, while SetHudVisible
        /// changes only the group's own activeSelf.
        /// </summary>
        public bool IsHudVisible()
        {
            return this.mBloodHudGrpGameObj.activeInHierarchy;
        }

        public void SetHudVisible(bool visible)
        {
            if (this.bloodHudGrpTrans.gameObject.activeSelf != visible)
            {
                this.bloodHudGrpTrans.gameObject.SetActive(visible);
            }
        }

        /// <summary>
        /// Completion handler for every fade. Alpha is set from to rather than current, so it lands
        /// exactly on the target. Below 0.001 the overlay is hidden, so a finished fade-out leaves
        /// no transparent sprite over the screen. The caller's delegate arrives as userData and is
        /// invoked with null.
        /// </summary>
        private void onFadeFinish(object userData)
        {
            this.fadeTex.alpha = this.mFadeTween.to;
            if (this.fadeTex.alpha < 0.001f)
            {
                this.fadeTex.alpha = 0f;
                this.fadeTex.gameObject.SetActive(false);
            }
            UTween.ChangeFinishDelegate finishDelegate = userData as UTween.ChangeFinishDelegate;
            if (finishDelegate != null)
            {
                finishDelegate(null);
            }
        }

        /// <summary>
        /// Does nothing when no fade is running.
        /// </summary>
        public void StopFade()
        {
            if (this.mFadeTween.IsChanging())
            {
                this.mFadeTween.FinishChanging(false, false);
            }
        }

        /// <summary>
        /// Starts a linear fade to black (fadeToDark) or to clear. A running fade is finished
        /// first, and the new one starts from whatever alpha fadeTex has after that. Its duration
        /// is scaled by the distance left, so the speed stays one full range per fadeTime. With
        /// nothing running, the fade always starts from the fully opposite alpha and lasts
        /// fadeTime.
        /// </summary>
        public void Fade(bool fadeToDark, float fadeTime, bool effectByTimeScale, UTween.ChangeFinishDelegate del)
        {
            float duration;
            bool wasFading;
            if (this.mFadeTween.IsChanging())
            {
                wasFading = true;
                this.mFadeTween.FinishChanging(true, true);
            }
            else
            {
                wasFading = false;
            }
            // Activated before the tween starts, because a finished fade-out leaves the overlay
            // hidden.
            this.fadeTex.gameObject.SetActive(true);
            if (fadeToDark)
            {
                if (wasFading)
                {
                    this.mFadeTween.from = this.fadeTex.alpha;
                    this.mFadeTween.to = 1f;
                    // Example: alpha 0.4 with fadeTime 2 gives (1 - 0.4) * 2 = 1.2 seconds to
                    // reach full black.
                    duration = (this.mFadeTween.to - this.mFadeTween.from) * fadeTime;
                }
                else
                {
                    this.fadeTex.alpha = 0f;
                    this.mFadeTween.from = 0f;
                    this.mFadeTween.to = 1f;
                    duration = fadeTime;
                }
            }
            else if (wasFading)
            {
                this.mFadeTween.from = this.fadeTex.alpha;
                this.mFadeTween.to = 0f;
                // Example: alpha 0.75 with fadeTime 2 gives 0.75 * 2 = 1.5 seconds to clear.
                duration = (this.mFadeTween.from - this.mFadeTween.to) * fadeTime;
            }
            else
            {
                this.fadeTex.alpha = 1f;
                this.mFadeTween.from = 1f;
                this.mFadeTween.to = 0f;
                duration = fadeTime;
            }
            // onFadeFinish is given del as userData, so the caller's delegate runs only after
            // alpha has been set to the target.
            this.mFadeTween.Start(duration, effectByTimeScale, UTween.TweenMode.Linear, new UTween.ChangeFinishDelegate(this.onFadeFinish), del);
        }

        private void InitFade()
        {
            this.fadeTex.alpha = 0f;
            this.fadeTex.gameObject.SetActive(false);
        }

        /// <summary>
        /// The tween never advances by itself: the update, the copy of current onto the sprite and
        /// the finish check happen only when the owner calls this, normally once per frame.
        /// </summary>
        public void DoUpdateFade()
        {
            if (this.mFadeTween.IsChanging())
            {
                this.mFadeTween.Update();
                this.fadeTex.alpha = this.mFadeTween.current;
                this.mFadeTween.CheckFinish();
            }
        }

        /// <summary>
        /// Hides battleCtrlUI whenever the panel's state actually changes, whether it is shown or
        /// hidden. Hiding the panel also always hides the hand tip.
        /// </summary>
        public void SetUIPanelVisible(bool visible)
        {
            GameObject panelObject = this.uiPanel.gameObject;
            if (panelObject.activeSelf != visible)
            {
                panelObject.SetActive(visible);
                this.battleCtrlUI.gameObject.SetActive(false);
            }
            if (!visible)
            {
                this.uiHandTip.SetActive(false);
            }
        }

        /// <summary>
        /// Forces a running fade to its end and sets alpha to the target directly, without the
        /// 0.001 hide check that onFadeFinish applies.
        /// </summary>
        public void StopAllWaitings(bool callDelegate)
        {
            if (this.mFadeTween.IsChanging())
            {
                this.mFadeTween.FinishChanging(true, callDelegate);
                this.fadeTex.alpha = this.mFadeTween.to;
            }
        }

        /// <summary>
        /// Shows the background button and adds the delegate to its multicast event. Adding the
        /// same delegate twice makes it run twice per click.
        /// </summary>
        public void AddBkgBtnClickCallBack(BkgBtn.BkgBtnClickDelegate bkgBtnClickDel)
        {
            if (!this.bkgBtn.gameObject.activeSelf)
            {
                this.bkgBtn.gameObject.SetActive(true);
            }
            BkgBtn bkgBtn = this.bkgBtn;
            bkgBtn.bkgBtnClickEvt = (BkgBtn.BkgBtnClickDelegate) Delegate.Combine(bkgBtn.bkgBtnClickEvt, bkgBtnClickDel);
        }

        /// <summary>
        /// Delegate.Remove takes out one occurrence, and the button is then hidden even if other
        /// callbacks are still registered.
        /// </summary>
        public void RemoveBkgBtnClickCallBack(BkgBtn.BkgBtnClickDelegate bkgBtnClickDel)
        {
            BkgBtn bkgBtn = this.bkgBtn;
            bkgBtn.bkgBtnClickEvt = (BkgBtn.BkgBtnClickDelegate) Delegate.Remove(bkgBtn.bkgBtnClickEvt, bkgBtnClickDel);
            if (this.bkgBtn.gameObject.activeSelf)
            {
                this.bkgBtn.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The widget is activated before SetSceneInfo and Reset, so it is live when its state is
        /// reset.
        /// </summary>
        public void ShowSceneInfo(string value, string value1)
        {
            this.mSceneInfo.gameObject.SetActive(true);
            this.mSceneInfo.SetSceneInfo(value, value1);
            this.mSceneInfo.Reset();
        }

        public void HideSceneInfo()
        {
            this.mSceneInfo.gameObject.SetActive(false);
        }

        public void ShowFirstAttack(string attackerValue, string defenderValue)
        {
            this.mFirstAttack.gameObject.SetActive(true);
            this.mFirstAttack.SetValue(attackerValue, defenderValue);
            this.mFirstAttack.Reset();
        }

        /// <summary>
        /// Raycasts from the screen point through mCam, up to 500 units, on the Player layer. For a
        /// hit tagged Player that has a BattleActor, it shows a tooltip of that actor's buffs.
        /// Buffs missing from the BuffList table, or having an empty description or icon, are
        /// dropped first, and the tooltip appears only if at least one buff remains.
        /// </summary>
        public void ShowBattleTips(Vector2 pos)
        {
            Ray ray = this.mCam.ScreenPointToRay(pos);
            RaycastHit hit;
            // One-bit mask built from the layer index that NameToLayer returns for "Player".
            LayerMask mask = 1 << LayerMask.NameToLayer("Player");
            if (Physics.Raycast(ray, out hit, 500f, mask) && (hit.collider != null))
            {
                if (hit.collider.CompareTag("Player"))
                {
                    BattleActor actor = hit.collider.gameObject.GetComponent<BattleActor>();
                    if (actor != null)
                    {
                        int buffCountByUID = BattleTipsMgr.Instance.GetBuffCountByUID((uint) actor.actorId);
                        List<uint> buffListByUID = BattleTipsMgr.Instance.GetBuffListByUID((uint) actor.actorId);
                        if (buffListByUID != null)
                        {
                            // Iterates from the end, so RemoveAt does not shift entries that are
                            // still to be checked.
                            for (int i = buffListByUID.Count - 1; i >= 0; i--)
                            {
                                if (DBStore.instance.BuffListDic().ContainsKey((int) buffListByUID[i]))
                                {
                                    BuffList buffRow = DBStore.instance.getBuffList((int) buffListByUID[i]);
                                    if (string.IsNullOrEmpty(buffRow.BuffDesc) || string.IsNullOrEmpty(buffRow.BuffIcon))
                                    {
                                        Debug.LogWarning("BuffList中此buff不显示" + buffListByUID[i]);
                                        buffListByUID.RemoveAt(i);
                                    }
                                }
                                else
                                {
                                    Debug.LogWarning("BuffList中不存在此buff" + buffListByUID[i]);
                                    buffListByUID.RemoveAt(i);
                                }
                            }
                            // Initialize is sized to the filtered count before Show fills the
                            // tooltip with the remaining ids.
                            if (buffListByUID.Count > 0)
                            {
                                this.mBattleTips.Initialize(buffListByUID.Count);
                                this.mBattleTips.Show(buffListByUID);
                            }
                        }
                        else
                        {
                            Debug.LogWarning(actor.actorId + "角色身上没有buff");
                        }
                    }
                }
            }
        }

        public void HideBattleTips()
        {
            this.mBattleTips.Hide();
        }

        /// <summary>
        /// Attacker and defender have separate banner instances, each activated before Reset hands
        /// it the skill name, icon key, callback and skill id.
        /// </summary>
        public void ShowAttackerAngerAttack(string skillName, string angerHeroIcon, Action<int> callback, int skillid)
        {
            this.mAttackerAngerAttack.gameObject.SetActive(true);
            this.mAttackerAngerAttack.Reset(skillName, angerHeroIcon, callback, skillid);
        }

        public void ShowDefenderAngerAttack(string skillName, string angerHeroIcon, Action<int> callback, int skillid)
        {
            this.mDefenderAngerAttack.gameObject.SetActive(true);
            this.mDefenderAngerAttack.Reset(skillName, angerHeroIcon, callback, skillid);
        }

        /// <summary>
        /// Clones the SmallSkill template under the left or right top anchor, shows the clone with
        /// the given name, and destroys the clone after 1.8 seconds. The template is left
        /// untouched, so overlapping calls each get their own copy.
        /// </summary>
        public void SetSmallAngerPic(bool left, string skillName)
        {
            Transform template;
            if (left)
            {
                template = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UIPanel/TopLeftAnchor/SmallSkill");
            }
            else
            {
                template = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UIPanel/TopRightAnchor/SmallSkill");
            }
            GameObject clone = UnityEngine.Object.Instantiate<GameObject>(template.gameObject, template.localPosition, Quaternion.identity);
            clone.transform.parent = template.transform.parent;
            clone.transform.localScale = template.transform.localScale;
            clone.gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(clone.gameObject, "Name").text = skillName;
            UnityEngine.Object.Destroy(clone, 1.8f);
            // Destroy with a delay is deferred, so the clone can still be changed here after the
            // call.
            PublicFunction.GetComponentByLocalPath<PFixParticle>(clone.gameObject, "SG_Eft_UI_Battle_S_Power").mInitFlag = false;
        }

        /// <summary>
        /// Copies every prologue subtitle from the database into NarratorTest in the order the
        /// dictionary enumerates its values, then finds the narrator label. If both are usable, it
        /// shows the first subtitle and wires the full-screen skip target to DealClickUIButton. It
        /// also shrinks the story-line skip button until the queue runs out.
        /// </summary>
        public void StartNarratorLabelInit()
        {
            if (BattleDebugSign)
            {
                Debug.Log("开始播放序章旁白");
            }
            this.NarratorTest = new List<PrologueSubtitle>();
            foreach (PrologueSubtitle subtitle in DBStore.instance.PrologueSubtitleDic().Values)
            {
                this.NarratorTest.Add(subtitle);
            }
            this.mNarratorLabel = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "NarratorPanel/BottomAnchor/Label");
            if (!this.ErrorReturn())
            {
                this.mNarratorLabel.gameObject.SetActive(true);
                this.StartNarratorLabelOnce();
                this.AllJump.gameObject.SetActive(true);
                UIEventListener.Get(this.AllJump.gameObject).onClick = new UIEventListener.VoidDelegate(this.DealClickUIButton);
                Transform jumpBtn = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UIPanel/BottomRightAnchor/StoryLineJumpBtn");
                // Zero scale hides the button but keeps it active. OverNarratorLabelOnce sets the
                // scale back to one after the last subtitle.
                jumpBtn.transform.localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Skip handler: clears the pending subtitle sound and stops UI audio, then fires both the
        /// story-line skip and the regular jump button handlers as if they were clicked.
        /// </summary>
        public void DealClickUIButton(GameObject obj)
        {
            this.AudioCoroutineSoundID = 0f;
            Game.GetAudioManager().SetUIAudioStop();
            PublicFunction.GetComponentByLocalPath<StoryLineJumpBtn>(base.gameObject, "UIPanel/BottomRightAnchor/StoryLineJumpBtn").onJumpBtnClick(obj);
            this.jumpBtn.onJumpBtnClick(obj);
        }

        /// <summary>
        /// Shows NarratorTest[0]. The label's color tween waits Interval seconds and then runs for
        /// Continue seconds in game time, because ignoreTimeScale is false. A non-zero SoundID is
        /// played with the same Interval delay, so voice and text start together. Moving on to the
        /// next subtitle is left to OverNarratorLabelOnce.
        /// </summary>
        public void StartNarratorLabelOnce()
        {
            if (!this.ErrorReturn())
            {
                TweenColor narratorTween = this.mNarratorLabel.GetComponent<TweenColor>();
                this.mNarratorLabel.text = Game.GetLanguageByKey(this.NarratorTest[0].Language);
                narratorTween.enabled = true;
                narratorTween.ResetToBeginning();
                narratorTween.duration = this.NarratorTest[0].Continue;
                narratorTween.delay = this.NarratorTest[0].Interval;
                narratorTween.ignoreTimeScale = false;
                if (this.NarratorTest[0].SoundID != 0)
                {
                    this.AudioCoroutineSoundID = (int) this.NarratorTest[0].SoundID;
                    this._playUIAudioCoroutine(this.NarratorTest[0].Interval);
                }
                narratorTween.PlayForward();
            }
        }

        /// <summary>
        /// Plays the stored id through PlayUIAudio with the given delay and does nothing when the
        /// id is zero, as it is after a skip.
        /// </summary>
        private void _playUIAudioCoroutine(float fDelayTime)
        {
            if (this.AudioCoroutineSoundID != 0f)
            {
                Game.GetAudioManager().PlayUIAudio((int) this.AudioCoroutineSoundID, fDelayTime);
            }
        }

        /// <summary>
        /// Advances the queue: drops the current subtitle and shows the next one, or after the last
        /// one restores the story-line skip button. Example with three subtitles: the first two
        /// calls start subtitles two and three, and the third empties the list and shows the
        /// button.
        /// </summary>
        public void OverNarratorLabelOnce()
        {
            if (!this.ErrorReturn())
            {
                this.NarratorTest.RemoveAt(0);
                if (this.NarratorTest.Count > 0)
                {
                    this.StartNarratorLabelOnce();
                }
                else
                {
                    Transform jumpBtn = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "UIPanel/BottomRightAnchor/StoryLineJumpBtn");
                    jumpBtn.transform.localScale = Vector3.one;
                }
                if (BattleDebugSign)
                {
                    Debug.Log("剩余旁白数量" + this.NarratorTest.Count);
                }
            }
        }

        /// <summary>
        /// Guard used before each narration step. After a warning, it returns true when the label
        /// was not found, the queue was never built, or the queue is empty, so callers never index
        /// NarratorTest[0] on an empty list.
        /// </summary>
        public bool ErrorReturn()
        {
            if (this.mNarratorLabel == null)
            {
                Debug.LogWarning("mNarratorLabel == null");
                return true;
            }
            if (this.NarratorTest == null)
            {
                Debug.LogWarning("NarratorTest == null");
                return true;
            }
            if (this.NarratorTest.Count < 1)
            {
                Debug.LogWarning("没有配置旁白");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Holder for BackupActiveInfo: each flag is the activeSelf of one control at snapshot
        /// time.
        /// </summary>
        private class ActiveInfo
        {
            public bool isJumpBtnActive;
            public bool isSpeedBtnActive;
            public bool isBattleProgressUIActive;
            public bool isRoundCountUIActive;
            public bool isStoryLineJumpBtnActive;
            public bool isAutoSwitchBtnActive;
            public bool isHeroSkillUIActive;
            public bool isPauseBtnActive;
            public bool isUIHandTipActive;
        }
    }
}
