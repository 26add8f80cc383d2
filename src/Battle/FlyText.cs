/*
 * Shows a localized text label riding the shared FlyWord motion, with optional per-call overrides
 * for size, style, gradient and outline. The prefab is cached statically and must be loaded before
 * CreateInstanceFromAsset. Each override is skipped when its sentinel or flag says so, leaving the
 * prefab's or an earlier call's setting in place.
 */
using UnityEngine;

namespace Battle
{
    public class FlyText : FlyWord
    {
        private static Object msAsset = null;
        public UILabel mFlyTextWorld;
        public GameObject TreasureObj;


        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                msAsset = Resources.Load("Prefabs/Battle/BattleHud/FlyText");
            }
        }

        public static void UnloadAsset()
        {
            if (null != msAsset)
            {
                msAsset = null;
            }
        }

        public static FlyText CreateInstanceFromAsset()
        {
            var flyWordGameObj = GameObject.Instantiate(msAsset) as GameObject;
            return flyWordGameObj.GetComponent<FlyText>();
        }

        protected override void onInit()
        {
            base.onInit();
        }

        protected override void onRelease()
        {
            base.onRelease();
        }

        public void ShowAt3DPos(Camera cam, Transform followTrans, Vector2 offset, string textSpriteName, string flyWordStyle, int spriteDepth, bool alwaysFollow,
            int frontCustomSize, FontStyle fontStyle, bool applyCustomGradient, Color gradientTopColor, Color gradientBottomColor, bool strokeCustomEffect, UILabel.Effect strokeEffectStyle, Color strokeColor,
            FlyWord.FlyOverDelegate del, bool Treasure)
        {
            Fly(cam, followTrans, offset, flyWordStyle, alwaysFollow, del);

            mFlyTextWorld.text = "[b]" + Game.GetLanguageByKey(textSpriteName);
            // When the prefab has a treasure object, its visibility follows Treasure and a
            // treasure line break is appended to the text. In that case the label's depth is left
            // unchanged; depth is applied only when there is no treasure object.
            if (TreasureObj != null)
            {
                TreasureObj.SetActive(Treasure);
                if (Treasure)
                {
                    mFlyTextWorld.text = mFlyTextWorld.text + "\n";
                }
            }
            else
            {
                mFlyTextWorld.depth = spriteDepth;
            }

            // A size of 0 means keep the current font size.
            if (0 != frontCustomSize)
            {
                mFlyTextWorld.fontSize = frontCustomSize;
            }

            // BoldAndItalic acts as the "no change" value here, so that style can never be applied
            // through this call.
            if (FontStyle.BoldAndItalic != fontStyle)
            {
                mFlyTextWorld.fontStyle = fontStyle;
            }

            // When the flag is false, the gradient enable state and its colours both stay as they
            // were.
            if (applyCustomGradient)
            {
                mFlyTextWorld.applyGradient = applyCustomGradient;
                mFlyTextWorld.gradientTop = gradientTopColor;
                mFlyTextWorld.gradientBottom = gradientBottomColor;
            }

            // Outline style and colour are replaced together, or not at all.
            if (strokeCustomEffect)
            {
                mFlyTextWorld.effectStyle = strokeEffectStyle;
                mFlyTextWorld.effectColor = strokeColor;
            }
        }


    }
}
