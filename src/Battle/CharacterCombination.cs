/*
 * Lays out one floating combat number as a left-to-right row: an optional localized prefix label
 * that also carries the figure, then digit sprites drawn from a shared pool, then either an arrow
 * sprite or a localized suffix label. SetText moves a running pen position across these pieces and
 * adds up their advances into a total width. It then shifts the whole transform from the position
 * recorded in onInit so the row reads left, centre or right aligned. onInit must run before
 * SetText, because it records that start position and hides the pool.
 */
using UnityEngine;

namespace Battle
{
    public class CharacterCombination : EntBase
    {
        /// <summary>
        /// The buff pair colours positive figures under Auto and every text suffix under Auto; the
        /// attack pair colours zero or negative figures under Auto and everything under Attack.
        /// </summary>
        static Color sGradientBuffTop = new Color(0f / 255, 255f / 255, 222f / 255);
        static Color sGradientBuffBottom = new Color(143f / 255, 138f / 255, 1f);

        static Color sGradientAttackTop = new Color(1f, 1f, 0f);
        static Color sGradientAttackBottom = new Color(1f, 21f / 255, 3f / 255);

        public enum AlignMode
        {
            Left,
            Middle,
            Right,
        }

        public UILabel mPrefixWorld;
        public UILabel mSuffixWorld;

        /// <summary>
        /// Pool used in order for figure characters and then an arrow. One SetText call needs a
        /// sprite for every character plus one for an arrow; if there are more characters than
        /// sprites, indexing the array throws.
        /// </summary>
        public UISprite[] spriteArr;

        /// <summary>
        /// Alignment always offsets from this position, so repeated SetText calls replace the
        /// earlier shift instead of adding to it.
        /// </summary>
        private Vector3 mStartLocalPos;
        /// <summary>
        /// Pen position for the next element, reset to the local origin at the start of each
        /// SetText.
        /// </summary>
        private Vector3 mTmpPos;
        private Vector3 mTmpTranslate;

        private int mDepth;

        protected override void onInit()
        {
            // Every sprite starts hidden at depth 1, so SetDepth's change check compares against a
            // value the sprites really hold.
            mDepth = 1;
            mStartLocalPos = cachedTransform.localPosition;
            foreach (var spr in spriteArr)
            {
                spr.cachedGameObject.SetActive(false);
                spr.depth = mDepth;
            }
        }

        protected override void onRelease()
        {
        }

        public void SetDepth(int depth)
        {
            // Skips the loop when the depth is unchanged; the depth setter below writes every
            // time.
            if (depth != mDepth)
            {
                mDepth = depth;
                foreach (var spr in spriteArr)
                {
                    spr.depth = depth;
                }
            }
        }


        public void SetText(
            string preWordId,
            string figurePrefix,
            int figure,
            bool showSgn,
            SgnBeforeZero sgnBeforeZero,
            bool isPercent,
            string postWordId,
            AlignMode alignMode,
            int closeToPixel,
            FlyWorldGradientType gradientColorType,
            Color Stroke
            )
        {
            // index counts pool sprites used so far. width sums every advance and drives the
            // alignment shift at the end.
            var index = 0;
            var width = 0f;

            mTmpPos.Set(0, 0, 0);

            if (!string.IsNullOrEmpty(preWordId))
            {
                mPrefixWorld.cachedGameObject.SetActive(true);

                // Only figures above zero get an explicit plus; zero and negatives print as they
                // are, and showSgn is not consulted here. For example, 12 gives "[b]<word> +12"
                // and -7 gives "[b]<word> -7".
                if (figure > 0)
                {
                    mPrefixWorld.text = string.Format("[b]{0} +{1}", Game.GetLanguageByKey(preWordId), figure);
                }
                else
                {
                    mPrefixWorld.text = string.Format("[b]{0} {1}", Game.GetLanguageByKey(preWordId), figure);
                }
                if (isPercent)
                {
                    mPrefixWorld.text += "%";
                }

                // Any gradient type other than Auto and Attack leaves the label's gradient colours
                // as a previous call set them.
                switch (gradientColorType)
                {
                    case FlyWorldGradientType.Auto:
                        if (figure > 0)
                        {
                            mPrefixWorld.gradientTop = sGradientBuffTop;
                            mPrefixWorld.gradientBottom = sGradientBuffBottom;
                        }
                        else
                        {
                            mPrefixWorld.gradientTop = sGradientAttackTop;
                            mPrefixWorld.gradientBottom = sGradientAttackBottom;
                        }
                        break;
                    case FlyWorldGradientType.Attack:
                        mPrefixWorld.gradientTop = sGradientAttackTop;
                        mPrefixWorld.gradientBottom = sGradientAttackBottom;
                        break;
                }
                mPrefixWorld.MakePixelPerfect();

                mPrefixWorld.cachedTransform.localPosition = mTmpPos;
                // Only half the label width plus a 10 pixel gap is advanced, e.g. a width of 80
                // moves the pen 50.
                var deltaWidth = mPrefixWorld.width / 2 + 10;
                mTmpPos.x += deltaWidth;
                width += deltaWidth;
            }
            else
            {
                mPrefixWorld.cachedGameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(figurePrefix))
            {

                string figureStr;
                // Negative values carry their own minus. A plus is added only when showSgn is set
                // and the figure is positive. Zero follows sgnBeforeZero when showSgn is set, so
                // Negetive gives "-0" and None gives "0".
                if (figure < 0)
                {
                    figureStr = "" + figure;
                }
                else if (figure > 0)
                {
                    if (showSgn)
                    {
                        figureStr = "+" + figure;
                    }
                    else
                    {
                        figureStr = "" + figure;
                    }
                }
                else // figure == 0
                {
                    if (showSgn)
                    {
                        switch (sgnBeforeZero)
                        {
                            case SgnBeforeZero.Positive:
                                figureStr = "+0";
                                break;
                            case SgnBeforeZero.Negetive:
                                figureStr = "-0";
                                break;
                            case SgnBeforeZero.None:
                                figureStr = "0";
                                break;
                            default:
                                figureStr = "0";
                                break;
                        }
                    }
                    else
                    {
                        figureStr = "0";
                    }
                }


                if (isPercent)
                {
                    figureStr += "%";
                }

                // With a prefix word the figure already appears in that label, so the string is
                // emptied and no digit sprites are used.
                if (!string.IsNullOrEmpty(preWordId))
                {
                    figureStr = string.Empty;
                }

                var figureLen = figureStr.Length;
                for (var i = 0; i < figureLen; ++i)
                {
                    spriteArr[index].cachedGameObject.SetActive(true);
                    // Each character selects a sprite named figurePrefix, an underscore, then the
                    // character. With prefix P, -5 as a percent uses P_-, P_5 and P_%.
                    spriteArr[index].spriteName = string.Format("{0}_{1}", figurePrefix, figureStr[i]);
                    spriteArr[index].MakePixelPerfect();

                    spriteArr[index].cachedTransform.localPosition = mTmpPos;
                    // Sprites advance their full width minus closeToPixel, e.g. width 30 with
                    // closeToPixel 4 moves the pen 26.
                    var deltaWidth = spriteArr[index].width - closeToPixel;
                    mTmpPos.x += deltaWidth;
                    width += deltaWidth;
                    ++index;
                }
            }

            // "Up" and "Down" are sprite names, not language keys, and take the next pool sprite
            // after the digits.
            if (postWordId == "Up" || postWordId == "Down")
            {
                spriteArr[index].cachedGameObject.SetActive(true);
                spriteArr[index].spriteName = postWordId;
                spriteArr[index].MakePixelPerfect();

                spriteArr[index].cachedTransform.localPosition = mTmpPos;
                var deltaWidth = spriteArr[index].width - closeToPixel;
                mTmpPos.x += deltaWidth;
                width += deltaWidth;
                ++index;
            }
            else if (!string.IsNullOrEmpty(postWordId))
            {
                mSuffixWorld.cachedGameObject.SetActive(true);
                mSuffixWorld.text = "[b]" + Game.GetLanguageByKey(postWordId);
                switch (gradientColorType)
                {
                    case FlyWorldGradientType.Auto:
                        // Under Auto the suffix always takes the buff colours, whatever the sign
                        // of the figure.
                        mSuffixWorld.gradientTop = sGradientBuffTop;
                        mSuffixWorld.gradientBottom = sGradientBuffBottom;
                        break;
                    case FlyWorldGradientType.Attack:
                        mSuffixWorld.gradientTop = sGradientAttackTop;
                        mSuffixWorld.gradientBottom = sGradientAttackBottom;
                        break;
                }
                mSuffixWorld.MakePixelPerfect();

                // The suffix is drawn 30 pixels right of the pen, but that gap is not counted in
                // the advance or the width.
                mSuffixWorld.cachedTransform.localPosition = new Vector3(mTmpPos.x + 30, mTmpPos.y, mTmpPos.z);
                var deltaWidth = mSuffixWorld.width - closeToPixel;
                mTmpPos.x += deltaWidth;
                width += deltaWidth;
            }

            var spriteArrLen = spriteArr.Length;
            // Hides the pool sprites that this call did not use, including any left visible by an
            // earlier call.
            for (var i = index; i < spriteArrLen; ++i)
            {
                spriteArr[i].cachedGameObject.SetActive(false);
            }

            // Turns the suffix label off on every path that did not fill it with text.
            if (postWordId == "Up" || postWordId == "Down" || string.IsNullOrEmpty(postWordId))
            {
                mSuffixWorld.gameObject.SetActive(false);
            }

            // For example, a width of 100 with localScale.x 2 moves the row 100 left for Middle
            // and 200 left for Right. Left restores the recorded start.
            switch (alignMode)
            {
                case AlignMode.Left:
                    cachedTransform.localPosition = mStartLocalPos;
                    break;
                case AlignMode.Middle:
                    mTmpTranslate.x = -width * 0.5f * cachedTransform.localScale.x;
                    mTmpTranslate.y = mTmpTranslate.z = 0f;
                    cachedTransform.localPosition = mStartLocalPos + mTmpTranslate;
                    break;
                case AlignMode.Right:
                    mTmpTranslate.x = -width * cachedTransform.localScale.x;
                    mTmpTranslate.y = mTmpTranslate.z = 0f;
                    cachedTransform.localPosition = mStartLocalPos + mTmpTranslate;
                    break;
            }
        }


        /// <summary>
        /// Unlike SetDepth, this setter always rewrites every sprite's depth, even when the value
        /// is unchanged.
        /// </summary>
        public int depth
        {
            set
            {
                mDepth = value;
                foreach (var spr in spriteArr)
                {
                    spr.depth = value;
                }
            }
        }
    }
}
