/*
 * Drives the pointing hand, its pulsing circle copies and the tip bubble for one guide sub-step,
 * placing the hand from the step's HandPosAndSize and HandAnchor values relative to an edge or
 * corner of the UI root. SetSubGuideStep and SetNonForceSubGuideStep set up the background
 * collider, tip text and position, hand position and click path, and SetMainSceneFightHand sets up
 * a passive variant. Every frame Update spawns a circle copy every half second and moves the hand
 * over a followed component or named building, which overrides the position chosen during setup. A
 * step ends through OnClick or OnClickCollider, which hide this object and invoke the stored
 * callback.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class UI_GuideHandTips : MonoBehaviour
{

    /// <summary>
    /// Invoked once a step finishes by a click, after this object has already been deactivated.
    /// </summary>
    public delegate void VoidClickCallBack();

    /// <summary>
    /// A part of a window the hand points at for one guide step (the window's GetGuideComponent).
    /// </summary>
    public interface IGuideComponent
    {
        GameObject gameObject { get; }
    }

    /// <summary>
    /// Set only through SetGuideComponent; Update reads it every frame and skips it while it or its
    /// gameObject is null.
    /// </summary>
    private IGuideComponent mGuideComponent;

    /// <summary>
    /// The hand follows the given part while it stays set; null stops following.
    /// </summary>
    public void SetGuideComponent(IGuideComponent component)
    {
        mGuideComponent = component;
    }
    /// <summary>
    /// 背景精灵
    /// </summary>
    public UISprite bgSprite;
    /// <summary>
    /// 可传入一个BoxCollider,用于响应子向导的OnClick事件
    /// </summary>
    public BoxCollider clickBoxCollider;

    /// <summary>
    /// SetNonForceSubGuideStep always replaces this. SetSubGuideStep replaces it only when useClick
    /// is true and HandPosAndSize parses to four values; otherwise the earlier callback stays.
    /// </summary>
    private VoidClickCallBack mCallBack;
    /// <summary>
    /// Recorded by SetSubGuideStep and read only inside it, to decide whether the collider click
    /// path is armed.
    /// </summary>
    private bool mUseClick;

    /// <summary>
    /// 引导提示说明
    /// </summary>
    public UILabel tipsLabel;

    /// <summary>
    /// Compared with HandAnchor as long values; CENTER and any value outside 1 to 8 add no offset,
    /// so the configured coordinates are used unchanged.
    /// </summary>
    enum POSANCHOR
    {
        CENTER=0,
        LEFT_TOP,
        LEFT_BOTTOM,
        LEFT,
        RIGHT_TOP,
        RIGHT_BOTTOM,
        RIGHT,
        TOP,
        BOTTOM,
    }

    /// <summary>
    /// 小手节点
    /// </summary>
    public GameObject handTips;

    /// <summary>
    /// 手节点
    /// </summary>
    public GameObject handCircleObj;

    public UISprite circleSprite;

    public GameObject smallCircle;

    /// <summary>
    /// Backing field for showCircle; each circle copy spawned in Update takes its active state from
    /// this value.
    /// </summary>
    private bool mShowCircle = true;

    public bool showCircle
    {
        get
        {
            return mShowCircle;
        }
        set
        {
            mShowCircle = value;
            if (smallCircle != null)
                smallCircle.SetActive(value);
        }
    }

    /// <summary>
    /// Accumulates frame time and is reset on each spawn, so a new circle copy appears roughly
    /// twice per second.
    /// </summary>
    float updateTime;
    public void Update()
    {
        updateTime += Time.deltaTime;
        if(updateTime > 0.5f)
        {
            updateTime = 0f;
            // Each copy is a new child of handCircleObj, starting centred on the hand at 0.8
            // scale.
            GameObject go = NGUITools.AddChild(handCircleObj, circleSprite.gameObject);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            go.SetActive(showCircle);
        }
        // Component following runs before building following, so when both are set the building
        // position wins for that frame.
        if (mGuideComponent != null && mGuideComponent.gameObject != null)
        {
            handCircleObj.transform.position = mGuideComponent.gameObject.transform.position;
        }
        // Building following also requires the main scene window to be open. Each setup method
        // clears mBuildName, so following lasts only until the next setup call.
        if(!string.IsNullOrEmpty(mBuildName) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
        {
            var mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            // Matches a doorplate by its GameObject name and stops at the first match; if none
            // matches, the hand stays where it was.
            foreach(var building in mMainSceneWnd.mMainSceneWndComp.doorplateUIs)
            {
                if(building.gameObject.name == mBuildName)
                {
                    handCircleObj.transform.position = building.position;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Name of the doorplate object to follow. The setup methods set it to null, which
    /// IsNullOrEmpty treats the same as the empty initial value.
    /// </summary>
    private string mBuildName = string.Empty;

    /// <summary>
    /// Raw x and y from HandPosAndSize, stored before the anchor offset is added.
    /// </summary>
    private Vector3 mHandPos = Vector3.zero;

    /// <summary>
    /// 销毁物体
    /// </summary>
    /// <param name="go"></param>
    public void DestroyGameObject(GameObject go)
    {
        if (go != null)
        {
            UnityEngine.Object.Destroy(go);
        }
    }

    /// <summary>
    /// As the UICamera generic event handler, this object receives clicks from anywhere. It ends
    /// the step only while clickBoxCollider is enabled and, unlike OnClickCollider, does not stop
    /// the step's sound.
    /// </summary>
    public void OnClick()
    {
        if (clickBoxCollider.enabled)
        {
            gameObject.SetActive(false);
            if (mCallBack != null)
            {
                mCallBack();
            }

        }
    }
    /// <summary>
    /// Empty receivers for the drag messages that reach the generic event handler.
    /// </summary>
    public void OnDragStart()
    {
    }

    public void OnDragEnd()
    {
    }

    /// <summary>
    /// 非强制类子向导
    /// </summary>
    public void SetNonForceSubGuideStep(SanGuo.DB.GuideSubStep subStep, VoidClickCallBack callback = null)
    {
        // Clears building following and makes this object the generic event handler. Because
        // clickBoxCollider is disabled here, the callback stored below is reached only through
        // OnClick once that collider is enabled.
        mBuildName = null;
        UICamera.genericEventHandler = this.gameObject;
        mCallBack = callback;
        clickBoxCollider.enabled = false;
        // Only a COMPEL step enables the background's collider, letting the background catch
        // clicks; other steps leave it disabled.
        if (subStep.Force != (long)SanGuo.DB.DB3003_GUIDE_SUB_FORCE.COMPEL)//非强制
        {
            bgSprite.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            bgSprite.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        // A hidden background uses alpha 0.01 instead of 0, so the sprite stays almost invisible.
        if (subStep.ShowBG == (long)SanGuo.DB.DB3003_GUIDE_SUB_BACKGROUND.SHOW)//弹出背景
        {
            bgSprite.alpha = 1;
        }
        else
        {
            bgSprite.alpha = 0.01f;
        }

        // Only the first tip key is shown; any later keys are ignored.
        if (subStep.Tips != null && subStep.Tips.Count > 0)//小手附近的提示
        {
            handTips.SetActive(true);
            tipsLabel.text = Game.GetLanguageByKey(subStep.Tips[0]);
        }
        else
        {
            handTips.SetActive(false);
        }

        // HandPosAndSize must split into exactly four numbers (x, y, width, height); any other
        // count leaves the hand where it was. This method uses only x and y.
        List<float> listHandPosAndSize = new List<float>();//小手的位置和大小
        CommonFunc.StringSplitListValue(subStep.HandPosAndSize, listHandPosAndSize, ',');
        if (listHandPosAndSize.Count == 4)
        {
            Vector2 vecPosAndSize = new Vector2(0, 0);

            Vector2 vecAnchor = Vector2.zero;
            vecPosAndSize = new Vector2(listHandPosAndSize[0] , listHandPosAndSize[1]);
            Vector2 uiRootSize = Game.GetUIManager().GetUIRootSize();
            // Example: with a 1280x720 UI root and LEFT_TOP, the offset is (-640, 360), so a
            // configured (100, -50) puts the hand at local (-540, 310).
            switch ((long)subStep.HandAnchor)
            {
                case (long)POSANCHOR.LEFT_TOP:
                    vecAnchor = new Vector2(-uiRootSize.x / 2, uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.LEFT_BOTTOM:
                    vecAnchor = new Vector2(-uiRootSize.x / 2, -uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.LEFT:
                    vecAnchor = new Vector2(-uiRootSize.x / 2, 0);
                    break;
                case (long)POSANCHOR.RIGHT_TOP:
                    vecAnchor = new Vector2(uiRootSize.x / 2, uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.RIGHT_BOTTOM:
                    vecAnchor = new Vector2(uiRootSize.x / 2, -uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.RIGHT:
                    vecAnchor = new Vector2(uiRootSize.x / 2, 0);
                    break;
                case (long)POSANCHOR.TOP:
                    vecAnchor = new Vector2(0, uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.BOTTOM:
                    vecAnchor = new Vector2(0, -uiRootSize.y / 2);
                    break;
                default:
                    break;
            }
            vecPosAndSize += vecAnchor;
            handCircleObj.transform.localPosition = vecPosAndSize;
        }

        // This check can hide the bubble shown above: the bubble stays visible only when there are
        // tips and TipsPos splits into at least two numbers.
        if (subStep.Tips != null && subStep.Tips.Count > 0 && !string.IsNullOrEmpty(subStep.TipsPos))
        {
            List<float> listTipsPos = new List<float>();//提示的位置
            CommonFunc.StringSplitListValue(subStep.TipsPos, listTipsPos, ',');
            if (listTipsPos.Count >= 2)
            {
                handTips.SetActive(true);
                handTips.transform.localPosition = new Vector3(listTipsPos[0], listTipsPos[1], 0);
            }
            else
            {
                handTips.SetActive(false);
            }
        }
        else
        {
            handTips.SetActive(false);
        }
    }

    /// <summary>
    /// Must be called after a setup method, because every setup method clears mBuildName. Update
    /// then tracks the named doorplate every frame.
    /// </summary>
    public void SetFollowBuildName(string buildName)
    {
        mBuildName = buildName;
    }

    /// <summary>
    /// Passive setup with no building following, no background collider, no tip and no collider
    /// click path. The hand position and callback from earlier setups are left untouched.
    /// </summary>
    public void SetMainSceneFightHand()
    {
        mBuildName = null;
        bgSprite.gameObject.GetComponent<BoxCollider>().enabled = false;
        bgSprite.alpha = 0.01f;
        handTips.SetActive(false);
        clickBoxCollider.enabled = false;
    }

    /// <summary>
    /// Unlike the non-forced setup, this one plays the step's sound. It can arm clickBoxCollider,
    /// sized by the step's width and height, as the completion trigger, and it can replace the
    /// anchored position with a world position.
    /// </summary>
    public void SetSubGuideStep(SanGuo.DB.GuideSubStep subStep,bool useFixPos,Vector3 fixPos, bool  useClick= false, VoidClickCallBack callBack = null)
    {
        mBuildName = null;
        mSubGuide = subStep;
        mUseClick = useClick;
        if (subStep.Force != (long)SanGuo.DB.DB3003_GUIDE_SUB_FORCE.COMPEL)//非强制
        {
            bgSprite.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            bgSprite.gameObject.GetComponent<BoxCollider>().enabled = true;//屏蔽画面,防止强制点击
        }
        // The generic handler is installed only for non-COMPEL steps without useClick. Forced or
        // click-driven steps clear it, so OnClick stops receiving every event.
        if (subStep.Force != (long)SanGuo.DB.DB3003_GUIDE_SUB_FORCE.COMPEL && !useClick)
        {
            UICamera.genericEventHandler = this.gameObject;
        }
        else
        {
            UICamera.genericEventHandler = null;
        }

        if (subStep.ShowBG == (long)SanGuo.DB.DB3003_GUIDE_SUB_BACKGROUND.SHOW)//弹出背景
        {
            bgSprite.alpha = 1;
        }
        else
        {
            bgSprite.alpha = 0.01f;
        }

        if (subStep.Tips != null && subStep.Tips.Count > 0)//小手附近的提示
        {
            handTips.SetActive(true);
            tipsLabel.text = Game.GetLanguageByKey(subStep.Tips[0]);
        }
        else
        {
            handTips.SetActive(false);
        }

        List<float> listHandPosAndSize = new List<float>();//小手的位置和大小
        CommonFunc.StringSplitListValue(subStep.HandPosAndSize, listHandPosAndSize, ',');
        if (listHandPosAndSize.Count == 4)
        {
            // Width and height size the click collider; for example, "0,0,120,80" gives a 120 by
            // 80 box.
            Vector2 vecSize = new Vector2(listHandPosAndSize[2], listHandPosAndSize[3]);
            if (mUseClick)
            {
                clickBoxCollider.size = vecSize;
                mCallBack = callBack;
                clickBoxCollider.enabled = true;

                // Assigning rather than adding replaces any earlier click handler on the
                // collider's object.
                UIEventListener.Get(clickBoxCollider.gameObject).onClick = OnClickCollider;
            }
            else
            {
                clickBoxCollider.enabled = false;
            }
            Vector2 vecPosAndSize = new Vector2(0, 0);

            Vector2 vecAnchor = Vector2.zero;
            vecPosAndSize = new Vector2(listHandPosAndSize[0] , listHandPosAndSize[1]);
            mHandPos = new Vector3(listHandPosAndSize[0], listHandPosAndSize[1], 0);
            Vector2 uiRootSize = Game.GetUIManager().GetUIRootSize();
            switch ((long)subStep.HandAnchor)
            {
                case (long)POSANCHOR.LEFT_TOP:
                    vecAnchor = new Vector2(-uiRootSize.x / 2, uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.LEFT_BOTTOM:
                    vecAnchor = new Vector2(-uiRootSize.x / 2, -uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.LEFT:
                    vecAnchor = new Vector2(-uiRootSize.x / 2, 0);
                    break;
                case (long)POSANCHOR.RIGHT_TOP:
                    vecAnchor = new Vector2(uiRootSize.x / 2, uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.RIGHT_BOTTOM:
                    vecAnchor = new Vector2(uiRootSize.x / 2, -uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.RIGHT:
                    vecAnchor = new Vector2(uiRootSize.x / 2, 0);
                    break;
                case (long)POSANCHOR.TOP:
                    vecAnchor = new Vector2(0, uiRootSize.y / 2);
                    break;
                case (long)POSANCHOR.BOTTOM:
                    vecAnchor = new Vector2(0, -uiRootSize.y / 2);
                    break;
                default:
                    break;
            }
            vecPosAndSize += vecAnchor;
            handCircleObj.transform.localPosition = vecPosAndSize;
            // fixPos is a world position and overwrites the anchored local position computed
            // above. It applies only when HandPosAndSize parsed to four values.
            if (useFixPos)
            {
                handCircleObj.transform.position = fixPos;
            }
            
        }

        if (subStep.Tips != null && subStep.Tips.Count > 0 && !string.IsNullOrEmpty(subStep.TipsPos))
        {
            List<float> listTipsPos = new List<float>();//提示的位置
            CommonFunc.StringSplitListValue(subStep.TipsPos, listTipsPos, ',');
            if (listTipsPos.Count >= 2)
            {
                handTips.SetActive(true);
                handTips.transform.localPosition = new Vector3(listTipsPos[0], listTipsPos[1], 0);
            }
            else
            {
                handTips.SetActive(false);
            }
        }
        else
        {
            handTips.SetActive(false);
        }

        // A Sound value of 0 means no sound. A sound played here is stopped by OnClickCollider,
        // not by OnClick.
        if (subStep.Sound != 0)
        {
            Game.GetAudioManager().PlayUIAudio(subStep.Sound, 0f);
        }
    }

    /// <summary>
    /// Set only by SetSubGuideStep, the same method that wires OnClickCollider, which reads it.
    /// </summary>
    SanGuo.DB.GuideSubStep mSubGuide;
    public void OnClickCollider(GameObject go)
    {
        if (mSubGuide.Sound != 0)
        {
            Game.GetAudioManager().StopUIAudio(mSubGuide.Sound);
        }
        // Hiding happens before the callback, as in OnClick, so this hide cannot undo anything the
        // callback changes.
        gameObject.SetActive(false);
        if (mCallBack != null)
        {
            mCallBack();
        }
    }
}
