/*
 * Lays out a row of SkillIcon children centered on this object and cycles one enlarged icon
 * through the active ones. SetActiveCount shows the first count icons and aligns them. MoveToNext
 * shrinks the current big icon and grows the next with timed scales, and Update realigns every
 * frame while they animate. ScaleFinish waits for both finishes before realigning and raising
 * changeToBigFinishDel. Init must run first, since it initialises each icon and resets all scales.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class SkillIconList : MonoBehaviour
    {
        // 变大动画结束
        public delegate void ChangeToBigFinishDelegate();
        public event ChangeToBigFinishDelegate changeToBigFinishDel;


        public List<SkillIcon> skillIconList;
        public UIProgressBar angerProgressBar;

        /// <summary>
        /// Number of leading entries in skillIconList that are shown and laid out.
        /// </summary>
        private int mActiveCount;
        /// <summary>
        /// -1 means no icon is enlarged.
        /// </summary>
        private int mBigIconIdx;
        public float bigScale;
        public float changeTime;
        private bool mIsChanging;
        /// <summary>
        /// Counts finished scales during a change; the change completes at 2.
        /// </summary>
        private int mScaleFinishCount;


        #region Function

        public void Init()
        {
            for(int i = 0; i < skillIconList.Count; i++)
            {
                skillIconList[i].Init();
            }

            DoReset();
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void SetAngerProgress(int anger, int maxAnger)
        {
            // Zero anger fades the bar out and leaves its value untouched. Otherwise value is the
            // ratio, e.g. 30 of 120 gives 0.25.
            if(anger == 0)
            {
                angerProgressBar.alpha = 0.0f;
            }
            else
            {
                angerProgressBar.value = (float)anger / (float)maxAnger;
                angerProgressBar.alpha = 1.0f;
            }
        }

        void Update()
        {
            if(mIsChanging)
            {
                Align();
            }
        }

        private void Align()
        {
            float totalWidth = 0;
            for(int i = 0; i < mActiveCount; i++)
            {
                totalWidth += skillIconList[i].GetWidth();
            }

            // Centering example: widths 100, 150 and 100 give a total of 350, a start of -175 and
            // centers at -125, 0 and 125.
            float startPosX = -totalWidth * 0.5f;
            for (int i = 0; i < mActiveCount; i++)
            {
                float width = skillIconList[i].GetWidth();
                skillIconList[i].SetPosX(startPosX + width * 0.5f);
                startPosX += width;
            }
        }

        public void DoReset()
        {
            for(int i = 0; i < skillIconList.Count; i++)
            {
                skillIconList[i].SetScale(1.0f);
            }
            mBigIconIdx = -1;
            mIsChanging = false;
            mScaleFinishCount = 0;
        }

        public void SetActiveCount(int count)
        {
            int totalCount = skillIconList.Count;
            for(int i = 0; i < count; i++)
            {
                skillIconList[i].SetActive(true);
            }
            for(int i = count; i < totalCount; i++)
            {
                skillIconList[i].SetActive(false);
            }

            mActiveCount = count;

            Align();
        }

        public void SetIconPic(int idx, string iconPic)
        {
            skillIconList[idx].SetIcon(iconPic);
        }

        void ScaleFinish(object userData)
        {
            mScaleFinishCount++;
            // Both the shrinking icon and the growing icon call back here; the second call ends
            // the change.
            if(mScaleFinishCount == 2)
            {
                mIsChanging = false;
                mScaleFinishCount = 0;

                Align();
                if(changeToBigFinishDel != null)
                {
                    changeToBigFinishDel();
                }
            }
        }

        public void SetFirstBigScale()
        {
            if(mActiveCount > 0)
            {
                mBigIconIdx = 0;
                skillIconList[0].SetScale(bigScale);
                Align();
            }
        }

        public void MoveToNext()
        {
            if (mActiveCount == 0)
            {
                return;
            }

            // A call made while a change is still animating finishes it instantly: both icons jump
            // to their final scales and the row realigns at once.
            bool needFinish;
            if(mIsChanging)
            {
                needFinish = true;
                mIsChanging = false;
                mScaleFinishCount = 0;
            }
            else
            {
                needFinish = false;
                mIsChanging = true;
            }

            if(mActiveCount > 1 && mBigIconIdx != -1)
            {
                if(needFinish)
                {
                    skillIconList[mBigIconIdx].SetScale(1.0f);
                }
                else
                {
                    skillIconList[mBigIconIdx].StartScale(1.0f, changeTime, ScaleFinish, null);
                }
            }
            else if(!needFinish)
            {
                // With one icon, or no previous big icon, only one scale will report back, so the
                // count is pre-seeded to 1.
                mScaleFinishCount = 1;
            }

            // Wraps around. From -1 it goes to 0, and with 3 active icons index 2 wraps to 0.
            mBigIconIdx = (mBigIconIdx + 1) % mActiveCount;

            if(needFinish)
            {
                skillIconList[mBigIconIdx].SetScale(bigScale);
            }
            else
            {
                skillIconList[mBigIconIdx].StartScale(bigScale, changeTime, ScaleFinish, null);
            }

            if(needFinish)
            {
                Align();
            }
        }
        #endregion
    }

}
