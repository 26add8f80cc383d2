/*
 * Frame-rate counter Game adds on desktop builds when GameEntry.showFPS is set: fps is the number of
 * frames over the last half second of unscaled time.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	public float fps = 0f;
	private float mLastInterval;
	private int mFrames = 0;

	void Start()
	{
		mLastInterval = Time.realtimeSinceStartup;
		mFrames = 0;
	}

	void Update()
	{
		++mFrames;
		float now = Time.realtimeSinceStartup;
		if (now > mLastInterval + updateInterval)
		{
			fps = mFrames / (now - mLastInterval);
			mFrames = 0;
			mLastInterval = now;
		}
	}
}
