/*
 * Draws an anger bar by clipping a foreground sprite to a fraction of its width, and hides it at
 * zero.
 */
using UnityEngine;

namespace Battle
{
    public class AngerHud : EntBase
    {
        public UISprite mForeGround = null;
        public UISprite mBackGround = null;

        static Vector4 msTmpVec4 = new Vector4(0, 0, 0, 0);

        protected override void onInit()
        {
        }

        protected override void onRelease()
        {
        }

        void Update()
        {
        }

        /// <summary>
        /// Values whose magnitude is below Mathf.Epsilon hide the bar; any other value, e.g. 0.5,
        /// shows it with the draw region ending halfway across.
        /// </summary>
        public void SetAngerPercent(float value)
        {
            if (Mathf.Abs(value) < Mathf.Epsilon)
                mForeGround.gameObject.SetActive(false);
            else
                mForeGround.gameObject.SetActive(true);
            mForeGround.drawRegion = new Vector4(0, 0, value, 1);
        }
    }
}
