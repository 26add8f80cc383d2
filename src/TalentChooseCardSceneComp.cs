/*
 * Runs the 3D archery scene that goes with a talent card draw. A coroutine state machine plays the
 * archer's clips, turns the model, moves the camera and spawns arrows that fly to the numbered
 * slot objects named by the drawn gifts. ChooseCardSceneCoroutine keeps starting the coroutine
 * named in locoState and waits for it, so each state picks its successor by writing locoState
 * before it ends. A single draw runs Archery1 then Stand. A combo runs DrewBow, Archery2 once per
 * arrow, Archery2Last, DropBow and then Stand. DoActionArchery chooses the path, and its optional
 * end callback fires once when the final state finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;

/// <summary>
/// Clip names on the archer's Animation component; each state compares against these names and
/// plays them.
/// </summary>
public class ChooseAnimation
{
    public string Stand = "Shoot_idle01";
    public string DrewBow = "Shoot_idle02";
    public string DropBow = "Shoot_idle03";
    public string Archery1 = "Shoot_attack01";
    public string Archery2 = "Shoot_attack02";
    public string Archery3 = "Shoot_attack03";
}
public class TalentChooseCardSceneComp : MonoBehaviour
{
    private Animation anim;
    private Transform MainCamera;
    private Transform CameraWay1;
    private Transform CameraWay2;

    private Transform mSG_Env_PvP_Arrow;
    public bool IsCombo;
    /// <summary>
    /// Number of arrows in a combo; Archery2 uses it for the play speed and for the last index.
    /// </summary>
    public int ComboNum;
    /// <summary>
    /// When set, Update clears it on the next frame and plays the current IsCombo and GiftList with
    /// no end callback.
    /// </summary>
    public bool testbtn;
    /// <summary>
    /// End-of-sequence callback; it is invoked with null and then cleared, so it runs at most once.
    /// </summary>
    UIEventListener.VoidDelegate ArcheryEnd;

    /// <summary>
    /// Guard so the Archery1 shot is started only once while its clip plays.
    /// </summary>
    bool Archery1bol = false;
    /// <summary>
    /// Index into GiftList of the next Archery2 arrow; DrewBow resets it to 0.
    /// </summary>
    int HasArchery2Num = 0;
    bool Archery2sbol = false;
    /// <summary>
    /// Set when DropBow begins and cleared by Stand, so DropBow fires the callback only if Stand
    /// did not run in between.
    /// </summary>
    bool isOpenArcheryEnd = false;
    private bool log=true;
    /// <summary>
    /// 由于场景和GUI界面所渲染的摄像机是不同的，点击查看场景的时候。需要收缩GUI界面
    /// </summary>
    public List<GameObject> mcloseobj = new List<GameObject>();
    public List<GameObject> mopenobj = new List<GameObject>();
    /// <summary>
    /// Name of the coroutine the main loop starts next. It must match an IEnumerator_ method
    /// exactly, because StartCoroutine with a string looks the method up by name.
    /// </summary>
    private string locoState = "IEnumerator_Stand";
    /// <summary>
    /// Drawn gifts in shot order; each slotid names the child transform that an arrow flies to.
    /// </summary>
    public List<TExtGiftRwd> GiftList = new List<TExtGiftRwd>();
    ChooseAnimation mChooseAnimation = new ChooseAnimation();
    /// <summary>
    /// Random hit offset of the last arrow sent to each slot, scaled by 50 and keyed by slot id; a
    /// later arrow to the same slot overwrites it.
    /// </summary>
    public Dictionary<int, Vector3> mVector3Ram = new Dictionary<int, Vector3>();

    void Start()
    {
        mcloseobj.ForEach(x =>
        {
            x.gameObject.SetActive(false);
        });
        mopenobj.ForEach(x =>
        {
            x.gameObject.SetActive(true);
        });
        // Children are found by local path; CameraWay1 and CameraWay2 are the two camera poses
        // that setCamPos moves between.
        anim = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Mesh");
        CameraWay1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CameraWay1");
        CameraWay2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CameraWay2");
        MainCamera = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Main Camera");
        mSG_Env_PvP_Arrow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SG_Env_PvP_Arrow");
       
        
        StartCoroutine(ChooseCardSceneCoroutine());
        
    }
    void Update()
    {
        if (testbtn)
        {
            testbtn = false;
            DoActionArchery(IsCombo, GiftList, null);

        }
    }
    /// <summary>
    /// Sets only the count and keeps the current GiftList. A combo starts by drawing the bow; a
    /// single shot goes straight to Archery1 with its guard reset so it fires again.
    /// </summary>
    public void DoActionArchery(bool combo, int Num)
    {
        IsCombo = combo;
        ComboNum = Num;
        if (combo)
        {
            locoState = "IEnumerator_DrewBow";
        }
        else
        {
            Archery1bol = false;
            locoState = "IEnumerator_Archery1";
        }
    }
    /// <summary>
    /// Repeats the Start setup: interface toggling, child lookups, and a state loop started by this
    /// call.
    /// </summary>
    public void InitData()
    {
        mcloseobj.ForEach(x =>
        {
            x.gameObject.SetActive(false);
        });
        mopenobj.ForEach(x =>
        {
            x.gameObject.SetActive(true);
        });
        anim = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Mesh");
        CameraWay1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CameraWay1");
        CameraWay2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CameraWay2");
        MainCamera = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Main Camera");
        mSG_Env_PvP_Arrow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SG_Env_PvP_Arrow");

     
        StartCoroutine(ChooseCardSceneCoroutine());
        
    }
    /// <summary>
    /// 当玩家抽中2个或2个以上的卡片是出现。
    /// </summary>
    /// <param name="combo"></param>
    /// <param name="list"></param>
    /// <param name="End"></param>
    public void DoActionArchery(bool combo, List<TExtGiftRwd> list,UIEventListener.VoidDelegate End)
    {
        IsCombo = combo;
        // ComboNum comes from the list, so with three gifts Archery2 shoots indices 0 and 1 and
        // Archery2Last shoots index 2.
        ComboNum = list.Count;
        GiftList = list;
        ArcheryEnd = End;
        if (combo)
        {
            locoState = "IEnumerator_DrewBow";
        }
        else
        {
            Archery1bol = false;
            locoState = "IEnumerator_Archery1";
        }

    }

    public void ClearArchery()
    {
       GameObject child = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "target").gameObject;
       // Arrows are removed only when exactly five are under target; with any other count they
       // stay in place.
       if (child.transform.childCount == 5)
       {
           PublicFunction.DestoryTargeAllChildren(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "target").gameObject);
       }
    }
    public void ClearAllArchery()
    {
        GameObject child = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "target").gameObject;
        PublicFunction.DestoryTargeAllChildren(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "target").gameObject);
    }
    IEnumerator ChooseCardSceneCoroutine()
    {
        // Each pass waits for the named state to finish, so a locoState change made by
        // DoActionArchery takes effect when the running state ends.
        while (Application.isPlaying)
        {
            yield return StartCoroutine(locoState);
        }
    }
    /// <summary>
    /// 默认待机动作.
    /// 状态机，idle state(待机)
    /// </summary>
    IEnumerator IEnumerator_Stand()
    {
        // Waits one frame at a time until the Animation component has been found; every state
        // starts with this wait.
        do
        {
            yield return new WaitForSeconds(0);
        } while (anim == null);
        // Cross-fades to idle only if idle is not already playing, which also covers no clip
        // playing, and clears the pending DropBow callback marker.
        if (AnimationStatename() != mChooseAnimation.Stand)
        {
            isOpenArcheryEnd = false;
            anim.CrossFade(mChooseAnimation.Stand);
        }
        yield return new WaitForSeconds(0);

    }
    IEnumerator IEnumerator_DrewBow()
    {
        do
        {
            yield return new WaitForSeconds(0);
        } while (anim == null);
        do
        {
            // Restarts the bow-draw clip whenever something else is playing, and turns the model
            // to -80, which also moves the camera to CameraWay2.
            if (AnimationStatename() != mChooseAnimation.DrewBow)
            {
                anim.CrossFade(mChooseAnimation.DrewBow);
                DoTweenRotation(-80);
            }
            yield return new WaitForSeconds(0);
        } while (AnimationStillPlaying(mChooseAnimation.DrewBow) == true);
        // Once the draw clip finishes, the combo starts at the first gift.
        HasArchery2Num = 0;
        locoState = "IEnumerator_Archery2";
        yield return null;
    }

    IEnumerator IEnumerator_Archery1()
    {
        do
        {
            yield return new WaitForSeconds(0);
        } while (anim == null);
        do
        {
            // Archery1bol makes sure the turn, clip and arrow start once, even though this check
            // runs every frame.
            if (AnimationStatename() != mChooseAnimation.Archery1 && Archery1bol == false)
            {
                Archery1bol = true;
                DoTweenRotation(-80);
                anim.CrossFade(mChooseAnimation.Archery1);
                if (GiftList.Count == 0)
                {
                    // With no gifts, a random slot from 1 to 8 is hit, since the integer
                    // Random.Range excludes its upper bound.
                    StartCoroutine(ArrowFly(UnityEngine.Random.Range(1, 9), 0f));
                }
                else
                {
                    // The arrow flies to the first gift's slot after 0.4 seconds plus ArrowFly's
                    // own 0.2, so 0.6 s in total.
                    StartCoroutine(ArrowFly(GiftList[0].slotid,0.4f));
                }
            }
            yield return new WaitForSeconds(0);
        } while (AnimationStillPlaying(mChooseAnimation.Archery1) == true);

        // Turning back to 60 moves the camera to CameraWay1; the half-second wait lets that tween
        // end before the callback runs.
        DoTweenRotation(60);

        yield return new WaitForSeconds(0.5f);
        if (ArcheryEnd !=null)
          ArcheryEnd(null);
        ArcheryEnd = null;
        locoState = "IEnumerator_Stand";
        Archery1bol = false;
        yield return null;
    }
    IEnumerator IEnumerator_Archery2()
    {
        do
        {
            yield return new WaitForSeconds(0);
        } while (anim == null);
        // Play speed is half the combo size: 4 arrows give double speed, 2 arrows give normal
        // speed.
        int spe = ComboNum;
        if (spe <= 1)
        {
            locoState = "IEnumerator_Archery2Last";
            yield break;
        }
        do
        {
            if (AnimationStatename() != mChooseAnimation.Archery2)
            {
                Archery2sbol = false;
                if (GiftList.Count != 0)
                {
                    // ArrowFly adds 0.2 to this -0.1 delay, so each combo arrow leaves 0.1 s after
                    // its clip starts.
                    StartCoroutine(ArrowFly(GiftList[HasArchery2Num].slotid,-0.1f));
                    anim.Play(mChooseAnimation.Archery2);
                    anim[mChooseAnimation.Archery2].speed = spe * 0.50f / 1f;
                }
                else
                {
                    Debug.Log("<<<<<<<<<ChooseCardAwardListCount=0");
                }
                   
            }

            yield return new WaitForSeconds(0);
        } while (AnimationStillPlaying(mChooseAnimation.Archery2) == true);
        if (Archery2sbol == false)
        {
            // Ends the repeat when the next gift would be the last one. Otherwise the index
            // advances, and because locoState still names this state, the main loop runs it again
            // for the next arrow. With ComboNum 3, index 0 moves to 1, and index 1 switches to
            // Archery2Last.
            if (HasArchery2Num >= ComboNum - 2)
            {
                Archery2sbol = true;
                locoState = "IEnumerator_Archery2Last";
                yield return null;
            }
            else
            {
                HasArchery2Num += 1;
                Archery2sbol = true;
                yield return new WaitForSeconds(0);
            }
        }
        else
        {
            yield return new WaitForSeconds(0);
        }

    }
    IEnumerator IEnumerator_Archery2Last()
    {
        do
        {
            yield return new WaitForSeconds(0);
        } while (anim == null);
        do
        {
            if (AnimationStatename() != mChooseAnimation.Archery3)
            {
                Archery2sbol = false;
                if (GiftList.Count != 0)
                {
                    // Shoots the final gift at index ComboNum - 1, using the third attack clip at
                    // normal speed.
                    StartCoroutine(ArrowFly(GiftList[ComboNum - 1].slotid, 0f));
                    anim.Play(mChooseAnimation.Archery3);
                    anim[mChooseAnimation.Archery3].speed = 1f;
                }
                else
                {
                    Debug.Log("<<<<<<<<<ChooseCardAwardListCount=0");
                }
                  
            }
            yield return new WaitForSeconds(0);
        } while (AnimationStillPlaying(mChooseAnimation.Archery3) == true);
        locoState = "IEnumerator_DropBow";
        yield return null;

    }
    IEnumerator IEnumerator_DropBow()
    {
        do
        {
            yield return new WaitForSeconds(0);
        } while (anim == null);
        do
        {
            if (AnimationStatename() != mChooseAnimation.DropBow)
            {
                anim.CrossFade(mChooseAnimation.DropBow);
                // Idle is queued to follow the drop, and the end marker is set so the callback can
                // fire after the camera has turned back.
                anim.PlayQueued(mChooseAnimation.Stand);
                isOpenArcheryEnd = true;
            }
            yield return new WaitForSeconds(0);
        } while (AnimationStillPlaying(mChooseAnimation.DropBow) == true);
        yield return new WaitForSeconds(0.5f);

        DoTweenRotation(60);

        yield return new WaitForSeconds(0.5f);

        // The callback runs only if Stand has not cleared the marker in the meantime, and it is
        // then cleared so it runs once.
        if (isOpenArcheryEnd)
        {
            isOpenArcheryEnd = false;
            if (ArcheryEnd != null)
                ArcheryEnd(null);
            ArcheryEnd = null;
        }
        locoState = "IEnumerator_Stand";
        yield return null;
    }
    void DoTweenRotation(float flo)
    {
        // Each call adds a fresh tween that turns the model from its current angles to (0, flo, 0)
        // over 0.5 s on an ease-out curve. The tween is removed after 0.6 s, just after it ends.
        TweenRotation tr = anim.transform.gameObject.AddComponent<TweenRotation>();
        AnimationCurve curve = new AnimationCurve(
            new Keyframe(0, 0,2,2), new Keyframe(1, 1,0,0)

            );
        tr.animationCurve = curve;
        tr.from = anim.transform.localEulerAngles;
        tr.to = new Vector3(0, flo, 0);
        tr.duration = 0.5f;
        tr.delay = 0;
        tr.ignoreTimeScale = false;
        Destroy(tr, (0.6f));

        // Negative angles mean the drawn pose and use CameraWay2; zero or positive angles use
        // CameraWay1.
        setCamPos(flo < 0 ? true : false);
    }
    public string AnimationStatename()
    {
        // Returns the first state that is playing, or null when none is; callers treat null as
        // different from every clip name.
        foreach (AnimationState state in anim.gameObject.GetComponent<Animation>())
        {

            if (anim.gameObject.GetComponent<Animation>().IsPlaying(state.name))
            {
                return state.name;
            }
        }
        return null;
    }
    bool AnimationStillPlaying(string animationName)
    {
        // A clip counts as finished once its normalized time reaches 1, even if it is still
        // reported as playing.
        return anim.IsPlaying(animationName) && anim[animationName].normalizedTime < 1;
    }

    void setCamPos(bool isEnl)
    {

        // Any running camera tween is removed at once, so the new tween is the only one and starts
        // from the camera's current pose.
        if (MainCamera.GetComponent<TweenPosition>() != null)
        {
            DestroyImmediate(MainCamera.GetComponent<TweenPosition>());
        }
        TweenPosition ttpf = MainCamera.gameObject.AddComponent<TweenPosition>();
        ttpf.from = MainCamera.transform.localPosition;

        if (isEnl)
        {
            ttpf.to = CameraWay2.transform.localPosition;
            
        }
        else
        {
            ttpf.to = CameraWay1.transform.localPosition;
        }
       

        ttpf.duration = 0.5f;
        ttpf.delay = 0;
        ttpf.ignoreTimeScale = false;
        ttpf = null;

        if (MainCamera.GetComponent<TweenRotation>() != null)
        {
            DestroyImmediate(MainCamera.GetComponent<TweenRotation>());
        }
        TweenRotation ttrt = MainCamera.gameObject.AddComponent<TweenRotation>();
        ttrt.from = MainCamera.transform.localEulerAngles;
        if (isEnl)
        {
            ttrt.to = CameraWay2.transform.localEulerAngles;
            
        }
        else
        {
            ttrt.to = CameraWay1.transform.localEulerAngles;
        }
        ttrt.duration = 0.5f;
        ttrt.delay = 0;
        ttrt.ignoreTimeScale = false;
        ttrt = null;
    }

    IEnumerator ArrowFly(int id,float time = 0)
    {
        // A fixed 0.2 s is added to every delay: 0 becomes 0.2 s and 0.4 becomes 0.6 s.
        time += 0.2f;
        yield return new WaitForSeconds(time);
        Transform flyto = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, (id).ToString());
        // Clones the template arrow, which must carry TweenPosition and TweenRotation, and parents
        // the clone under target so the Clear methods can remove it.
        GameObject tempcoin = GameObject.Instantiate(mSG_Env_PvP_Arrow.gameObject, mSG_Env_PvP_Arrow.localPosition, Quaternion.identity);
        tempcoin.transform.parent = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "target");
        tempcoin.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        //随机位置.
        Vector3 ran;
        // Slots 5 and above get a tighter spread, ±0.1 on y and ±0.08 on z, than the ±0.2 used for
        // lower slots.
        if (id >= 5)
        {
            ran = new Vector3(0, UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.08f, 0.08f));
        }
        else
        {
            ran = new Vector3(0, UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f));
        }
        mVector3Ram[id] = new Vector3(ran.x*50,ran.y*50,ran.z*50);
        tempcoin.GetComponent<TweenPosition>().from = mSG_Env_PvP_Arrow.localPosition;
        tempcoin.GetComponent<TweenPosition>().to = flyto.localPosition + ran;
        TweenRotation sTweenRotation = tempcoin.GetComponent<TweenRotation>();
        sTweenRotation.from = mSG_Env_PvP_Arrow.localEulerAngles;
        sTweenRotation.to = flyto.localEulerAngles;

        // Angles of 180 or more are shifted down by 360, so 350 becomes -10 and the tween turns
        // the short way instead of through about 340 degrees.
        if (sTweenRotation.from.x >= 180)
        { sTweenRotation.from -= new Vector3(360, 0, 0); }
        if (sTweenRotation.from.y >= 180)
        { sTweenRotation.from -= new Vector3(0, 360, 0); }
        if (sTweenRotation.from.z >= 180)
        { sTweenRotation.from -= new Vector3(0, 0, 360); }

        if (sTweenRotation.to.x >= 180)
        { sTweenRotation.to -= new Vector3(360, 0, 0); }
        if (sTweenRotation.to.y >= 180)
        { sTweenRotation.to -= new Vector3(0, 360, 0); }
        if (sTweenRotation.to.z >= 180)
        { sTweenRotation.to -= new Vector3(0, 0, 360); }
        // The arrow is activated only after both tweens are set up, so it plays toward the chosen
        // slot.
        tempcoin.SetActive(true);
    }

    /// <summary>
    /// Places an arrow straight into its final pose with no flight or delay, taking position,
    /// angles and scale from the tweens' end values.
    /// </summary>
    public void ArrowFly(int id)
    {
        Transform flyto = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, (id).ToString());
        GameObject tempcoin = GameObject.Instantiate(mSG_Env_PvP_Arrow.gameObject, mSG_Env_PvP_Arrow.localPosition, Quaternion.identity);
        tempcoin.transform.parent = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "target");
        //随机位置.
        Vector3 ran;
        if (id >= 5)
        {
            ran = new Vector3(0, UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.08f, 0.08f));
        }
        else
        {
            ran = new Vector3(0, UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(-0.2f, 0.2f));
        }
        mVector3Ram[id] = new Vector3(ran.x * 50, ran.y * 50, ran.z * 50);
        tempcoin.GetComponent<TweenRotation>().to = flyto.localEulerAngles;
        tempcoin.GetComponent<TweenPosition>().to = flyto.localPosition + ran;
        tempcoin.transform.localScale = tempcoin.GetComponent<TweenScale>().to;
        tempcoin.transform.localPosition = tempcoin.GetComponent<TweenPosition>().to;
        tempcoin.transform.localEulerAngles = tempcoin.GetComponent<TweenRotation>().to;
        tempcoin.SetActive(true);
    }
}
