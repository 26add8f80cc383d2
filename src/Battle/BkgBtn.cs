/*
 * Forwards taps on a background NGUI widget to whoever has subscribed to bkgBtnClickEvt. Init
 * wires the UIEventListener on the same GameObject, and Restore drops all subscribers at once.
 */
using UnityEngine;

namespace Battle
{
    public class BkgBtn : MonoBehaviour
    {
        public delegate void BkgBtnClickDelegate();
        public BkgBtnClickDelegate bkgBtnClickEvt;

        UIEventListener mBkgBtnClickListener;

        /// <summary>
        /// Must run before taps are forwarded, and needs a UIEventListener on this GameObject.
        /// </summary>
        public void Init()
        {
            mBkgBtnClickListener = GetComponent<UIEventListener>();
            mBkgBtnClickListener.onClick = onBtnClick;
        }

        public void Restore()
        {
            bkgBtnClickEvt = null;
        }

        /// <summary>
        /// The tapped GameObject is ignored; subscribers get no arguments.
        /// </summary>
        void onBtnClick(GameObject go)
        {
            if (bkgBtnClickEvt != null)
                bkgBtnClickEvt();
        }
    }
}
