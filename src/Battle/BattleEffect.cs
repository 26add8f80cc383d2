/*
 * Controls the lifetime and optional flight of one spawned battle effect object. Init must run
 * first: it records the lifetime, the destroy callback and the cached transform, and until then
 * Update does nothing. On each frame Update either ends the effect once its lifetime has passed,
 * or advances a move started by MoveTo along a straight line or a parabola. When the move reaches
 * its target, Update raises effectMoveFinishEvent and then destroys the object. Every ending goes
 * through DoDestroy, which runs the destroy callback, detaches the object and destroys it.
 */
using UnityEngine;
using System;

namespace Battle
{
    [Serializable]
    public class BattleEffect : MonoBehaviour
    {
        public TimeEvent[] timeEventArr;        //时间事件数组
        public Transform UImodeladd;

        public delegate void EffectMoveFinishDelegate(BattleEffect effect, object userData);//移动结束后回调
        public event EffectMoveFinishDelegate effectMoveFinishEvent;

        public delegate void EffectDestroyDelegate(BattleEffect effect, object userData);//待销毁
        private EffectDestroyDelegate mEffectDestroyDel;
        private object mDestroyUserData;

        /// <summary>
        /// When true, the lifetime check is skipped. The effect then lives until it is destroyed
        /// another way, for example when a move ends.
        /// </summary>
        private bool mIsForever;    //生命周期
        private float mFinishTime;  //生命周期结束时间
        private bool mFinished;     //特效生命周期是否结束 

        protected Transform mCachedTransorm;    //transform缓存

        private bool mIsMoving = false;         //特效是否在位移中

        private MoveMode mMoveMode;
        //抛物线相关参数
        private Vector3 mForwardSpeedVec3;      //水平方向的速度        
        private Vector3 mNormForward;           //方向
        private float mAccY;                    //y方向的加速度
        private float mInitYSpeed;              //y方向的初始速度

        //直线相关参数
        private Vector3 mMovingStartPos;
        private Vector3 mMovingTranslate;

        private float mMovingTotalTimeSpan;     //运动总共的时间段
        private float mMovingStartTime;         //开始位移的时间点

        private System.Object mMovingUserData;  //用户数据


        private bool mInited = false;           //特效是否初始化过

        /// <summary>
        /// Scratch vector that holds the parabola offset from the start point during Update.
        /// </summary>
        private Vector3 mTmpVec3 = Util.zeroVec3;

        /// <summary>
        /// 相关初始化
        /// </summary>
        public void Init(float lifeTime, bool isForever, EffectDestroyDelegate del, object effectDestroyUserData)
        {
            // A second Init without an UnInit in between is ignored, so the first lifetime and
            // destroy callback stay in force.
            if (mInited)
            {
                return;
            }
            mIsForever = isForever;
            if (!isForever)
            {
                // Lifetime is measured from the moment Init runs. With lifeTime 2 at Time.time 10,
                // the effect ends on the first frame after 12.
                mFinishTime = Time.time + lifeTime;
            }

            mFinished = false;
            mCachedTransorm = this.transform;

            mIsMoving = false;
            mEffectDestroyDel = del;
            mDestroyUserData = effectDestroyUserData;

            mInited = true;

            //眩晕中专用特效(固定的当前显隐状态)
            if (null != gameObject && gameObject.name == "HitEffect23042HitEffect23042(Clone)")
            {
                if (BattleHudSys.BattleDebugSign)
                    Debug.Log("开始隐身");
                transform.parent.parent.GetComponent<BattleActor>().SetMesh(true);
                transform.parent.parent.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            }
        }

        /// <summary>
        /// 参数重置
        /// </summary>
        public void UnInit()
        {
            // Clearing mInited lets the same component be initialised again with a new lifetime.
            // The destroy callback and the move data are left in place until the next Init and
            // MoveTo replace them.
            if (!mInited)
            {
                return;
            }
            mIsMoving = false;
            mFinished = false;
            mInited = false;
        }

        void Update()
        {
            if (!mInited)
                return;

            if (mFinished)
                return;

            bool isInLife = false;
            float curTime = Time.time;

            if (mIsForever)
            {
                isInLife = true;
            }
            else if (curTime > mFinishTime)
            {
                EffectLifeFinish();
                mFinished = true;
                isInLife = false;
                return;
            }
            else
            {
                isInLife = true;
            }

            if (isInLife)             //还在有效期内
            {
                if (mIsMoving)
                {
                    switch (mMoveMode)
                    {
                        case MoveMode.StraightLine:
                        {
                            // This is the normalised progress. With a 6-unit path at speed 3 the
                            // span is 2 s, so 1 s after the start t is 0.5 and the effect sits
                            // halfway.
                            float t = (curTime - mMovingStartTime) / mMovingTotalTimeSpan;
                            if (t < 1.0f)
                            {
                                mCachedTransorm.position = mMovingStartPos + mMovingTranslate * t;
                            }
                            else
                            {
                                // The last step snaps exactly onto the target instead of
                                // overshooting it. It then marks the move done, so the finish
                                // handling below runs in this same frame.
                                mIsMoving = false;
                                mCachedTransorm.position = mMovingStartPos + mMovingTranslate;
                            }
                            break;
                        }
                        case MoveMode.Parabola:
                        {
                            float t = curTime - mMovingStartTime;
                            // Time is clamped to the span so that the final frame lands on the
                            // computed end point.
                            if (t >= mMovingTotalTimeSpan)
                            {
                                t = mMovingTotalTimeSpan;
                                mIsMoving = false;
                            }
                            //1.位置更新  
                            float height = mInitYSpeed * t + 0.5f * mAccY * t * t;
                            Vector3 forword = mForwardSpeedVec3 * t;
                            mTmpVec3.Set(0.0f, height, 0.0f);
                            mTmpVec3 += forword;
                            mCachedTransorm.position = mMovingStartPos + mTmpVec3;

                            //2.方向更新
                            float speedY = mInitYSpeed + mAccY * t;
                            Vector3 curSpeedVec3 = Util.upVec3 * speedY;
                            Vector3 totalCurSpeedVec3 = mForwardSpeedVec3 + curSpeedVec3;
                            mCachedTransorm.rotation = Quaternion.LookRotation(totalCurSpeedVec3.normalized);
                            break;
                        }
                    }

                    if (!mIsMoving)
                    {
                        //完整的运动已经完成
                        if (effectMoveFinishEvent != null)
                        {
                            effectMoveFinishEvent(this, mMovingUserData);
                        }
                        EffectMoveFinish();
                    }
                }
            }
        }

        /// <summary>
        /// 特效生命周期结束
        /// </summary>
        private void EffectLifeFinish()
        {
            DoDestroy(true);
        }

        /// <summary>
        /// 特效移动结束
        /// </summary>
        private void EffectMoveFinish()
        {
            DoDestroy(true);
        }

        public void DoDestroy(bool callBackDestroyDelegate = true)
        {
            // Unity's overloaded equality makes this true when the component has already been
            // destroyed, so a second destroy request only logs a warning.
            if (this == null) 
            {
                Debug.LogWarning("this == null");
                return;
            }
            //眩晕中专用特效(固定的当前显隐状态)
            if (null != gameObject && gameObject.name == "HitEffect23042HitEffect23042(Clone)")
            {
                if(BattleHudSys.BattleDebugSign)
                    Debug.Log("眩晕消失");
                transform.parent.parent.localScale = Vector3.one;
                transform.parent.parent.GetComponent<BattleActor>().SetMesh(false);
            }

            // Passing false skips the destroy callback, so the owner can destroy the effect
            // without being notified.
            if (callBackDestroyDelegate && null != mEffectDestroyDel)
                mEffectDestroyDel(this, mDestroyUserData);

            if (null != mCachedTransorm)
            {
                // GameObject.Destroy only takes effect at the end of the frame. Detaching first
                // removes the object from its parent's hierarchy immediately.
                mCachedTransorm.parent = null;
            }

            GameObject.Destroy(gameObject);
        }

        //移动
        public void MoveTo(Vector3 destPos, MoveMode moveMode, float speed, float angleLerp, System.Object userData)
        {
            // Only one move can run at a time; calling again before the first move ends throws.
            if (mIsMoving)
            {
                throw new UnityException("Is Moving");
            }
            mMoveMode = moveMode;       //移动方式
            mMovingStartTime = Time.time;
            // This uses the transform cached by Init, so Init must run before MoveTo.
            mMovingStartPos = mCachedTransorm.position;
            mMovingTranslate = destPos - mMovingStartPos;

            switch (moveMode)
            {
                case MoveMode.StraightLine:
                {
                    Vector3 normDir = mMovingTranslate.normalized;
                    mCachedTransorm.rotation = Quaternion.LookRotation(normDir);
                    // Duration is distance divided by speed, so speed must be above zero.
                    mMovingTotalTimeSpan = mMovingTranslate.magnitude / speed;
                    break;
                }
                case MoveMode.Parabola:
                {
                    // This is the horizontal part of the displacement, and its direction is the
                    // flight's ground heading.
                    Vector3 seeLessenVec3 = mMovingTranslate;
                    seeLessenVec3.y = 0.0f;
                    mNormForward = seeLessenVec3.normalized;

                    // angleLerp tilts the launch direction from horizontal (0) toward straight up
                    // (1).
                    Vector3 tmpVec3 = Vector3.Lerp(mNormForward, Util.upVec3, angleLerp);
                    tmpVec3.Normalize();

                    mCachedTransorm.rotation = Quaternion.LookRotation(tmpVec3);
                    Vector3 curSpeedVec3 = tmpVec3 * speed;
                    //水平速度的模
                    float forwardSpeed = Vector3.Dot(curSpeedVec3, mNormForward);
                    mInitYSpeed = Vector3.Dot(curSpeedVec3, Util.upVec3);
                    //水平速度分量，求出水平运动时间t
                    mForwardSpeedVec3 = mNormForward * forwardSpeed;
                    mMovingTotalTimeSpan = seeLessenVec3.magnitude / forwardSpeed; //t
                    
                    //单位时间内垂直高度的变化量
                    float deltaY = mMovingTranslate.y;
                    // The acceleration is solved from deltaY = v0·T + ½·a·T², so the arc ends at
                    // the target height. Example: angleLerp 0.5, speed 10 and a level target 10
                    // units away give a launch direction of about (0.707, 0.707). Then v0 and the
                    // forward speed are about 7.07, T is about 1.414 s, and a = (0 − 7.07) / 0.707
                    // = −10.
                    mAccY = (deltaY / mMovingTotalTimeSpan - mInitYSpeed) / (0.5f * mMovingTotalTimeSpan);
                    break;
                }
            }

            mMovingUserData = userData;
            mIsMoving = true;
        }
    }


}
