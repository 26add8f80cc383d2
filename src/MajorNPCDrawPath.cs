/*
 * A route drawn on a 2D map: the control points (in the map's local space) a character walks
 * through, in order. Its children are the map points the route passes.
 */
using UnityEngine;

public class MajorNPCDrawPath : MonoBehaviour
{
    public Transform[] controlPath;
}
