/*
 * Animates a unit's HP slider with three tweens advanced in Update: a heal tween that raises the
 * bar, a fade tween that lowers a trailing bar after damage, and an absorb tween that shrinks the
 * shield strip. SetPercent is the entry point; it clamps the value and picks a path depending on
 * hasEffect and on whether HP rose, the shield shrank, or neither. mPercent is the shown HP,
 * mFadePercent the trailing bar and mAbsorbHPPercent the shield width drawn beside the HP end.
 * onInit must run first, because it finds the slider and creates every tween.
 */
using System;

namespace Battle
{

    public class BloodHud : EntBase
    {

        public enum ColorMode
        {
            None = 0,
            Red,
            Green
        }

        /// <summary>
        /// Speeds in bar fractions per time unit passed to UTweenFloat.Start. For example, fading
        /// 0.3 of the bar takes 0.3 / 1.5 = 0.2, and healing 0.4 takes 0.4 / 2 = 0.2.
        /// </summary>
        private static float msFadeSpeed = 1.5f;
        private static float msAddBloodSpeed = 2f;

        /// <summary>
        /// Scratch vector shared by every instance; each use sets all four components before
        /// assigning drawRegion, so nothing carries over between bars.
        /// </summary>
        private static UnityEngine.Vector4 msTmpVec4 = new UnityEngine.Vector4(0f, 0f, 0f, 0f);

        /// <summary>
        /// Model root set by BloodAngryPart.Update3DPos; SetFadePercent reports HP to its
        /// BattleActor, and Update may destroy a skill effect under it.
        /// </summary>
        public UnityEngine.Transform modeladd;

        private UnityEngine.GameObject mSliderGameObj;
        private UISlider mSlider;
        public UISprite foregroundSprite;
        public UISprite fadeForeSprite;
        public UISprite mHPAbsorbSprite;//吸收护盾指示条

        /// <summary>
        /// Shown HP fraction; SetPercent clamps it to 0..1.
        /// </summary>
        private float mPercent;
        /// <summary>
        /// Shield fraction of the full bar; Update shows the strip while this is above
        /// Mathf.Epsilon.
        /// </summary>
        private float mAbsorbHPPercent;

        /// <summary>
        /// Trailing bar position; SetFadePercent never lets it fall below mPercent by more than
        /// 0.0001.
        /// </summary>
        private float mFadePercent;
        private UTweenFloat mFadeTween;



        private UTweenFloat mFadeAbsorbHPTween;
        /// <summary>
        /// Id of the pending Timer delay, valid while mIsFadeDelaying is true; both places that
        /// start a delay first stop any pending one.
        /// </summary>
        private int mFadeDelayId;
        private bool mIsFadeDelaying;
        private UTweenFloat mAddBloodTween;

        private ColorMode mColorMode;
        private bool mFlag;

        public BloodHud()
        {
        }

        /// <summary>
        /// The UISlider must be on this same object. HP starts from the slider's value, the
        /// trailing bar is synced to it and the shield strip starts hidden.
        /// </summary>
        protected override void onInit()
        {
            mSlider = GetComponent<UISlider>();
            mSliderGameObj = mSlider.gameObject;
            mFadeTween = new UTweenFloat();
            mPercent = mSlider.value;
            SetFadePercent(mPercent);
            mIsFadeDelaying = false;
            mAddBloodTween = new UTweenFloat();
            mColorMode = ColorMode.None;
            mFadeAbsorbHPTween = new UTweenFloat();
            mHPAbsorbSprite.gameObject.SetActive(false);
        }

        protected override void onRelease()
        {
            // Because the slider came from GetComponent, this destroys the object this component
            // sits on.
            UnityEngine.Object.Destroy(mSliderGameObj);
            mSlider = null;
        }

        /// <summary>
        /// Brings the HP display to rest: finishes the fade tween, cancels a pending delay, snaps
        /// the trailing bar to mPercent and finishes a running heal tween. The absorb tween is not
        /// touched.
        /// </summary>
        public void Stop()
        {
            if (mFadeTween.IsChanging())
            {
                mFadeTween.FinishChanging(false);
            }

            if (mIsFadeDelaying)
            {
                mIsFadeDelaying = false;
                Timer.Instance.StopDelay(mFadeDelayId);
            }

            SetFadePercent(mPercent);
            if (mAddBloodTween.IsChanging())
            {
                mAddBloodTween.FinishChanging(true, true);
            }
        }

        /// <summary>
        /// The sprite is swapped only when the mode changes, and None keeps the current sprite;
        /// SetPercent and onAddBloodFinish reapply the same mapping.
        /// </summary>
        public void SetColor(ColorMode colorMode)
        {
            if (mColorMode != colorMode)
            {
                mColorMode = colorMode;
                switch (colorMode)
                {
                    case ColorMode.Green:
                        foregroundSprite.spriteName = "SG2_UI_Fight_Blood";
                        break;
                    case ColorMode.Red:
                        foregroundSprite.spriteName = "SG2_UI_Fight_Blood1";
                        break;
                }
            }
        }

        public int backGrdDepth { set { mSlider.backgroundWidget.depth = value; } }

        public int depth { set { mSlider.foregroundWidget.depth = value; } }

        public int fadeDepth { set { fadeForeSprite.depth = value; } }

        /// <summary>
        /// Runs when the fade delay ends, unless it was cancelled. If the trailing bar is above HP,
        /// it tweens down at msFadeSpeed; for example, trailing 0.8 over HP 0.5 gives a distance of
        /// 0.3 and a time of 0.2. Otherwise it snaps to HP.
        /// </summary>
        private void onDelayFinish(object userData)
        {
            if (mIsFadeDelaying)
            {
                mIsFadeDelaying = false;
                if (mFadeTween.IsChanging())
                {
                    mFadeTween.FinishChanging(false);
                }
                float fadeDist = mPercent - mFadePercent;
                if (fadeDist < 0f)
                {
                    fadeDist = -fadeDist;
                    float totalTime = fadeDist / msFadeSpeed;
                    mFadeTween.from = mFadePercent;
                    mFadeTween.to = mPercent;
                    mFadeTween.Start(totalTime);
                }
                else
                {
                    SetFadePercent(mPercent);
                }
            }
        }

        /// <summary>
        /// Ends a heal: HP takes the tween target and the colour sprite is reapplied. A shield
        /// above 0.01 is drawn from mPercent to mPercent plus the shield, capped at 1; for example,
        /// HP 0.9 with shield 0.3 draws 0.9 to 1.
        /// </summary>
        private void onAddBloodFinish(object userData)
        {
            mPercent = mAddBloodTween.to;
            mSlider.value = mPercent;
            switch (mColorMode)
            {
                case ColorMode.Green:
                    foregroundSprite.spriteName = "SG2_UI_Fight_Blood";
                    break;
                case ColorMode.Red:
                    foregroundSprite.spriteName = "SG2_UI_Fight_Blood1";
                    break;
            }
            if (UnityEngine.Mathf.Abs(mAbsorbHPPercent) > 0.01f)
            {
                if (mPercent + mAbsorbHPPercent < 1f)
                {
                    msTmpVec4.Set(mPercent, 0f, mPercent + mAbsorbHPPercent, 1f);
                }
                else
                {
                    msTmpVec4.Set(mPercent, 0f, 1f, 1f);
                }
                mHPAbsorbSprite.drawRegion = msTmpVec4;
            }
        }
        public bool modeladdbol = false;
        /// <summary>
        /// Ends a shield drop. The user data carries the new shield fraction, which is applied
        /// unless modeladdbol is set. The slider is then synced to mPercent, and as in SetPercent
        /// the trailing bar either waits 0.5 for onDelayFinish when above HP or snaps to it.
        /// </summary>
        public void onFadeAbsorbHPFinish(object userData)
        {
            if (userData != null && !modeladdbol)
                mAbsorbHPPercent = (float)userData;
            mSlider.value = mPercent;
            if (mFadeTween.IsChanging())
                mFadeTween.FinishChanging();
            if (mIsFadeDelaying)
            {
                mIsFadeDelaying = false;
                Timer.Instance.StopDelay(mFadeDelayId);
            }
            float fadeDist = mPercent - mFadePercent;
            if (fadeDist < 0f)
            {
                mIsFadeDelaying = true;
                mFadeDelayId = Timer.Instance.StartDelay(0.5f, true, onDelayFinish, null);
            }
            else
            {
                SetFadePercent(mPercent);
            }
        }

        /// <summary>
        /// Clamps percent to 0..1, so 1.3 becomes 1 and -0.2 becomes 0. With hasEffect, an HP rise
        /// over 0.0001 starts a heal tween; failing that, a shield drop over 0.0001 starts the
        /// absorb tween; otherwise HP is set at once and the trailing bar follows. Without
        /// hasEffect, HP and shield are both set at once and the trailing bar snaps.
        /// </summary>
        public void SetPercent(int hudID, float percent, float hpAbsorbPercent, bool hasEffect)
        {
            float realPercent;

            if (percent > 1f)
            {
                realPercent = 1f;
            }
            else if (percent < 0f)
            {
                realPercent = 0f;
            }
            else
            {
                realPercent = percent;
            }
            // Positive when the shield shrinks; for example, 0.3 falling to 0.1 gives 0.2.
            float absorbHurt = mAbsorbHPPercent - hpAbsorbPercent;
            if (hasEffect)
            {
                float addHurt = realPercent - mPercent;
                if (addHurt > 0.0001f)
                {
                    // A heal already running is cut short, and the new one starts from the bar's
                    // current value so consecutive heals chain without a jump.
                    if (mAddBloodTween.IsChanging())
                    {
                        mAddBloodTween.FinishChanging(false);
                        mPercent = mAddBloodTween.current;
                        mSlider.value = mPercent;
                    }
                    else
                    {
                        switch (mColorMode)
                        {
                            case ColorMode.Green:
                                foregroundSprite.spriteName = "SG2_UI_Fight_Blood";
                                break;
                            case ColorMode.Red:
                                foregroundSprite.spriteName = "SG2_UI_Fight_Blood1";
                                break;
                        }
                    }
                    mAddBloodTween.from = mPercent;
                    mAddBloodTween.to = realPercent;
                    // Time grows with the gap, so every heal moves at the same speed.
                    float addTime = addHurt / msAddBloodSpeed;
                    mAddBloodTween.Start(addTime,true, UTween.TweenMode.Linear, onAddBloodFinish);
                }
                else if (absorbHurt > 0.0001f)
                {
                    // HP is stored here but reaches the slider only in onFadeAbsorbHPFinish. The
                    // tween climbs from mPercent minus the shield by the shield loss; for example,
                    // HP 0.6 with the shield going from 0.3 to 0.1 tweens from 0.3 to 0.5. The new
                    // shield travels as boxed user data.
                    mPercent = realPercent;
                    if (mFadeAbsorbHPTween.IsChanging())
                        mFadeAbsorbHPTween.FinishChanging();
                    object hpTemp = new object();
                    hpTemp = hpAbsorbPercent;
                    float fadeTime = absorbHurt / msFadeSpeed;
                    mFadeAbsorbHPTween.from = mPercent - mAbsorbHPPercent;
                    mFadeAbsorbHPTween.to = mPercent - mAbsorbHPPercent + absorbHurt;
                    mFadeAbsorbHPTween.Start(fadeTime,true, UTween.TweenMode.Linear, onFadeAbsorbHPFinish, hpTemp);
                }
                else
                {
                    mPercent = realPercent;
                    mSlider.value = mPercent;
                    if (mFadeTween.IsChanging())
                        mFadeTween.FinishChanging();


                    if (mIsFadeDelaying)
                    {
                        mIsFadeDelaying = false;
                        Timer.Instance.StopDelay(mFadeDelayId);
                    }
                    // When the trailing bar is above HP, a 0.5 delay starts before it tweens down
                    // in onDelayFinish; otherwise it snaps to HP. Each new hit restarts the delay,
                    // so the trailing bar holds while hits keep coming.
                    float fadeDist = mPercent - mFadePercent;
                    if (fadeDist < 0f)
                    {
                        mIsFadeDelaying = true;
                        mFadeDelayId = Timer.Instance.StartDelay(0.5f, true, onDelayFinish, null);
                    }
                    else
                    {
                        SetFadePercent(mPercent);
                    }
                }
            }
            else
            {
                mPercent = realPercent;
                mAbsorbHPPercent = hpAbsorbPercent;
                mSlider.value = mPercent;
                if (mFadeTween.IsChanging())
                    mFadeTween.FinishChanging();

                if (mIsFadeDelaying)
                {
                    mIsFadeDelaying = false;
                    Timer.Instance.StopDelay(mFadeDelayId);
                }
                SetFadePercent(mPercent);
            }   
        }

        /// <summary>
        /// Advances the running tweens in a fixed order (shield, fade, heal), then redraws the
        /// shield strip and shows or hides it. While the strip is visible its last draw wins:
        /// mPercent minus the shield up to mPercent + 0.02, or 0 to mPercent when the shield is at
        /// least as wide as HP.
        /// </summary>
        private void Update()
        {
            if (mFadeAbsorbHPTween.IsChanging() )
            {
                mFadeAbsorbHPTween.Update();
                if (mFadeAbsorbHPTween.current > 0)
                {
                    // The shield width is HP minus the tween value, so the shield shrinks as the
                    // tween climbs; for example, HP 0.6 with the tween at 0.5 leaves 0.1.
                    mAbsorbHPPercent = mPercent - mFadeAbsorbHPTween.current;
                    msTmpVec4.Set(mPercent - mAbsorbHPPercent, 0f, mPercent, 1f);
                    mHPAbsorbSprite.drawRegion = msTmpVec4;
                }

                mFadeAbsorbHPTween.CheckFinish();
            }

            if (mFadeTween.IsChanging())
            {
                mFadeTween.Update();
                SetFadePercent(mFadeTween.current);
                mFadeTween.CheckFinish();
            }

            if (mAddBloodTween.IsChanging())
            {
                mAddBloodTween.Update();
                mPercent = mAddBloodTween.current;
                mSlider.value = mPercent;
                mAddBloodTween.CheckFinish();
                if (mPercent < (mAbsorbHPPercent - 0.0001f))
                {
                    msTmpVec4.Set(0f, 0f, mPercent, 1f);
                }
                else
                {
                    msTmpVec4.Set(mPercent - mAbsorbHPPercent, 0f, mPercent + 0.02f, 1f);
                }
                mHPAbsorbSprite.drawRegion = msTmpVec4;
            }

            if (mHPAbsorbSprite.gameObject.activeSelf)
            {
                // A shield at least as wide as HP (within Epsilon) is drawn from 0 to mPercent, so
                // the region never starts below 0.
                if (mAbsorbHPPercent > mPercent - UnityEngine.Mathf.Epsilon)
                {
                    msTmpVec4.Set(0, 0, mPercent, 1f);
                }
                else
                {
                    msTmpVec4.Set(mPercent - mAbsorbHPPercent, 0f, mPercent + 0.02f, 1f);
                }

                mHPAbsorbSprite.drawRegion = msTmpVec4;
            }

            if (mAbsorbHPPercent > UnityEngine.Mathf.Epsilon && !mHPAbsorbSprite.gameObject.activeSelf)
            {
                mHPAbsorbSprite.gameObject.SetActive(true);
            }
            else if (mAbsorbHPPercent <= UnityEngine.Mathf.Epsilon && mHPAbsorbSprite.gameObject.activeSelf)
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    UnityEngine.Debug.LogWarning("血条改变 = " + mAbsorbHPPercent);
                }
                // Since && binds before ||, the effect under the model is destroyed and
                // modeladdbol cleared when the shield is exactly 0 with a model link set, or
                // whenever modeladdbol is true; otherwise the model link is dropped.
                if (modeladd != null && mAbsorbHPPercent == 0 || modeladdbol == true)
                {
                    modeladdbol = false;
                    BattleEffect efx = modeladd != null ? PublicFunction.GetComponentByLocalPath<BattleEffect>(modeladd.gameObject, "KEY_EffectRoot/SkillEffect23161SkillEffect23161(Clone)") : null;
                    if (efx != null)
                    {
                        efx.DoDestroy();
                    }
                }
                else
                {
                    modeladd = null;
                }
                mHPAbsorbSprite.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// A request more than 0.0001 below HP finishes any fade tween, sets the trailing bar to HP
        /// and hides it, because nothing trails. Otherwise the request is taken, and the bar shows
        /// only above 0.001, drawn from 0 to mFadePercent; for example, HP 0.5 with a request of
        /// 0.8 draws 0 to 0.8. Every call also reports mPercent to a BattleActor on modeladd, if
        /// there is one.
        /// </summary>
        private void SetFadePercent(float newFadePercent)
        {
            bool needVisible;
            if (newFadePercent < mPercent - 0.0001f)
            {
                if (mFadeTween.IsChanging())
                {
                    mFadeTween.FinishChanging();
                }
                mFadePercent = mPercent;
                needVisible = false;
            }
            else
            {
                mFadePercent = newFadePercent;
                if (mFadePercent < 0.001f)
                {
                    needVisible = false;
                }
                else
                {
                    needVisible = true;
                }
            }
            if (needVisible != fadeForeSprite.cachedGameObject.activeSelf)
            {
                NGUITools.SetActiveSelf(fadeForeSprite.cachedGameObject, needVisible);
            }
            if (needVisible)
            {
                msTmpVec4.Set(0f, 0f, mFadePercent, 1f);
                fadeForeSprite.drawRegion = msTmpVec4;
            }

            if (modeladd != null && modeladd.GetComponent<BattleActor>() != null)
            {
                modeladd.GetComponent<BattleActor>().HpMove(mPercent);
            }
        }

        /// <summary>
        /// Sets the shield width without redrawing; Update shows the strip on a later frame if the
        /// width is above Epsilon.
        /// </summary>
        public void AttachAbsorbHPHud(float hpAbsorbPercent)
        {
            mAbsorbHPPercent = hpAbsorbPercent;
        }

        /// <summary>
        /// Hides the strip at once without changing mAbsorbHPPercent; Update shows it again on a
        /// later frame while that value is above Epsilon.
        /// </summary>
        public void DetachAbosrbHPHud()
        {
            if (BattleHudSys.BattleDebugSign)
            {
                UnityEngine.Debug.LogWarning("护盾UI消失");
            }
            mHPAbsorbSprite.gameObject.SetActive(false);
        }
    }

}
