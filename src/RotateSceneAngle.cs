/*
 * A MonoBehaviour that only stores a public float angle; this class itself never reads it.
 */
using UnityEngine;

public class RotateSceneAngle : MonoBehaviour {

    public float angle;
}
