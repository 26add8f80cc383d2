/*
 * Drives the pop-out menu of one camp resource building: every child collider sends its clicks to
 * DealClickUIButton, which picks an action by the clicked object's name and calls the window
 * component found four parents up to collect, speed up, upgrade or show info. Opening stores the
 * building id, read from the clicked button's grandparent name, in the window's mMainResSignNow,
 * and OpenMove later reads that id to decide whether the upgrade sprite is lit. OpenMove replaces
 * a button's NGUI position and scale tweens with new ones. When opening, it names a finish
 * callback after the button, so Btn1, Btn2 or Btn3 re-enables that button's collider once the
 * pop-out lands.
 */
using UnityEngine;
using System;
using SanGuo.DB;

public class MoveTest : MonoBehaviour
{
    HRSceneCampResWndComponent mHRSceneCampNewResWndComponent;

    UILabel labname;

    GameObject mBtnBg;

    GameObject mBtn1;
    GameObject mBtn2;
    GameObject mBtn3;

    void Start()
    {
        // Passing true also picks up colliders on inactive children, so buttons that are hidden at
        // start still get the click handler.
        BoxCollider[] colliders = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider mbox in colliders)
        {
            UIEventListener listener = UIEventListener.Get(mbox.gameObject);
            listener.onClick = this.DealClickUIButton;
        }

        labname = PublicFunction.GetComponentByLocalPath<UILabel>(transform.parent.gameObject, "Name");

        mBtnBg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnBg").gameObject;
        mBtn1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").gameObject;
        mBtn2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn2").gameObject;
        mBtn3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn3").gameObject;

         // The window component must sit exactly four transforms above this object, because every
         // button action goes through it.
         mHRSceneCampNewResWndComponent  = transform.parent.parent.parent.parent.gameObject.GetComponent<HRSceneCampResWndComponent>();
    }

    void Update()
    {
    }

    /// <summary>
    /// The action is chosen by the clicked object's name, so renaming BtnOpen, BtnBg or Btn1 to
    /// Btn3 in the scene quietly turns that branch off.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnOpen"))
        {
            Game.GetAudioManager().PlayUIAudio(700029, 0f);

            // The grandparent object's name must be a plain unsigned integer building id, or
            // uint.Parse throws; OpenMove reads the stored id afterwards.
            mHRSceneCampNewResWndComponent.mMainResSignNow = uint.Parse(clickBtn.transform.parent.parent.name);

            GameObject mBtnInfo = PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "BtnInfo").gameObject;
            mBtnInfo.SetActive(false);


            mBtnBg.gameObject.SetActive(true);
            // Opening pass: false selects the ease-in position curve, the overshooting scale pop
            // and the finish callback that re-enables each button's collider.
            OpenMove(mBtn2, new Vector3(-55, -70, 0), 0, false);
            OpenMove(mBtn3, new Vector3(55, -70,0), 0, false);

            labname.gameObject.SetActive(true);
            mHRSceneCampNewResWndComponent.SetInfoData(labname.transform.parent.gameObject, mHRSceneCampNewResWndComponent.mMainResSignNow);
        }
        else if (clickBtn.name.Equals("BtnBg"))
        {
            Game.GetAudioManager().PlayUIAudio(1002, 0f);

            GameObject mBtnInfo = PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "BtnInfo").gameObject;
            mBtnInfo.SetActive(true);

            mBtnBg.gameObject.SetActive(false);
            // Closing pass: true shrinks the buttons to almost nothing while they slide back, and
            // no finish callback runs, so their colliders stay off until the menu opens again.
            OpenMove(mBtn2, new Vector3(-55, -50, 0), 0, true);
            OpenMove(mBtn3, new Vector3(55, -50, 0), 0, true);

            labname.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("Btn1"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0f);
            mHRSceneCampNewResWndComponent.ClickBtnCollectvoid(1);

            GameObject mBtnInfo = PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "BtnInfo").gameObject;
            mBtnInfo.SetActive(true);

            mBtnBg.gameObject.SetActive(false);

            // Collect pulls all three buttons to the centre with staggered delays: Btn2 at once,
            // Btn3 after 0.05 s and Btn1 after 0.4 s.
            OpenMove(mBtn1, new Vector3(0, 0, 0), 0.4f, true);
            OpenMove(mBtn2, new Vector3(0, 0, 0), 0, true);
            OpenMove(mBtn3, new Vector3(0, 0, 0), 0.05f, true);
        }
        else if (clickBtn.name.Equals("Btn2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);

            mHRSceneCampNewResWndComponent.OpenCampResSpeed();

            GameObject mBtnInfo = PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "BtnInfo").gameObject;
            mBtnInfo.SetActive(true);

            mBtnBg.gameObject.SetActive(false);

            OpenMove(mBtn2, new Vector3(-55, -50, 0), 0, true);
            OpenMove(mBtn3, new Vector3(55, -50, 0), 0, true);

            labname.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("Btn3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            mHRSceneCampNewResWndComponent.OpenCampResUpLv();

            GameObject mBtnInfo = PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "BtnInfo").gameObject;
            mBtnInfo.SetActive(true);

            mBtnBg.gameObject.SetActive(false);

            OpenMove(mBtn2, new Vector3(-55, -50, 0), 0, true);
            OpenMove(mBtn3, new Vector3(55, -50, 0), 0, true);

            labname.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces any running tween on the button with a 0.1 s move to vector and a 0.2 s scale, both
    /// starting after flo seconds; bol true means closing and false means opening.
    /// </summary>
    void OpenMove(GameObject arrowsSpr, Vector3 vector,float flo,bool bol)
    {
        // The hover/press scaler is removed so it cannot fight the scale tween; MakeBtnScale adds
        // a new one when the opening finishes.
        if (arrowsSpr.GetComponent<UIButtonScale>() != null)
        {
            UnityEngine.Object.Destroy(arrowsSpr.gameObject.GetComponent<UIButtonScale>());
        }
        // The collider stays off for the whole animation, so a moving button cannot be clicked.
        arrowsSpr.GetComponent<BoxCollider>().enabled = false;

        Keyframe[] myCurve1=new Keyframe[2];
        // The opening curve is flat at the start and steep at the end (tangent 0, then 2), and the
        // closing curve is the reverse, so buttons speed up on the way out and slow down on the
        // way back.
        if (!bol)
        {
             myCurve1 = new Keyframe[2];
             myCurve1[0] = new Keyframe(0, 0);
             myCurve1[0].inTangent = 0;
             myCurve1[0].outTangent = 0;
             myCurve1[1] = new Keyframe(1, 1);
             myCurve1[1].inTangent = 2;
             myCurve1[1].outTangent = 2;
        }
        else
        {
             myCurve1 = new Keyframe[2];
             myCurve1[0] = new Keyframe(0, 0);
             myCurve1[0].inTangent = 2;
             myCurve1[0].outTangent = 2;
             myCurve1[1] = new Keyframe(1, 1);
             myCurve1[1].inTangent = 0;
             myCurve1[1].outTangent = 0;
        }
        
        TweenPosition tp;
        
        if(arrowsSpr.GetComponent<TweenPosition>()==null)
        {
            tp = arrowsSpr.gameObject.AddComponent<TweenPosition>();
        }
        else
        {
            UnityEngine.Object.Destroy(arrowsSpr.gameObject.GetComponent<TweenPosition>());
            tp = arrowsSpr.gameObject.AddComponent<TweenPosition>();
        }
        

        tp.animationCurve = new AnimationCurve(myCurve1);
        tp.from = new Vector3(arrowsSpr.transform.localPosition.x, arrowsSpr.transform.localPosition.y, arrowsSpr.transform.localPosition.z);
        tp.to = vector;
        tp.duration = 0.1f;
        tp.delay = flo;
        tp.ignoreTimeScale = false;

        TweenScale eff_customAnimScale;
        if (arrowsSpr.GetComponent<TweenScale>() == null)
        {
            eff_customAnimScale = arrowsSpr.gameObject.AddComponent<TweenScale>();
        }
        else
        {
            UnityEngine.Object.Destroy(arrowsSpr.gameObject.GetComponent<TweenScale>());
            eff_customAnimScale = arrowsSpr.gameObject.AddComponent<TweenScale>();
        }

        // The opening scale curve rises past the target to 1.2 at 79% of the duration and then
        // settles back to 1, which gives a pop.
        Keyframe[] myCurve = new Keyframe[3];
        myCurve[0] = new Keyframe(0, 0);
        myCurve[0].inTangent = 0;
        myCurve[0].outTangent = 1;
        myCurve[1] = new Keyframe(0.79f, 1.2f);
        myCurve[1].inTangent = 0.2f;
        myCurve[1].outTangent = 0.2f;
        myCurve[2] = new Keyframe(1, 1);
        myCurve[2].inTangent = -3.5f;
        myCurve[2].outTangent = -3.5f;
        if (!bol)
        {
            eff_customAnimScale.animationCurve = new AnimationCurve(myCurve);
        }
        else
        {
            eff_customAnimScale.animationCurve = new AnimationCurve(myCurve1);
        }
        eff_customAnimScale.from = new Vector3(arrowsSpr.transform.localScale.x, arrowsSpr.transform.localScale.y, arrowsSpr.transform.localScale.z);

        // A button shrunk by an earlier close sits at 0.0001; starting from 0.5 instead keeps the
        // pop visible, so the scale goes 0.5 to 1 rather than 0.0001 to 1.
        if (arrowsSpr.transform.localScale.x <= 0.1f)
            eff_customAnimScale.from = new Vector3(0.5f, 0.5f, 0.5f);
        if (!bol)
        {
            eff_customAnimScale.to = new Vector3(1, 1, 1);
        }
        else
        {
            eff_customAnimScale.to = new Vector3(0.0001f, 0.0001f, 0.0001f);
        }
        eff_customAnimScale.duration = 0.2f;
        eff_customAnimScale.delay = flo;
        eff_customAnimScale.ignoreTimeScale = false;

        // NGUI calls the method on this component whose name equals the button object's name, so
        // the buttons must stay named Btn1, Btn2 and Btn3 to match the handlers below.
        EventDelegate endDele = new EventDelegate();
        endDele.target = this;
        endDele.methodName = arrowsSpr.name;
        if (!bol)
        {
            tp.onFinished.Add(endDele);
        }
        else
        {
            tp.onFinished.Clear();
        }


        // Lights the Btn3 Case sprite only when no upgrade time remains, the level check passes
        // and the production table has a row for the next level; buildings missing from the
        // dictionary leave the sprite unchanged.
        if (mHRSceneCampNewResWndComponent.proxy.mNewCampResDataDic.ContainsKey(mHRSceneCampNewResWndComponent.mMainResSignNow))
        {
            int mineType = GetTypeByMineid(mHRSceneCampNewResWndComponent.mMainResSignNow);
            MineProduction mTableMineLVTable = DBStore.instance.getMineProductionbyMineTypeAndLevel(mineType, (int)mHRSceneCampNewResWndComponent.proxy.mNewCampResDataDic[mHRSceneCampNewResWndComponent.mMainResSignNow].leve + 1);

            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btn3/Case").enabled = (mHRSceneCampNewResWndComponent.GetLessUpLvTime(mHRSceneCampNewResWndComponent.mMainResSignNow) <= 0 && mHRSceneCampNewResWndComponent.LvIsEnough(mHRSceneCampNewResWndComponent.mMainResSignNow) && mTableMineLVTable != null);
        }


    }

    void Btn1()
    {
        MakeBtnScale(mBtn1);
    }
    void Btn2()
    {
        MakeBtnScale(mBtn2);
    }
    void Btn3()
    {
        MakeBtnScale(mBtn3);
    }

    /// <summary>
    /// Turns clicks back on and adds a scaler that shrinks the button to 90% while it is pressed.
    /// </summary>
    void MakeBtnScale(GameObject obj)
    {
        obj.GetComponent<BoxCollider>().enabled = true;
        var txtScale = obj.AddComponent<UIButtonScale>();
        txtScale.hover = Vector3.one;
        txtScale.pressed = new Vector3(0.9f, 0.9f, 0.9f);
    }


    /// <summary>
    /// Looks the id up in the unlock table; an unknown id logs an error and falls back to type 1,
    /// so the production lookup still runs.
    /// </summary>
    int GetTypeByMineid(uint id)
    {
        if (DBStore.instance.MineUnlockDic().ContainsKey((int)id))
        {
            return DBStore.instance.MineUnlockDic()[(int)id].Type;
        }

        Debug.LogError("MineId Error id = " + id);
        return 1;
    }
}
