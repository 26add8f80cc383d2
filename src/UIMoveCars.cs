/*
 * Drives a map marker for one enemy wave. InitData takes a route and a wave record and starts
 * every child TweenPosition at the part of its trip already used up on server time. It then
 * staggers up to ten numbered unit children by the wave's pace from the Barbarian table. A
 * countdown and the wave number are written to the Time and Num labels that sit beside obj1[0].
 * Each frame, Update compares every obj1 object with the obj2 object of the same index, picks one
 * of eight headings, and sets that sprite's flip and animation prefix. The wave record reaches the
 * countdown through mdata, which InitData and GetHaveRunWay assign.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class UIMoveCars : MonoBehaviour
{

    public UISprite mCase;
    /// <summary>
    /// Paired by index with obj2: the offset obj1[i] minus obj2[i] sets the heading of obj1[i]'s
    /// sprite, so obj2 needs at least as many entries as obj1. obj1[0] also decides which sprite
    /// gets the wave's atlas and where the labels are looked up.
    /// </summary>
    public List<GameObject> obj1;
    public List<GameObject> obj2;
    public enum EnumFly
    {
        Up = 0,
        Down = 180,
        Left = 90,
        Right = -90,
        LeftUp = 45,
        LeftDown = 135,
        RightUp = -45,
        RightDown = -135,
    }

    /// <summary>
    /// Written by MathFandx and read straight after by Update for the same index, so between frames
    /// it holds only the last pair's heading. It defaults to Down, which is also the result for a
    /// zero offset.
    /// </summary>
    private EnumFly mEnumFly = EnumFly.Down;

    public double lifetime;

    UILabel mTime;
    UILabel mName;

    public InvadeProxy.InvadeData.BattleLine Route;
    public InvadeProxy.InvadeData.MapEnemyData mMapEnemyData;

    /// <summary>
    /// Counts the ticks of OneDoInitTime; GetHaveRunWay uses it in place of server time when there
    /// is no time manager.
    /// </summary>
    private int moniTime = 0;
    public UIAtlas UIAtlas1;
    public UIAtlas UIAtlas2;

    /// <summary>
    /// Added to elapsed time in GetHaveRunWay; nothing in this class assigns it, so it stays zero.
    /// </summary>
    private float hasgoTime = 0;

    public void InitData(InvadeProxy.InvadeData.BattleLine route, InvadeProxy.InvadeData.MapEnemyData data, bool bol = false)
    {
        moniTime = 0;
        Route = route;
        mMapEnemyData = data;

        // The true argument includes inactive children, so tweens under units switched off below
        // are synced too. Duration is the wave's whole lifetime and the factor is the elapsed
        // fraction; for example, born 100, dies 200 and server time 150 give duration 100 and
        // factor 0.5.
        TweenPosition[] tweens = gameObject.GetComponentsInChildren<TweenPosition>(true);
        foreach (TweenPosition tween in tweens)
        {
            tween.duration = GetAllRunWay(mMapEnemyData);
            tween.tweenFactor = GetHaveRunWay(mMapEnemyData);
            tween.PlayForward();
        }

        // A wave with no Barbarian entry keeps only the uniform timing above, with no stagger and
        // no atlas change.
        if (DBStore.instance.BarbarianDic().ContainsKey(mMapEnemyData.GetWaveidx))
        {
            float jiangetime = DBStore.instance.BarbarianDic()[mMapEnemyData.GetWaveidx].Pace;
            // Children named "0" to "9" are units, and unit n sets off n*Pace after the first. A
            // unit is shown only while n is below Amount; Amount 4 shows units 0 to 3.
            for (int n = 0; n < 10; n++)
            {
                Transform tran = transform;
                for (int i = 0; i < tran.childCount; i++)
                {
                    if (tran.GetChild(i).name == n.ToString())
                    {
                        tran.GetChild(i).gameObject.SetActive(n <= DBStore.instance.BarbarianDic()[mMapEnemyData.GetWaveidx].Amount - 1);
                        // Runs once per matched child, but each time it sets the same obj1[0]
                        // sprite from the wave's Model.
                        SetAtlas(DBStore.instance.BarbarianDic()[mMapEnemyData.GetWaveidx].Model);
                        // A unit whose staggered start is still later than server time keeps the
                        // unstaggered timing from the first loop.
                        if ((Game.GetTimeManager() != null ? Game.GetTimeManager().serverTime : moniTime) - mMapEnemyData.GetBronTime - n * jiangetime < 0)
                        {
                            continue;
                        }
                        // Re-syncs the unit's two tweens and the first child of each with its
                        // offset. With Pace 2, unit 3's offset is 6, so born 100, dies 200 and
                        // server time 150 give a factor of (150-100-6)/100 = 0.44.
                        SetTweenPosition(PublicFunction.GetComponentByLocalPath<TweenPosition>(tran.GetChild(i).gameObject, "busf"), n * jiangetime);
                        SetTweenPosition(PublicFunction.GetComponentByLocalPath<TweenPosition>(tran.GetChild(i).gameObject, "buss"), n * jiangetime);
                        SetTweenPosition(PublicFunction.GetComponentByLocalPath<Transform>(tran.GetChild(i).gameObject, "busf").GetChild(0).GetComponent<TweenPosition>(), n * jiangetime);
                        SetTweenPosition(PublicFunction.GetComponentByLocalPath<Transform>(tran.GetChild(i).gameObject, "buss").GetChild(0).GetComponent<TweenPosition>(), n * jiangetime);
                    }
                }
            }
        }

        mName = PublicFunction.GetComponentByLocalPath<UILabel>(obj1[0].transform.parent.gameObject, "Num");
        mName.text = string.Format("[b]{0}", mMapEnemyData.GetWaveidx);

        // Starts the countdown from the remaining lifetime; mdata is set here as well as by the
        // GetHaveRunWay calls above.
        mdata = data;
        Setlifetime(mdata.GetDieTime - (Game.GetTimeManager() != null ? Game.GetTimeManager().serverTime : moniTime));
    }

    void SetAtlas(string typename)
    {
        // The Model string picks the atlas: "1" gives UIAtlas1 and "2" gives UIAtlas2. Anything
        // else, including text that TryParse rejects (which leaves 0), only logs a warning and
        // keeps the current atlas.
        int type;
        int.TryParse(typename, out type);
        if (type == 1)
        {
            obj1[0].GetComponent<UISprite>().atlas = UIAtlas1;
        }
        else if (type == 2)
        {
            obj1[0].GetComponent<UISprite>().atlas = UIAtlas2;
        }
        else
        {
            Debug.LogWarning("Barbarian异常 Model = " + typename);
        }
    }

    void SetTweenPosition(TweenPosition tween, float flo)
    {
        // Moves the tween's start earlier by the unit's offset, then restarts it at the elapsed
        // fraction less that offset. A zero offset leaves delay as it was.
        if (flo > 0)
        {
            tween.delay -= flo;
        }

        tween.ResetToBeginning();
        tween.tweenFactor = GetHaveRunWay(mMapEnemyData, flo);
        tween.PlayForward();
    }

    public void InitData()
    {
        // Replays setup with the route and wave data kept from the last call, so the tweens and
        // the countdown resync to the current time.
        InitData(Route, mMapEnemyData);
    }

    //根据数据来决定已经走的路线
    private float GetHaveRunWay(InvadeProxy.InvadeData.MapEnemyData data, float flo = 0)
    {
        // Elapsed fraction is (now - born - offset + hasgoTime) / (dies - born). Without a time
        // manager, moniTime serves as now.
        if (Game.GetTimeManager() == null)
        {
            return (moniTime - data.GetBronTime - flo + hasgoTime) / (data.GetDieTime - data.GetBronTime);
        }
        // Sets mdata, as InitData does; OneDoInitTime and the countdown start at the end of
        // InitData read it.
        mdata = data;
        double elapsedTime = (Game.GetTimeManager().serverTime - data.GetBronTime - flo + hasgoTime);
        double lifeTime = (data.GetDieTime - data.GetBronTime);
        return (float)(elapsedTime / lifeTime);
    }

    //获取动画总时间（秒）
    private float GetAllRunWay(InvadeProxy.InvadeData.MapEnemyData data)
    {
        // The trip length is the wave's lifetime, dies minus born.
        return (data.GetDieTime - data.GetBronTime);
    }

    void Setlifetime(double flo)
    {
        if (obj1[0] != null && obj2[0] != null)
        {
            lifetime = flo;
            // Negative remaining time is clamped to zero. CancelInvoke first stops any earlier
            // timer, so a repeated InitData does not stack two ticks per second; the first tick
            // runs at once.
            if (lifetime <= 0)
            {
                lifetime = 0;
            }

            mTime = PublicFunction.GetComponentByLocalPath<UILabel>(obj1[0].transform.parent.gameObject, "Time");
            CancelInvoke();
            InvokeRepeating("OneDoInitTime", 0, 1);
        }
    }

    InvadeProxy.InvadeData.MapEnemyData mdata;

    void OneDoInitTime()
    {
        // Once lifetime reaches zero the label keeps its last text, and if Setlifetime started at
        // zero the label is never written. Each tick recomputes the remaining time from mdata
        // rather than subtracting one.
        if (mTime != null && lifetime > 0)
        {
            lifetime = mdata.GetDieTime - (Game.GetTimeManager() != null ? Game.GetTimeManager().serverTime : moniTime);
            if (lifetime <= 0)
            {
                lifetime = 0;
            }
            moniTime++;
            mTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour((int)lifetime));
        }
    }


    void Start()
    {
    }

    void Update()
    {
        if (obj1.Count > 0 && obj2.Count > 0)
        {
            for (int i = 0; i < obj1.Count; i++)
            {
                // The offset is taken in world space, x and y only.
                MathFandx(obj1[i].transform.position.x - obj2[i].transform.position.x, obj1[i].transform.position.y - obj2[i].transform.position.y);
                UISprite sp = obj1[i].GetComponent<UISprite>();
                UISpriteAnimation ani = obj1[i].GetComponent<UISpriteAnimation>();
                if (sp == null || ani == null)
                {
                    continue;
                }
                // Leftward headings reuse the rightward prefixes with a horizontal flip; Up, Down
                // and the rightward headings are unflipped.
                switch (mEnumFly)
                {
                    case EnumFly.Up:
                        sp.flip = UIBasicSprite.Flip.Nothing;
                        ani.namePrefix = "1000";
                        break;
                    case EnumFly.Down:
                        sp.flip = UIBasicSprite.Flip.Nothing;
                        ani.namePrefix = "5000";
                        break;
                    case EnumFly.Left:
                        sp.flip = UIBasicSprite.Flip.Horizontally;
                        ani.namePrefix = "3000";
                        break;

                    case EnumFly.Right:
                        sp.flip = UIBasicSprite.Flip.Nothing;
                        ani.namePrefix = "3000";
                        break;

                    case EnumFly.LeftUp:
                        sp.flip = UIBasicSprite.Flip.Horizontally;
                        ani.namePrefix = "2000";
                        break;
                    case EnumFly.LeftDown:
                        sp.flip = UIBasicSprite.Flip.Horizontally;
                        ani.namePrefix = "4000";
                        break;
                    case EnumFly.RightUp:
                        sp.flip = UIBasicSprite.Flip.Nothing;
                        ani.namePrefix = "2000";
                        break;
                    case EnumFly.RightDown:
                        sp.flip = UIBasicSprite.Flip.Nothing;
                        ani.namePrefix = "4000";
                        break;
                }
            }
        }
    }

    void MathFandx(float x, float y)
    {
        // Sorts the offset into eight sectors, where an axis is dominant when it is at least twice
        // the other. Positive y gives Down and negative y gives Up; positive x gives Left and
        // negative x gives Right; otherwise the heading is diagonal. For example, (1, 3) gives
        // Down, (-3, 1) gives Right and (2, 2) gives LeftDown. On a boundary the earlier branch
        // wins, so (1, 2) gives Down.
        if (MathAbs(x) == 0 && MathAbs(y) == 0)
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("无动作");
            }
            mEnumFly = EnumFly.Down;
        }
        else if (x >= 0 && y >= 0 && 2 * MathAbs(x) <= MathAbs(y) || x <= 0 && y >= 0 && 2 * MathAbs(x) <= MathAbs(y))
        {
            mEnumFly = EnumFly.Down;
        }
        else if (x <= 0 && y <= 0 && 2 * MathAbs(x) <= MathAbs(y) || x >= 0 && y <= 0 && 2 * MathAbs(x) <= MathAbs(y))
        {
            mEnumFly = EnumFly.Up;
        }
        else if (x <= 0 && y <= 0 && 2 * MathAbs(y) <= MathAbs(x) || x <= 0 && y >= 0 && 2 * MathAbs(y) <= MathAbs(x))
        {
            mEnumFly = EnumFly.Right;
        }
        else if (x >= 0 && y >= 0 && 2 * MathAbs(y) <= MathAbs(x) || x >= 0 && y <= 0 && 2 * MathAbs(y) <= MathAbs(x))
        {
            mEnumFly = EnumFly.Left;
        }
        else if (x <= 0 && y >= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.RightDown;
        }
        else if (x >= 0 && y >= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.LeftDown;
        }
        else if (x <= 0 && y <= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.RightUp;
        }
        else if (x >= 0 && y <= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.LeftUp;
        }

    }

    float MathAbs(float abs)
    {
        return Mathf.Abs(abs);
    }
}
