/*
 * Pulses a voice icon's width between Min and Max on a fixed timer while Play is true, and holds
 * it at Min while Play is false.
 */
using UnityEngine;

public class UIVoiceIcon : MonoBehaviour
{

    public bool Play; //语音动画触发
    public int Min;//宽度缩小区间
    public int Max;//宽度扩大区间
    private UISprite spr; //语音动画ICON
    private bool add;//扩大语音动画
    // Use this for initialization
    void Start()
    {
        spr = GetComponent<UISprite>();
        add = true;
        // Runs every 0.05 s, which is 20 ticks per second. At 2 px per tick, a pulse from Min 20
        // to Max 40 takes 10 ticks, about 0.5 s.
        InvokeRepeating("fiveSecondRun", 0, 0.05f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void fiveSecondRun()
    {
        if (Play)
        {
            if (add)
            {
                // The tick that reaches a bound only flips the direction, so the width pauses for
                // one tick at each end.
                if (spr.width <Max)
                {
                    spr.SetDimensions(spr.width + 2, spr.height);
                }
                else
                {
                    add = false;
                }
            }
            else
            {
                if (spr.width > Min)
                {
                    spr.SetDimensions(spr.width - 2, spr.height);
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
