/*
 * A one-shot timer added to a GameObject: Init starts it, and the callback runs once after the
 * given seconds. The component stays on the object; callers remove it themselves.
 */
using UnityEngine;

public class TimeDelay : MonoBehaviour
{
    public delegate void Callback();

    private float mDelay;
    private Callback mCallback;
    private bool mRunning;

    public void Init(float delay, Callback callback)
    {
        mDelay = delay;
        mCallback = callback;
        mRunning = true;
    }

    void Update()
    {
        if (!mRunning)
        {
            return;
        }
        mDelay -= Time.deltaTime;
        if (mDelay <= 0f)
        {
            mRunning = false;
            if (mCallback != null)
            {
                mCallback();
            }
        }
    }
}
