/*
 * Spins each child of this object and slides each BGScene object downward over sLife seconds, both
 * scaled by sFloor, and spawns a temporary copy of leftandright for the run. InitData builds the
 * tweens and schedules their removal. Update calls it with Floor and Life whenever bol is set, and
 * InitData clears bol. StopCHILUNSign zeroes the children's z rotation.
 */
using UnityEngine;

public class UICHILUN : MonoBehaviour {

    public int Floor;
    public bool bol;
    public float sd;
    public float Life;
    public GameObject[] BGScene; //背景动画
    public float[] loop; //背景循环速度
    public GameObject leftandright;

    public UICHILUN()
    {
    }

    void Start()
    {

    }


    void Update()
    {
        if (bol)
        {
            // InitData sets bol to false, so this fires once each time bol is raised.
            InitData(Floor, Life, null);
        }
    }

    public void InitData(int sFloor, float sLife, EventDelegate callback)
    {
        GameObject go = GameObject.Instantiate(leftandright, leftandright.transform.localPosition, Quaternion.identity);
        go.transform.parent = leftandright.transform.parent;
        go.transform.localPosition = leftandright.transform.localPosition;
        go.transform.localScale = leftandright.transform.localScale;
        go.SetActive(true);
        // The copy is destroyed after sLife * 0.97 + 1 seconds; with sLife = 10 that is 10.7
        // seconds, before the tweens' 11.
        GameObject.Destroy(go, sLife * 0.97f + 1f);

        Keyframe[] ks = new Keyframe[3];
        ks[0] = new Keyframe(0f, 0f);
        ks[0].inTangent = 2f;
        ks[0].outTangent = 2f;
        ks[1] = new Keyframe(0.99f, 1.01f);
        ks[1].inTangent = 0.089f;
        ks[1].outTangent = 0.089f;
        ks[2] = new Keyframe(1f, 1f);
        ks[2].inTangent = 0f;
        ks[2].outTangent = 0f;
        bol = false;
        Transform tr = transform;
        for (int i = 0; i < tr.childCount; i++)
        {
            GameObject child = tr.GetChild(i).gameObject;

            TweenRotation rotation = child.AddComponent<TweenRotation>();
            // Each child's curve rises from 0 to 1 at time 0.98 and settles at 0.98 at the end.
            ks[1] = new Keyframe(0.98f, 1f);
            ks[2] = new Keyframe(1f, 0.98f);
            rotation.animationCurve = new AnimationCurve(ks);
            rotation.from = new Vector3(child.transform.localEulerAngles.x, child.transform.localEulerAngles.y, child.transform.localEulerAngles.z);
            // Adds 360 * sd * sFloor degrees about z; with sd = 1 and sFloor = 3 that is 1080
            // degrees, three full turns.
            rotation.to = new Vector3(child.transform.localEulerAngles.x, child.transform.localEulerAngles.y, child.transform.localEulerAngles.z + 360 * sd * sFloor);
            rotation.style = UITweener.Style.Loop;
            rotation.duration = sLife;
            rotation.delay = 0f;
            rotation.ignoreTimeScale = false;
            GameObject.Destroy(rotation, sLife + 1f);
        }

        for (int i = 0; i < BGScene.Length; i++)
        {
            ks[2] = new Keyframe(1f, 0.98f);

            TweenPosition position = BGScene[i].AddComponent<TweenPosition>();
            position.animationCurve = new AnimationCurve(ks);
            position.from = new Vector3(position.transform.localPosition.x, position.transform.localPosition.y, position.transform.localPosition.z);
            
            // Moves down by loop[i] * sFloor + sFloor * 0.5; with loop[i] = 100 and sFloor = 3
            // that is 301.5 units. loop needs at least as many entries as BGScene.
            position.to = new Vector3(position.transform.localPosition.x, position.transform.localPosition.y - loop[i] * sFloor - sFloor*0.5f, position.transform.localPosition.z);
            position.style = UITweener.Style.Once;
            position.duration = sLife;
            position.delay = 0f;
            position.ignoreTimeScale = false;
            // Only the first background tween carries the callback, so with an empty BGScene it is
            // never attached.
            if (i == 0)
            {
                if (callback != null)
                {
                    position.onFinished.Add(callback);
                }
            }
            GameObject.Destroy(position, sLife + 1f);
        }

    }
    public void StopCHILUNSign()
    {
        Transform tr = transform;
        for (int i = 0; i < tr.childCount; i++)
        {
            GameObject child = tr.GetChild(i).gameObject;
            child.transform.localEulerAngles = new Vector3(child.transform.localEulerAngles.x, child.transform.localEulerAngles.y,0);
        }
    }
}
