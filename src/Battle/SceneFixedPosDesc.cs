/*
 * Declares an empty class that holds no data and defines no behavior.
 */
using UnityEngine;

namespace Battle
{
public class SceneFixedPosDesc  {
}
}
