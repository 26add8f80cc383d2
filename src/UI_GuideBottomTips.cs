/*
 * Shows a list of localized guide texts one at a time and moves to the next one each time the
 * background sprite is clicked. SetContent stores the step, the key list and the callback, resets
 * the index and shows the first text. OnClickBGSprite is wired as the sprite's click handler and
 * advances the shared index. After the last key it stops the step's sound if one is set, hides
 * this object and then invokes the callback.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using UnityEngine;

public class UI_GuideBottomTips : MonoBehaviour
{
    /// <summary>
    /// 背景精灵
    /// </summary>
    public UISprite bgSprite;
    /// <summary>
    /// 引导提示文本
    /// </summary>
    public UILabel tipContent;

    public delegate void ClickBGSpriteCallBack();
    private ClickBGSpriteCallBack mCallBack = null;
    /// <summary>
    /// 引导文本集
    /// </summary>
    private List<string> mLanKeys;
    private int curTextIndex = 0;

    SanGuo.DB.GuideSubStep mSubGuideStep;
    /// <summary>
    /// 设置引导内容
    /// </summary>
    /// <param name="lanKeys"></param>
    public void SetContent(SanGuo.DB.GuideSubStep subGuideStep, List<string> lanKeys, ClickBGSpriteCallBack callBack = null,bool force = false)
    {
        
        mSubGuideStep = subGuideStep;
        mLanKeys = lanKeys;
        curTextIndex = 0;

        // When tipContent is assigned, lanKeys needs at least one entry, because index 0 is read
        // without a count check.
        if (tipContent != null)
            tipContent.text = Game.GetLanguageByKey(mLanKeys[curTextIndex]);
        if (bgSprite != null)
        {
            // Without force the background gets alpha 0.01 rather than full opacity, so it is
            // almost invisible.
            if (force)
                bgSprite.alpha = 1;
            else
                bgSprite.alpha = 0.01f;

            UIEventListener.Get(bgSprite.gameObject).onClick = OnClickBGSprite;
        }
        mCallBack = callBack;
    }

    public void OnClickBGSprite(GameObject go)
    {
        // With three keys, clicks move the index to 1, then 2, then 3; 3 equals Count, so the
        // guide ends.
        curTextIndex++;
        if (curTextIndex < mLanKeys.Count)
        {
            tipContent.text = Game.GetLanguageByKey(mLanKeys[curTextIndex]);
        }
        else
        {
            if (mSubGuideStep != null && mSubGuideStep.Sound != 0)
            {
                Game.GetAudioManager().StopUIAudio(mSubGuideStep.Sound);
            }
            // The object is hidden before the callback runs, so the callback sees it inactive.
            gameObject.SetActive(false);
            if (mCallBack != null)
            {
                mCallBack();
            }
        }
    }
}
