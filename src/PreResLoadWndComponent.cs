/*
 * Holds the description label and progress slider that PreResLoadWnd writes to.
 */
using UnityEngine;

public class PreResLoadWndComponent : MonoBehaviour 
{
    public UILabel updateDescLabel;
    public UISlider slider;
}
