/*
 * Renders a two-page book of snowman questions and answers for one of two question types, filling
 * each page's label table until a height budget is used up. Init loads the type's questions and
 * opens pages 1 and 2. handleBook fills a page by reusing its existing labels, and Recurtion
 * appends cloned labels while room remains; both advance a shared cursor and record in pageDic
 * where the next page starts. The paging buttons run the effec coroutine, which fades the tables,
 * redraws a spread and moves pageIdTemp by two. Switching type saves the current state into one
 * TempTypeData and then restores the other, or calls Init if the other was never loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class SnowManBookWndComponent : MonoBehaviour
{
    /// <summary>
    /// Height budget for one page: each shown label adds its height plus 5, and a label that brings
    /// the total to this value or more is hidden and left for the next page. Example: 40-high
    /// labels add 45 each, so eight fit (360) and the ninth (405) moves on.
    /// </summary>
    private const int MAXLENGTH = 372;
    //page
    public GameObject m_leftObj;
    public GameObject m_rightObj;
    //tabel
    public UILabel m_labelQues;
    public UILabel m_labelAns;

    public GameObject m_sanguoBtn;
    public GameObject m_elopeBtn;
    public GameObject m_closeBtn;

    public GameObject m_pagingLeftBtn;
    public GameObject m_pagingRightBtn;

    public UISpriteAnimation m_animaObj;


    /// <summary>
    /// Questions of the current type keyed from 1 upward in the order DBStore yields them; a
    /// missing key marks the end of the book.
    /// </summary>
    private Dictionary<int, SnowmanQuestion> questionDic = new Dictionary<int, SnowmanQuestion>();
    /// <summary>
    /// Set before effec starts: true pages forward, false pages back.
    /// </summary>
    private bool rightToLeft;
    /// <summary>
    /// Becomes true once a page runs out of questions; paging right is refused with a tip while it
    /// is set.
    /// </summary>
    private bool isOver;
    /// <summary>
    /// Running height of the labels shown on the page being filled; handleBook resets it to 0 when
    /// it finishes.
    /// </summary>
    private int labelLength;
    //1:sanguo 2:elope
    private int curType;
    /// <summary>
    /// Highest page number whose starting cursor is stored in pageDic.
    /// </summary>
    private int pageId = 1;
    /// <summary>
    /// Number of the left page of the next spread forward. The visible spread is pageIdTemp - 2 and
    /// pageIdTemp - 1, so Init's value of 3 shows pages 1 and 2.
    /// </summary>
    private int pageIdTemp = 1;
    /// <summary>
    /// False while a page turn or a type load is under way; the click handlers return early until
    /// it is true again.
    /// </summary>
    private bool clickHandleOver = true;

    /// <summary>
    /// Cursor where a page begins: startDicID is the questionDic key, and lastIsAns true means the
    /// page opens with that entry's question, false with its answer.
    /// </summary>
    [System.Serializable]
    public class PageInfo
    {
        public int startDicID;
        public bool lastIsAns;
    };

    /// <summary>
    /// Maps a page number to its starting cursor; entries are added one page ahead as pages are
    /// filled.
    /// </summary>
    private Dictionary<int, PageInfo> pageDic = new Dictionary<int, PageInfo>();

    /// <summary>
    /// Saved state of one type, so switching tabs can restore its pages without rebuilding them.
    /// </summary>
    public class TempTypeData
    {
        public Dictionary<int, SnowmanQuestion> questionDic;
        public Dictionary<int, PageInfo> pageDic;

        /// <summary>
        /// Whether this state has been saved since the last Init with isFirst set; false makes the
        /// tab switch call Init instead of restoring.
        /// </summary>
        public bool hasGet;
        public bool isOver;
        public int pageId = 1;
        public int pageIdTemp = 1;
    };

    /// <summary>
    /// sanguoData holds type 1 and elopeData holds type 2 while the other type is shown.
    /// </summary>
    private TempTypeData sanguoData = new TempTypeData();
    private TempTypeData elopeData = new TempTypeData();


    /// <summary>
    /// Wires the two type tabs and the two paging buttons to their handlers.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(m_elopeBtn).onClick = onClickElope;
        UIEventListener.Get(m_sanguoBtn).onClick = onClickSanGuo;
        UIEventListener.Get(m_pagingLeftBtn).onClick = onClickPagingLeft;
        UIEventListener.Get(m_pagingRightBtn).onClick = onClickPagingRight;

    }

    /// <summary>
    /// Loads one type from scratch and shows pages 1 and 2. isFirst clears both saved states, so
    /// later tab switches reload instead of restoring. The cursor state is reset before handleBook
    /// runs, because handleBook needs labelLength at 0 and pageDic[1] present.
    /// </summary>
    public void Init(int type, bool isFirst)
    {
        if (isFirst)
        {
            sanguoData.hasGet = false;
            elopeData.hasGet = false;
        }

        curType = type;
        pageDic.Clear();
        int pageStartID = 1;
        questionDic.Clear();
        isOver = false;
        labelLength = 0;
        typeBtnState(type);

        // Renumbers the matching questions 1, 2, 3 and so on, so pages can step through them by
        // key.
        foreach (SnowmanQuestion que in DBStore.instance.SnowmanQuestionDic().Values)
        {
            if (que.Type == type)
            {
                questionDic[pageStartID] = que;
                ++pageStartID;
            }
        }

        int firstDic = 1;
        pageId = 1;
        bool lastIsAns = true;
        // Page 1 starts at question 1 and shows its question text first.
        pageDic[pageId] = new PageInfo() { startDicID = firstDic, lastIsAns = lastIsAns };
        pageIdTemp = pageId + 2;


        // Filling page 1 stores page 2's start, and filling page 2 stores page 3's, so this order
        // matters.
        handleBook(m_leftObj, 1);
        handleBook(m_rightObj, 2);

        // Also re-enables clicks after a tab switch that disabled them before calling Init.
        clickHandleOver = true;
    }


    /// <summary>
    /// Tints the current type's tab with (162, 132, 255) over 255 and resets the other tab to
    /// white.
    /// </summary>
    private void typeBtnState(int type)
    {
        if (type == 1)
        {
            m_elopeBtn.GetComponentInChildren<UISprite>().color = new UnityEngine.Color(1, 1, 1);
            m_sanguoBtn.GetComponentInChildren<UISprite>().color = new UnityEngine.Color(162f / 255, 132f / 255, 1f);
        }
        else
        {
            m_sanguoBtn.GetComponentInChildren<UISprite>().color = new UnityEngine.Color(1, 1, 1);
            m_elopeBtn.GetComponentInChildren<UISprite>().color = new UnityEngine.Color(162f / 255, 132f / 255, 1f);
        }
    }


    /// <summary>
    /// Fills the page object for page number pageid, whose entry must already exist in pageDic.
    /// Existing label children are reused first, in order. Each label shows either a question or
    /// its answer, and the cursor moves to the next question only after the answer fits. Children
    /// past the budget are hidden. Then the next page's start is stored, Recurtion appends labels
    /// for whatever still fits, and the table is re-laid out.
    /// </summary>
    private void handleBook(GameObject obj, int pageid)
    {
        UILabel page = PublicFunction.FindChildByNameInTager(obj, "page").GetComponent<UILabel>();
        page.text = "[b]-" + pageid + "-";
        int startDicID = pageDic[pageid].startDicID;
        bool lastIsAns = pageDic[pageid].lastIsAns;

        UITable tabel = PublicFunction.FindChildByNameInTager(obj, "Tabel").GetComponent<UITable>();
        // Without a table the page number is still set, but nothing is filled and labelLength is
        // left unchanged.
        if (tabel == null)
        {
            return;
        }
        for (int i = 0; i < tabel.transform.childCount; ++i)
        {
            UILabel label = tabel.transform.GetChild(i).GetComponent<UILabel>();
            if (labelLength < MAXLENGTH)
            {
                if (questionDic.ContainsKey(startDicID))
                {
                    SnowmanQuestion que = questionDic[startDicID];
                    label.gameObject.SetActive(true);
                    // The previous label was an answer, or this is the page start, so this label
                    // shows the question.
                    if (lastIsAns)
                    {
                        label.text = "[b]" + que.Question;
                        label.color = new UnityEngine.Color(79f / 255f, 57f / 255, 44f / 255);

                        labelLength += label.height + 5;
                        // A label that overflows is hidden and the cursor does not advance, so the
                        // next page starts with the same text.
                        if (labelLength >= MAXLENGTH)
                        {
                            label.gameObject.SetActive(false);
                        }
                        else
                        {
                            label.gameObject.SetActive(true);
                            lastIsAns = false;
                        }


                    }
                    else
                    {
                        label.text = Game.GetLanguageByKey("Snowman10000023") + que.Answer;
                        label.color = new UnityEngine.Color(209f / 255, 93f / 255, 0f);

                        labelLength += label.height + 5;
                        if (labelLength >= MAXLENGTH)
                        {
                            label.gameObject.SetActive(false);
                        }
                        else
                        {
                            label.gameObject.SetActive(true);
                            // The question and answer pair is complete, so move to the next
                            // question key.
                            startDicID++;
                            lastIsAns = true;
                        }
                    }
                }
                else
                {
                    label.gameObject.SetActive(false);
                    // No question exists under this key, so the book has ended.
                    isOver = true;
                }
            }
            else
            {
                label.gameObject.SetActive(false);
            }
        }
        //add next page
        if (pageid >= pageId && !pageDic.ContainsKey(pageId + 1))
        {
            pageId++;
            pageDic[pageId] = new PageInfo() { startDicID = startDicID, lastIsAns = lastIsAns };
        }
        Recurtion(tabel, pageid, startDicID, lastIsAns);
        tabel.Reposition();

        // Reset so the next page starts with an empty budget.
        labelLength = 0;
    }


    /// <summary>
    /// Appends one label cloned from the question or answer template, then calls itself while space
    /// remains, so each call adds one label. tid and lastisans carry the cursor forward. When
    /// pageDic already has pageid + 1, that entry is overwritten after each label, so it ends up
    /// holding where this page stopped. Returns with isOver set when the questions run out.
    /// </summary>
    private void Recurtion(UITable tabel, int pageid, int tid, bool lastisans)
    {
        GameObject go = null;
        if (labelLength < MAXLENGTH)
        {
            if (questionDic.ContainsKey(tid))
            {
                SnowmanQuestion que = questionDic[tid];
                if (lastisans)
                {
                    // Clones the question template under the table; localPosition is zeroed
                    // because Reposition lays the label out later.
                    go = NGUITools.AddChild(tabel.gameObject, m_labelQues.gameObject);
                    go.SetActive(true);
                    go.transform.localPosition = Vector3.zero;
                    go.GetComponent<UILabel>().text = "[b]" + que.Question;
                    go.GetComponent<UILabel>().color = new UnityEngine.Color(79f / 255f, 57f / 255, 44f / 255);

                    labelLength += go.GetComponent<UILabel>().height + 5;
                    if (labelLength >= MAXLENGTH)
                    {
                        // The overflowing clone stays as a hidden child, and later handleBook
                        // calls reuse it among the existing labels.
                        go.gameObject.SetActive(false);
                    }
                    else
                    {
                        go.gameObject.SetActive(true);
                        lastisans = false;
                    }

                    //add lable
                }
                else
                {
                    go = NGUITools.AddChild(tabel.gameObject, m_labelAns.gameObject);
                    go.SetActive(true);
                    go.transform.localPosition = Vector3.zero;
                    go.GetComponent<UILabel>().text = Game.GetLanguageByKey("Snowman10000023") + que.Answer;
                    go.GetComponent<UILabel>().color = new UnityEngine.Color(209f / 255, 93f / 255, 0f);

                    labelLength += go.GetComponent<UILabel>().height + 5;
                    if (labelLength >= MAXLENGTH)
                    {
                        go.gameObject.SetActive(false);
                    }
                    else
                    {
                        go.gameObject.SetActive(true);
                        tid++;
                        lastisans = true;
                    }

                    //add lable
                }
            }
            else
            {
                isOver = true;
                return;
            }

            //add next next page
            if (pageDic.ContainsKey(pageid + 1))
            {
                pageDic[pageid + 1] = new PageInfo() { startDicID = tid, lastIsAns = lastisans };
            }

            // Stops when the budget is reached, which limits the recursion depth to the number of
            // labels that fit on a page.
            if (labelLength < MAXLENGTH)
            {
                Recurtion(tabel, pageid, tid, lastisans);
            }
        }
    }

    /// <summary>
    /// Switches to type 2. The sanguo pages are saved first: pageDic is stored every time, while
    /// questionDic is stored only on the first save after Init. The elope state is then either
    /// built with Init(2, false) or restored by reference, and its current spread is redrawn.
    /// </summary>
    private void onClickElope(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);

        // Ignored during a page turn or when elope is already shown; the click sound still plays.
        if (!clickHandleOver || curType == 2)
        {
            return;
        }

        //save sanguo data
        sanguoData.pageDic = new Dictionary<int, PageInfo>();
        sanguoData.pageDic = PublicFunction.Clone(pageDic);
        if (!sanguoData.hasGet)
        {
            sanguoData.questionDic = new Dictionary<int, SnowmanQuestion>(PublicFunction.Clone(questionDic));
            sanguoData.pageId = pageId;
            sanguoData.pageIdTemp = pageIdTemp;
            sanguoData.hasGet = true;
            sanguoData.isOver = isOver;
        }
        else
        {
            sanguoData.pageId = pageId;
            sanguoData.pageIdTemp = pageIdTemp;
            sanguoData.isOver = isOver;
        }


        if (!elopeData.hasGet)
        {
            // Init sets clickHandleOver back to true at its end.
            clickHandleOver = false;
            Init(2, false);
        }
        else
        {
            curType = 2;
            typeBtnState(curType);

            // The saved collections become the live ones, so later changes go into elopeData until
            // it is saved again on the next switch.
            questionDic = elopeData.questionDic;
            pageDic = elopeData.pageDic;
            pageId = elopeData.pageId;
            pageIdTemp = elopeData.pageIdTemp;
            isOver = elopeData.isOver;

            // Redraws the spread that was visible; for example, pageIdTemp 7 shows pages 5 and 6.
            handleBook(m_leftObj, pageIdTemp - 2);
            handleBook(m_rightObj, pageIdTemp - 1);
            clickHandleOver = true;
        }
    }

    /// <summary>
    /// Works like onClickElope for type 1: saves the elope state into elopeData, then restores
    /// sanguoData or calls Init(1, false).
    /// </summary>
    private void onClickSanGuo(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);

        if (!clickHandleOver || curType == 1)
        {
            return;
        }

        //save elope data
        elopeData.pageDic = new Dictionary<int, PageInfo>();
        elopeData.pageDic = PublicFunction.Clone(pageDic);
        if (!elopeData.hasGet)
        {
            elopeData.questionDic = new Dictionary<int, SnowmanQuestion>(PublicFunction.Clone(questionDic));
            elopeData.pageId = pageId;
            elopeData.pageIdTemp = pageIdTemp;
            elopeData.hasGet = true;
            elopeData.isOver = isOver;
        }
        else
        {
            elopeData.pageId = pageId;
            elopeData.pageIdTemp = pageIdTemp;
            elopeData.isOver = isOver;
        }



        if (!sanguoData.hasGet)
        {
            clickHandleOver = false;
            Init(1, false);
        }
        else
        {
            curType = 1;
            typeBtnState(curType);

            //sanguo
            questionDic = sanguoData.questionDic;
            pageDic = sanguoData.pageDic;
            pageId = sanguoData.pageId;
            pageIdTemp = sanguoData.pageIdTemp;
            isOver = sanguoData.isOver;

            handleBook(m_leftObj, pageIdTemp - 2);
            handleBook(m_rightObj, pageIdTemp - 1);
            clickHandleOver = true;
        }
    }

    //翻页按钮
    private void onClickPagingRight(GameObject obj)
    {
        // Pages forward by two unless a turn is running or the book has ended; the turn itself
        // runs in effec.
        if (!clickHandleOver)
        {
            return;
        }
        if (isOver)
        {
            Facade.Instance.SendNotification(NotifyTypes.NotifyCommonTipView, (object)Game.GetLanguageByKey("Snowman10000024"));
            return;
        }

        //play animation
        Game.GetAudioManager().PlayUIAudio(700038);

        rightToLeft = true;
        clickHandleOver = false;
        StartCoroutine(effec());


    }


    private void onClickPagingLeft(GameObject obj)
    {
        if (!clickHandleOver)
        {
            return;
        }
        // pageIdTemp 3 means pages 1 and 2 are shown and there is nothing before them, so values
        // up to 4 show a tip instead.
        if (pageIdTemp <= 4)
        {
            Facade.Instance.SendNotification(NotifyTypes.NotifyCommonTipView, (object)Game.GetLanguageByKey("Snowman10000025"));
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700038);

            // Going back means later pages exist again, so the end flag is cleared; it is set
            // again if a redrawn page runs out.
            isOver = false;
            rightToLeft = false;
            clickHandleOver = false;
            StartCoroutine(effec());
        }


    }
    //翻页
    IEnumerator effec()
    {
        m_animaObj.gameObject.SetActive(true);
        GameObject tabel = PublicFunction.FindChildByNameInTager(m_rightObj, "Tabel");
        GameObject tabel2 = PublicFunction.FindChildByNameInTager(m_leftObj, "Tabel");
        if (rightToLeft)
        {
            // A forward turn fades to 0.4 alpha, while a backward turn fades fully to 0.
            m_animaObj.mIsReversePlay = false;
            m_animaObj.framesPerSecond = 10;
            m_animaObj.PlayUIEff();

            for (int i = 0; i < tabel.transform.childCount; i++)
            {
                tweenAlpha(1, 0.4f, tabel.transform.GetChild(i).gameObject, 0.3f);
            }
            for (int i = 0; i < tabel2.transform.childCount; i++)
            {
                tweenAlpha(1, 0.4f, tabel2.transform.GetChild(i).gameObject, 0.3f);
            }
            // Waiting lets the fade finish before the text changes.
            yield return new WaitForSeconds(0.3f);

            // Forward: pageIdTemp 3 draws pages 3 and 4, then becomes 5. pageDic already holds
            // page 3, stored when page 2 was drawn.
            handleBook(m_leftObj, pageIdTemp);
            handleBook(m_rightObj, pageIdTemp + 1);
            for (int i = 0; i < tabel.transform.childCount; i++)
            {
                tweenAlpha(0.4f, 1, tabel.transform.GetChild(i).gameObject, 0.3f);
            }
            for (int i = 0; i < tabel2.transform.childCount; i++)
            {
                tweenAlpha(0.4f, 1, tabel2.transform.GetChild(i).gameObject, 0.3f);
            }

            pageIdTemp = pageIdTemp + 2;
            clickHandleOver = true;
        }
        else
        {
            m_animaObj.mIsReversePlay = true;
            m_animaObj.framesPerSecond = 10;
            m_animaObj.PlayUIEff();

            for (int i = 0; i < tabel.transform.childCount; i++)
            {
                tweenAlpha(1, 0, tabel.transform.GetChild(i).gameObject, 0.3f);
            }
            for (int i = 0; i < tabel2.transform.childCount; i++)
            {
                tweenAlpha(1, 0, tabel2.transform.GetChild(i).gameObject, 0.3f);
            }
            yield return new WaitForSeconds(0.3f);
            // Back: pageIdTemp 7 draws pages 3 and 4, then becomes 5.
            handleBook(m_leftObj, pageIdTemp - 4);
            handleBook(m_rightObj, pageIdTemp - 3);
            for (int i = 0; i < tabel.transform.childCount; i++)
            {
                tweenAlpha(0, 1, tabel.transform.GetChild(i).gameObject, 0.3f);
            }
            for (int i = 0; i < tabel2.transform.childCount; i++)
            {
                tweenAlpha(0, 1, tabel2.transform.GetChild(i).gameObject, 0.3f);
            }
            pageIdTemp = pageIdTemp - 2;
            clickHandleOver = true;
        }
    }
    #region 动画
    /// <summary>
    /// Same setup as tweenAlpha, but for a TweenRotation between two Euler angles.
    /// </summary>
    private void tweenRotation(Vector3 posFrom, Vector3 posTo, GameObject obj, float time)
    {
        TweenRotation tween;
        if (obj.GetComponent<TweenRotation>() == null)
        {
            tween = obj.AddComponent<TweenRotation>();
        }
        else
        {
            UnityEngine.Object.Destroy(obj.GetComponent<TweenRotation>());
            tween = obj.AddComponent<TweenRotation>();
        }
        Keyframe[] key = new Keyframe[2];
        key[0] = new Keyframe(0, 0);
        key[0].inTangent = 0;
        key[0].outTangent = 1;
        key[1] = new Keyframe(1, 1);
        key[1].inTangent = 1;
        key[1].outTangent = 0;
        tween.animationCurve = new AnimationCurve(key);
        tween.from = posFrom;
        tween.to = posTo;
        tween.duration = time;
        tween.ignoreTimeScale = false;
    }

    /// <summary>
    /// Replaces any TweenAlpha on obj with a new one that goes from posFrom to posTo over time
    /// seconds. Unity defers Destroy, so the old component is removed after the current frame. Both
    /// keyframes have slope 1 on their inner side, so the curve is a straight line from (0,0) to
    /// (1,1) and the tween runs at a constant rate. Because ignoreTimeScale is false, it follows
    /// Time.timeScale.
    /// </summary>
    private void tweenAlpha(float posFrom, float posTo, GameObject obj, float time)
    {
        TweenAlpha tween;
        if (obj.GetComponent<TweenAlpha>() == null)
        {
            tween = obj.AddComponent<TweenAlpha>();
        }
        else
        {
            UnityEngine.Object.Destroy(obj.GetComponent<TweenAlpha>());
            tween = obj.AddComponent<TweenAlpha>();
        }
        Keyframe[] key = new Keyframe[2];
        key[0] = new Keyframe(0, 0);
        key[0].inTangent = 0;
        key[0].outTangent = 1;
        key[1] = new Keyframe(1, 1);
        key[1].inTangent = 1;
        key[1].outTangent = 0;
        tween.animationCurve = new AnimationCurve(key);
        tween.from = posFrom;
        tween.to = posTo;
        tween.duration = time;
        tween.ignoreTimeScale = false;
    }
    #endregion
}
