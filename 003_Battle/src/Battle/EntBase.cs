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
