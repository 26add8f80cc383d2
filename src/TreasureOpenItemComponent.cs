/*
 * Plays the reward reveal after a chest opens. Init shuffles the award list in place and starts
 * ShowItem, which fills the slot children of cItem one at a time. Each slot gets a hidden
 * TreasureItem clone, and a spinning placeholder flies to it; FlyCallBack removes the placeholder
 * and reveals the slot. Skip makes the remaining slots appear at once, and Return clears the
 * slots, hides this panel and calls CloseOpenBox, with the owner's isSend flag blocking buttons
 * meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class TreasureOpenItemComponent : MonoBehaviour {
    public GameObject cItem;
    public GameObject m_itemPrefab;
    public GameObject m_skip;
    public GameObject m_vagueObj;
    public GameObject m_ReturnBtn;
    private TreasureDrawCardWndComponent m_TreasureDrawCardWndComp;
    private GameObject vagueClone;

    /// <summary>
    /// This is the same list instance as the owner's mTreasureAwardsList, so the shuffle in Init
    /// reorders the owner's list too.
    /// </summary>
    private List<IdCount> itemList;
    private int curItemIndex;
    private bool isSkip;

    void Start ()
    {
        UIEventListener.Get(m_skip.gameObject).onClick = onClickSkip;
        if(m_ReturnBtn != null)
        {
            UIEventListener.Get(m_ReturnBtn).onClick = onClickReturn;
            m_ReturnBtn.gameObject.SetActive(false);
        }
    }
    public void Init(TreasureDrawCardWndComponent treasureDrawCardWndComp, List<IdCount> itemlist)
    {
        m_TreasureDrawCardWndComp = treasureDrawCardWndComp;
        isSkip = false;
        itemList = itemlist;
        // RandomSort reads itemList, so the shuffled copy must be built before the list is cleared
        // and refilled.
        List<IdCount> randomList = RandomSort();
        itemList.Clear();
        itemList.AddRange(randomList);
        m_ReturnBtn.gameObject.SetActive(false);
        StartCoroutine(ShowItem(true));

    }
    /// <summary>
    /// 随机打散列表
    /// </summary>
    private List<IdCount> RandomSort()
    {
        List<IdCount> resultList = new List<IdCount>();

        List<int> indexList = new List<int>();
        for (int i = 0; i < itemList.Count; i++)
        {
            indexList.Add(i);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            // Integer Random.Range excludes its upper bound, so this picks one of the remaining
            // positions. For example, with indexList [0,1,2] a pick of 1 adds item 1 and leaves
            // [0,2]; removing by value is fine because each position appears once.
            int randomIndex = UnityEngine.Random.Range(0, indexList.Count);
            resultList.Add(itemList[indexList[randomIndex]]);
            indexList.Remove(indexList[randomIndex]);
        }
        return resultList;
    }


    private IEnumerator ShowItem(bool isShow, bool isClose = false)
    {
        for (int i = 0; i < cItem.transform.childCount; i++)
        {
            // Items beyond the number of slot children are not shown, so 10 awards with 8 slots
            // show the first 8 of the shuffled list.
            if (i >= itemList.Count)
            {
                break;
            }
            if (isShow)
            {
                GameObject itemClone = NGUITools.AddChild(cItem.transform.GetChild(i).gameObject, m_itemPrefab);
                itemClone.SetActive(true);
                itemClone.GetComponent<TreasureItem>().Init((int)itemList[i].id, (int)itemList[i].count);
                // The slot stays hidden until its placeholder lands. curItemIndex is set before
                // Fly so that FlyCallBack reveals this slot, and the 0.5s wait outlasts the 0.4s
                // flight.
                cItem.transform.GetChild(i).gameObject.SetActive(false);
                curItemIndex = i;
                if (isSkip)
                {
                    cItem.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    Fly(new Vector3(0, -50, 0), cItem.transform.GetChild(i).transform.localPosition);
                    yield return new WaitForSeconds(0.5f);
                }
            }
            else
            {
                // On the clear path, isSend stays raised while each slot's first child, the
                // TreasureItem clone, is destroyed, so Return cannot start a second clear.
                m_TreasureDrawCardWndComp.isSend = true;
                Transform item = cItem.transform.GetChild(i).GetChild(0);
                if (item != null)
                {
                    DestroyImmediate(item.gameObject);
                }
            }
        }
        yield return new WaitForSeconds(0.1f);
        // On close, the panel hides, the owner restores the closed chest, and isSend drops so a
        // new open request can be sent.
        if (isClose)
        {
            this.gameObject.SetActive(false);
            m_TreasureDrawCardWndComp.CloseOpenBox();
            m_TreasureDrawCardWndComp.isSend = false;
        }
        if (isShow)
        {
            m_TreasureDrawCardWndComp.isSend = false;
        }
        // The return button appears once all slots are filled; skip has already shown it, and it
        // isn't needed on close.
        if (!isSkip && !isClose)
        {
            m_ReturnBtn.gameObject.SetActive(true);
        }

    }

    public void SetItemActive()
    {
        cItem.transform.GetChild(curItemIndex).gameObject.SetActive(true);
    }

    private void onClickReturn(GameObject obj)
    {
        // Ignored while a fill or clear is running, that is, while isSend is true.
        if (!m_TreasureDrawCardWndComp.isSend)
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            StartCoroutine(ShowItem(false, true));
        }
    }

    private void onClickSkip(GameObject obj)
    {
        isSkip = true;
        m_ReturnBtn.gameObject.SetActive(true);
    }

    public void Fly(Vector3 from, Vector3 to)
    {
        Game.GetAudioManager().PlayUIAudio(700008, 0);
        // A placeholder is created only if none exists; FlyCallBack destroys it, so each flight
        // normally starts with a new one at `from`.
        if (vagueClone == null)
        {
            vagueClone = NGUITools.AddChild(this.gameObject, m_vagueObj);
            vagueClone.name = "modelItem(Clone)";
            vagueClone.transform.localPosition = from;
            vagueClone.SetActive(true);
        }
        // Tweens are added once per placeholder. The curve runs from 0 to 1 with a flat start and
        // a steep end, so the motion speeds up into the slot.
        if (vagueClone.GetComponent<TweenPosition>() == null)
        {
            TweenPosition tween = vagueClone.AddComponent<TweenPosition>();

            Keyframe[] ks = new Keyframe[2];
            ks[0] = new Keyframe(0, 0);
            ks[0].inTangent = 0;
            ks[0].outTangent = 0;
            ks[1] = new Keyframe(1, 1);
            ks[1].inTangent = 2f;
            ks[1].outTangent = 2f;
            tween.animationCurve = new AnimationCurve(ks);
            tween.from = from;
            tween.to = to;
            tween.duration = 0.4f;
            tween.ignoreTimeScale = false;
            // FlyCallBack is bound by name through EventDelegate, so renaming that method breaks
            // the callback; it fires when this 0.4s position tween ends, before the 0.5s rotation
            // and scale tweens finish.
            EventDelegate eventDelegate = new EventDelegate();
            eventDelegate.target = this;
            eventDelegate.methodName = "FlyCallBack";
            tween.onFinished.Add(eventDelegate);
        }
        if (vagueClone.GetComponent<TweenRotation>() == null)
        {
            TweenRotation tween = vagueClone.AddComponent<TweenRotation>();
            Keyframe[] ks = new Keyframe[2];
            ks[0] = new Keyframe(0, 0);
            ks[0].inTangent = 0;
            ks[0].outTangent = 0;
            ks[1] = new Keyframe(1, 1);
            ks[1].inTangent = 2f;
            ks[1].outTangent = 2f;
            tween.animationCurve = new AnimationCurve(ks);
            tween.from = new Vector3(0, 0, 1);
            tween.to = new Vector3(0, 0, 360);
            tween.duration = 0.5f;
            tween.ignoreTimeScale = false;
            tween.style = UITweener.Style.Loop;
        }

        if (vagueClone.GetComponent<TweenScale>() == null)
        {
            TweenScale tween = vagueClone.AddComponent<TweenScale>();
            Keyframe[] ks = new Keyframe[2];
            ks[0] = new Keyframe(0, 0);
            ks[0].inTangent = 0;
            ks[0].outTangent = 0;
            ks[1] = new Keyframe(1, 1);
            ks[1].inTangent = 2f;
            ks[1].outTangent = 2f;
            tween.animationCurve = new AnimationCurve(ks);
            tween.to = new Vector3(2, 2, 2);
            tween.from = new Vector3(1, 1, 1);
            tween.duration = 0.5f;
            tween.ignoreTimeScale = false;
        }
    }

    private void FlyCallBack()
    {
        if (vagueClone != null)
        {
            DestroyImmediate(vagueClone);
            vagueClone = null;
        }
        SetItemActive();
    }

}
