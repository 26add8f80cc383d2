/*
 * Shakes a transform up and down around a start height, with a peak that falls linearly from a
 * maximum toward minAmplitude over a fixed number of half cycles. It moves only when the owner
 * calls DoUpdate, since Unity never calls that method itself. DoShake records the start time,
 * start height and finish callback. DoUpdate derives the offset from elapsed time and, once the
 * half cycles run out, restores the height and invokes the callback. Start must have run first, or
 * both methods do nothing.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public delegate void CameraShakeFinishDelegate (object userData);
	
	private CameraShakeFinishDelegate mCamShakeFinishDel = null;
	private object mCamShakeFinishUserData = null;
	private float mHalfCycleTime = 0.0f;
	/// <summary>
	/// Twice the requested cycle count, so each half cycle swings to one side only.
	/// </summary>
	private int mTotalHalfCycleCount = 0;
	
	public float minAmplitude = 0.0f;
	private bool mInited = false;
	private float mMaxAmplitude = 0.0f;
	private bool mIsShaking = false;
	private float mStartTime = 0.0f;
	private float mStartPosY = 0.0f;
	private Transform mCachedTrans = null;
	
	private Vector3 mTmpVec3 = new Vector3();
	private Vector3 selfvec = new Vector3();

	private void Start()
	{
		mInited = true;
		mIsShaking = false;
		mCachedTrans = transform;
	}

	/// <summary>
	/// Drops the callback and shaking flag but leaves the transform where it is.
	/// </summary>
	public void Restore()
	{
		mCamShakeFinishDel = null;
		mCamShakeFinishUserData = null;
		mIsShaking = false;
	}

	public bool isShaking
	{
		get {return mIsShaking;}
	}

	public void DoUpdate()
	{
		if(!mInited)
			return;
		if(mIsShaking)
		{
			float time = Time.time - mStartTime;
			// With half cycles of 0.25 s and 0.8 s elapsed, total is 3.2, which is inside half
			// cycle 3.
			float total = time / mHalfCycleTime;
			if(total > mTotalHalfCycleCount)
			{
				mIsShaking = false;
				mTmpVec3 = mCachedTrans.position;
				mTmpVec3.y = mStartPosY;
				mCachedTrans.position = mTmpVec3;
				
				if(null != mCamShakeFinishDel)
					mCamShakeFinishDel(mCamShakeFinishUserData);
				// Resets the whole local position saved by the last DoShake, and runs after the
				// callback.
				transform.localPosition = selfvec;
				return;
			}
			
			int halfCyCleIdx = (int)total;
			float percent = (float)halfCyCleIdx / mTotalHalfCycleCount;
			// With a max of 2, a min of 0 and 4 half cycles, index 1 gives 1.5, which the odd
			// index turns into -1.5.
			float halfCyCleAmplitude = mMaxAmplitude - (mMaxAmplitude - minAmplitude) * percent;
			if(0 != halfCyCleIdx % 2)
				halfCyCleAmplitude = -halfCyCleAmplitude;
			
			float amplitudeFrom = 0.0f;
			float amplitudeTo = 0.0f;
			float diffPercentFrom = total - halfCyCleIdx;
			// The offset rises linearly from 0 to the peak at mid half cycle, then falls back to
			// 0.
			if(diffPercentFrom < 0.5f)
			{
				amplitudeFrom = halfCyCleAmplitude;
				amplitudeTo = 0.0f;
				percent = diffPercentFrom / 0.5f;
			}
			else
			{
				amplitudeFrom = 0.0f;
				amplitudeTo = halfCyCleAmplitude;
				percent = (diffPercentFrom - 0.5f) / 0.5f;
			}
			
			float amplitudeCur = (amplitudeFrom - amplitudeTo) * percent + amplitudeTo;

			mTmpVec3 = mCachedTrans.position;
			mTmpVec3.y = amplitudeCur + mStartPosY;
			mCachedTrans.position = mTmpVec3;
		}
	}

	/// <summary>
	/// Restores only Y and keeps the stored callback.
	/// </summary>
	public void StopAllWaitings(bool callDelegate)
	{
		if(mIsShaking)
		{
			mIsShaking = false;
			mTmpVec3 = mCachedTrans.position;
			mTmpVec3.y = mStartPosY;
			mCachedTrans.position = mTmpVec3;
			if(callDelegate && null != mCamShakeFinishDel)
				mCamShakeFinishDel(mCamShakeFinishUserData);
		}
	}

	public void DoShake(float maxAmplitude, float cycleTime, int totalCycleCount, 
		CameraShakeFinishDelegate camShakeFinishDel, object userData)
	{
		if(!mInited)
			return;
		
		float maxMplitude = 0.0f;
		float halfCycleTime = 0.0f;
		int totalHalfCycleCount = 0;
		// The merged shake takes the larger amplitude, the shorter half cycle and more half
		// cycles, and the old callback fires.
		if(mIsShaking)
		{
			mIsShaking = false;
			mTmpVec3 = mCachedTrans.position;
			mTmpVec3.y = mStartPosY;
			mCachedTrans.position = mTmpVec3;
			
			maxMplitude = maxAmplitude > mMaxAmplitude ? maxAmplitude : mMaxAmplitude;
			float halfCTime = cycleTime * 0.5f;
			halfCycleTime = halfCTime < mHalfCycleTime ? halfCTime : mHalfCycleTime;
			int totalHCount = totalCycleCount * 2;
			totalHalfCycleCount = totalHCount > mTotalHalfCycleCount ? totalHCount : mTotalHalfCycleCount;
			
			if(null != mCamShakeFinishDel)
				mCamShakeFinishDel(mCamShakeFinishUserData);
		}
		else
		{
			maxMplitude = maxAmplitude;
			halfCycleTime = cycleTime * 0.5f;
			totalHalfCycleCount = totalCycleCount * 2;
		}
		
		mIsShaking = true;
		
		mMaxAmplitude = maxMplitude;
		mHalfCycleTime = halfCycleTime;
		mTotalHalfCycleCount = totalHalfCycleCount;
		mStartTime = Time.time;
		// Both read after the Y restore, so a merged shake stays centred on the original height
		// and ends at the original position.
		selfvec = transform.localPosition;
		mStartPosY = mCachedTrans.position.y;
		mCamShakeFinishDel = camShakeFinishDel;
		mCamShakeFinishUserData = userData;
	}
}
