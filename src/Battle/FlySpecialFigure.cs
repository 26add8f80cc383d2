/*
 * Shows a single fixed sprite, such as a special hit marker, riding the shared FlyWord motion. The
 * prefab is cached statically by LoadAsset and must be loaded before CreateInstanceFromAsset
 * clones it. Init and release add nothing to the base class.
 */
using UnityEngine;

namespace Battle
{
    public class FlySpecialFigure : FlyWord
    {
        private static Object msAsset = null;
        public UISprite mFlySpecialFigure;

        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                msAsset = Resources.Load("Prefabs/Battle/BattleHud/FlySpecialFigure");
            }
        }

        public static void UnloadAsset()
        {
            if (null != msAsset)
            {
                msAsset = null;
            }
        }

        public static FlySpecialFigure CreateInstanceFromAsset()
        {
            var flyWordGameObj = GameObject.Instantiate(msAsset) as GameObject;
            return flyWordGameObj.GetComponent<FlySpecialFigure>();
        }

        protected override void onInit()
        {
            base.onInit();
        }

        protected override void onRelease()
        {
            base.onRelease();
        }

        /// <summary>
        /// The flight starts first, then the sprite name and depth are set. The sprite comes from
        /// the atlas, not from a language key.
        /// </summary>
        public void ShowAt3DPos(Camera cam, Transform followTrans, Vector2 offset, string textSpriteName, string flyWordStyle, int spriteDepth, bool alwaysFollow, FlyOverDelegate del)
        {
            Fly(cam, followTrans, offset, flyWordStyle, alwaysFollow, del);

            mFlySpecialFigure.spriteName = textSpriteName;
            mFlySpecialFigure.depth = spriteDepth;
        }
    }
}
