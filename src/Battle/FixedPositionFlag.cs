using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Marks a fixed-position point object under an actor model; copies of a model used
    /// outside battle strip these points.
    /// </summary>
    public class FixedPositionFlag : MonoBehaviour
    {
    }
}
