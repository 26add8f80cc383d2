/*
 * Keeps the main camera facing the world origin every frame. It also writes the inspector values
 * x, y and z as Euler angles under the check below.
 */
using UnityEngine;

public class CameraLookAtZeroPoint : MonoBehaviour
{
    private Camera goCamera;
    public float x;
    public float y;
    public float z;
    private float originalX;
    private float originalY;
    private float originalZ;

    void Start()
    {
        // Camera.main is looked up once. If there is no main camera at Start, Update does nothing.
        goCamera = Camera.main;
    }

    void Update()
    {
        if (goCamera != null)
        {
            // The angles are written and remembered when any one of x, y or z is within 0.001 of
            // its last written value. All three start at 0.
            if (Mathf.Abs(x - originalX) < 0.001f || Mathf.Abs(y - originalY) < 0.001f || Mathf.Abs(z - originalZ) < 0.001f)
            {
                goCamera.transform.eulerAngles = new Vector3(x, y, z);
                originalX = x;
                originalY = y;
                originalZ = z;
            }
            // Runs every frame after the angle check, so the camera ends up aimed at (0, 0, 0).
            goCamera.transform.LookAt(Vector3.zero);
        }
    }
}
