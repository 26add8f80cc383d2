/*
 * On a region model of the PVE world map: marks the model as selectable (enabled) and whether the
 * pointer is on it now (MajorSelectObjectEx sets selected).
 */
using UnityEngine;

public class MajorShowSelectedEx : MonoBehaviour
{
    public bool selected;
}
