/*
 * Pointer tests of the 3D map screens: whether the press lands on the UI (then the map ignores
 * it), and which model under the pointer a tap hits.
 */
using UnityEngine;

public class UI3DButton
{
    /// <summary>
    /// True when the pointer is over a UI widget; with go given, only when it is over that one.
    /// </summary>
    public static bool isHandClickUI(GameObject go = null)
    {
        if (go != null)
        {
            return UICamera.hoveredObject == go;
        }
        return UICamera.hoveredObject != null;
    }

    /// <summary>
    /// The model the ray from camera (the main camera when none is given) through the pointer hits
    /// within distance, or null.
    /// </summary>
    public static GameObject GetRayModel(float distance, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        if (camera == null)
        {
            return null;
        }
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, distance) && hit.collider != null)
        {
            return hit.collider.gameObject;
        }
        return null;
    }
}
