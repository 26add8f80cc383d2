/*
 * On a clickable building of the 3D city maps (every collider under "Build"): the map calls InitMy
 * once at start, which clears the selection, and CheckMouseEnter when the building is tapped, which
 * marks it selected.
 */
using UnityEngine;

public class MajorShowSelected : MonoBehaviour
{
    public bool selected;

    public void InitMy()
    {
        selected = false;
    }

    public void CheckMouseEnter()
    {
        selected = true;
    }
}
