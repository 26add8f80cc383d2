/*
 * The camera manager Game creates beside the other managers; the scenes and the battle drive their
 * cameras themselves, so it holds no state of its own.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
}
