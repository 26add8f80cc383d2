/*
 * Drives a black overlay from clear to opaque and back. It fires OnFadeOut once fully black and
 * OnFadeIn once clear again, then hides itself and drops both callbacks.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
	public delegate void FadeFinish();
	public FadeFinish OnFadeIn = null;
	public FadeFinish OnFadeOut = null;

	UISprite mFadeSprite = null;
	float mFadeSpeed = 2f;
	float mFadeAlpha = 1f;
	float mLastFadeAlpha = 1f;

	public enum FadeStatus
	{
		Paused,
		FadeIn,
		FadeWaiting,
		FadeOut,
	}

	FadeStatus mStatus = FadeStatus.FadeIn;
	// Use this for initialization
	void Start()
	{
		StartFade();
	}

	// Update is called once per frame
	void Update()
	{
		switch (mStatus)
		{
			case FadeStatus.FadeIn:
				// At 2 alpha per second each half takes about 0.5 s; FadeIn here means darkening.
				mFadeAlpha += mFadeSpeed * Time.deltaTime;
				break;
			case FadeStatus.FadeWaiting:
				mStatus = FadeStatus.FadeOut;
				break;
			case FadeStatus.FadeOut:
				mFadeAlpha -= mFadeSpeed * Time.deltaTime;
				break;
		}

		// Alpha is clamped at 1 and stays there for this frame and the next one, the waiting
		// frame, before it starts falling.
		if (mFadeAlpha > 1)
		{
			mStatus = FadeStatus.FadeWaiting;
			mFadeAlpha = 1;
			FadeOut();
		}

		if (mFadeAlpha < 0)
		{
			mFadeAlpha = 0;
			FadeIn();
		}

		if (mFadeSprite != null)
		{
			mFadeSprite.alpha = mFadeAlpha;
		}
	}

	void FixedUpdate()
	{

	}

	public void StartFade()
	{
		if (mFadeSprite == null)
		{
			// The BlackMask child is looked up only once. Since Start runs once, each later fade
			// needs its own StartFade call.
			mFadeSprite = transform.Find("BlackMask").GetComponent<UISprite>();
		}
		mFadeAlpha = 0f;
		mLastFadeAlpha = 0f;
		mFadeSprite.alpha = 0f;
		mStatus = FadeStatus.FadeIn;
		this.gameObject.SetActive(true);
	}

	void FadeOut()
	{
		if (OnFadeOut != null)
		{
			OnFadeOut();
		}
	}

	void FadeIn()
	{
		if (OnFadeIn != null)
		{
			OnFadeIn();
		}
		OnFadeIn = null;
		OnFadeOut = null;
		this.gameObject.SetActive(false);
	}
}
