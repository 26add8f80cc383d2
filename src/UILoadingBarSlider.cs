/*
 * Spreads one overall progress value across four sliders that each cover a quarter of the range,
 * so they fill one after another.
 */
using UnityEngine;

public class UILoadingBarSlider : MonoBehaviour {
    public UISlider loadingBarSlider0;
    public UISlider loadingBarSlider1;
    public UISlider loadingBarSlider2;
    public UISlider loadingBarSlider3;

    /// <summary>
    /// Each earlier slider is set to 1 and each later one to 0. For example, progress 0.6 gives
    /// slider0 and slider1 the value 1, slider2 (0.6-0.5)/0.25 = 0.4 and slider3 0. Progress of 1
    /// or more fills all four.
    /// </summary>
    public void SetLoadingProgress(float progress) {
        if (progress < 0.25f) {
            loadingBarSlider0.value = progress/0.25f;
            loadingBarSlider1.value = 0;
            loadingBarSlider2.value = 0;
            loadingBarSlider3.value = 0;
        }
        else {
            loadingBarSlider0.value = 1;
            if (progress < 0.5f) {
                loadingBarSlider1.value = (progress - 0.25f)/0.25f;
                loadingBarSlider2.value = 0;
                loadingBarSlider3.value = 0;
            }
            else {
                loadingBarSlider1.value = 1;
                if (progress < 0.75) {
                    loadingBarSlider2.value = (progress - 0.5f)/0.25f;
                    loadingBarSlider3.value = 0;
                }
                else {
                    loadingBarSlider2.value = 1;
                    if (progress < 1) {
                        loadingBarSlider3.value = (progress - 0.75f)/0.25f;
                    }
                    else {
                        loadingBarSlider3.value = 1;
                    }
                }
            }
        }
    }
}
