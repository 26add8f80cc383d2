/*
 * Pulses a voice icon's height between Min and Max at sd pixels per second, scaled by frame time.
 * The height is driven by the float accumulator fla, which starts at Min.
 */
using UnityEngine;

public class UIVoiceIcon1 : MonoBehaviour
{
    public float sd;
    public bool Play; //语音动画触发
    public int Min;//宽度缩小区间
    public int Max;//宽度扩大区间
    private UISprite spr; //语音动画ICON
    private bool add;//扩大语音动画
    private float fla;
    // Use this for initialization
    void Start()
    {
        spr = GetComponent<UISprite>();
        add = true;
        // fla keeps fractional growth between frames. The height is truncated from it, so a small
        // sd still moves the sprite over several frames.
        fla = Min;

    }

    // Update is called once per frame
    void Update()
    {
        if (Play)
        {
            if (add)
            {
                if (spr.height < Max)
                {
                    // With sd 40 and deltaTime 0.02, fla grows by 0.8 per frame, so the integer
                    // height goes up by one roughly every other frame.
                    fla = fla + (sd * Time.deltaTime);
                }
                else
                {
                    add = false;
                }
                spr.SetDimensions(spr.width, (int)fla);
                
            }
            else
            {

                if (spr.height > Min)
                {
                    fla = fla - (sd * Time.deltaTime);
                }
                else
                {
                    add = true;
                }
                spr.SetDimensions(spr.width, (int)fla);
            }
        }
        else
        {
            // While Play is off, this sets the width, not the height, to Min, and fla keeps its
            // last value.
            spr.SetDimensions(Min, spr.height);
        }
    }
    /// <summary>
    /// Fixed-step variant: each call moves the height by 2 px and flips direction at Min and Max.
    /// </summary>
    void fiveSecondRun()
    {
        if (Play)
        {
            if (add)
            {
                if (spr.height < Max)
                {
                    spr.SetDimensions(spr.width, spr.height + 2);
                }
                else
                {
                    add = false;
                }
            }
            else
            {
                if (spr.height > Min)
                {
                    spr.SetDimensions(spr.width, spr.height - 2);
                }
                else
                {
                    add = true;
                }
            }
        }
        else
        {
            spr.SetDimensions(Min, spr.height);
        }
    }
}
