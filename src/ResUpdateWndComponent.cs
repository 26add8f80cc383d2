/*
 * Resource update panel of LoginWnd: LoginWnd sets the progress and the text; ResUpdateFinish
 * shows the bar full.
 */
using UnityEngine;

public class ResUpdateWndComponent : MonoBehaviour
{
    public UISlider slider;
    public UILabel updateDescLabel;

    public void ResUpdateFinish()
    {
        if (slider != null)
        {
            slider.value = 1f;
        }
    }
}
