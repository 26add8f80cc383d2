/*
 * The stars that fly in one after another on the battle win panel and the new hero panel. Show
 * flies the first count stars from the start point to their places, flyTime seconds each, and then
 * calls onEnd; AllGoToEnd puts the first count stars in their places at once (the panel is skipped).
 */
using System;
using System.Collections;
using UnityEngine;

public class FlyStarAnimComponent : MonoBehaviour
{
    // The stars, each already standing in its place under this object.
    public GameObject[] stars;

    // Where each star flies from.
    public Transform startPoint;

    public float flyTime = 0.3f;

    private Vector3[] mEndPos;

    private Action mOnEnd;

    public void Show(int count, Action onEnd = null)
    {
        InitEndPos();
        StopAllCoroutines();
        mOnEnd = onEnd;
        HideAll();
        StartCoroutine(FlyStars(Mathf.Min(count, StarNum())));
    }

    public void AllGoToEnd(int count)
    {
        InitEndPos();
        StopAllCoroutines();
        mOnEnd = null;
        HideAll();
        for (int i = 0; i < Mathf.Min(count, StarNum()); i++)
        {
            stars[i].SetActive(true);
            stars[i].transform.localPosition = mEndPos[i];
        }
    }

    private IEnumerator FlyStars(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject star = stars[i];
            Vector3 from = startPoint != null ? transform.InverseTransformPoint(startPoint.position) : mEndPos[i];
            star.transform.localPosition = from;
            star.SetActive(true);
            float time = 0f;
            while (time < flyTime)
            {
                time += Time.deltaTime;
                star.transform.localPosition = Vector3.Lerp(from, mEndPos[i], Mathf.Clamp01(time / flyTime));
                yield return null;
            }
            star.transform.localPosition = mEndPos[i];
        }
        if (mOnEnd != null)
        {
            Action onEnd = mOnEnd;
            mOnEnd = null;
            onEnd();
        }
    }

    private int StarNum()
    {
        return stars == null ? 0 : stars.Length;
    }

    // The places are taken once, before any star has moved.
    private void InitEndPos()
    {
        if (mEndPos != null)
        {
            return;
        }
        mEndPos = new Vector3[StarNum()];
        for (int i = 0; i < mEndPos.Length; i++)
        {
            mEndPos[i] = stars[i].transform.localPosition;
        }
    }

    private void HideAll()
    {
        for (int i = 0; i < StarNum(); i++)
        {
            stars[i].SetActive(false);
        }
    }
}
