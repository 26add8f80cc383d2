/*
 * A MonoBehaviour with an empty body, adding no behavior to its object.
 */
using UnityEngine;


namespace Battle
{
public class ShieldByTerrain : MonoBehaviour {
}
}
