using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Base of the battle's HUD entities (blood and anger bars, fly words, the HUD system):
    /// Init sets an entity up for use and Release tears it down; the object itself stays, so a
    /// released entity can be set up again by Init.
    /// </summary>
    public abstract class EntBase : MonoBehaviour
    {
        private static int msId = 0;
        private int mId = msId++;
        private GameObject mCachedGameobject;
        private Transform mCachedTransform;

        /// <summary>
        /// Unique per entity, given at creation; the HUD keys its active fly words by it.
        /// </summary>
        public int Id
        {
            get { return mId; }
        }

        public GameObject cachedGameobject
        {
            get
            {
                if (mCachedGameobject == null)
                {
                    mCachedGameobject = gameObject;
                }
                return mCachedGameobject;
            }
        }

        public Transform cachedTransform
        {
            get
            {
                if (mCachedTransform == null)
                {
                    mCachedTransform = transform;
                }
                return mCachedTransform;
            }
        }

        public void Init()
        {
            onInit();
        }

        public void Release()
        {
            onRelease();
        }

        protected abstract void onInit();

        protected abstract void onRelease();
    }
}
