using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The motion-blur screen effect on the battle camera; BattleCamera turns it on and off
    /// through enabled.
    /// </summary>
    public class BattleMotionBlur : MonoBehaviour
    {
    }
}
