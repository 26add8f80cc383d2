/*
 * Script on a mount model prefab: the point on the mount where the rider's model is seated.
 */
using UnityEngine;

namespace Battle
{
    public class MountCfg : MonoBehaviour
    {
        public Transform actorMeshPosPoint;
    }
}
