/*
 * Keeps a server clock that the server sets and each frame advances by unscaled time, and also
 * stores the server's current day value. AddCallback stores an absolute due time on that clock,
 * and Update runs and drops each callback once its time is reached, earliest first. TimeDelay
 * starts a coroutine delay, and Update calls its optional per-frame callback until the delay ends.
 * The first UpdateServerTime call may ask PlayerProxy to send its initial camp setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

public class TimeManager : MonoBehaviour
{
	public class CallBackTime
	{		
		public Callback callback;
		public double   time;
		public CallBackTime( Callback callback, double time )
		{
			this.callback = callback;
			this.time = time;
		}
	}
	
	public delegate void Callback();
	
	private double mServerTime;
	private double mServerTimeLkTest;
	public double mServerToday;
	
	public int nowDay;
	public bool initByServer = false;
    public uint roleCreateTime;


	public double serverTime
	{
		get{
			return mServerTime;
		}
	}
	
	public double serverTimeLkTest
	{
		get{
			// Adding realtimeSinceStartup to the stored offset gives server time from the real
			// clock instead of from summed frame times.
			return mServerTimeLkTest + Time.realtimeSinceStartup;
		}
	}
	
	//当天天时间？
	public double serverToday
	{
		get{
			return mServerToday;
		}	
	}
	
	/// <summary>
	/// Counts the seconds since midnight of the server date, e.g. 13:05:10 gives 13*3600+5*60+10 =
	/// 47110.
	/// </summary>
	public int serverRemainTime()
	{
		System.DateTime cd = CommonDefine.SeverTimeCDate( ( long )mServerTime );
		int time = 0;
		time += cd.Hour *60*60;
		time += cd.Minute *60;
		time += cd.Second;
		return time;
	}
	
	public System.DateTime serverDataTime()
	{
		return CommonDefine.SeverTimeCDate( ( long )mServerTime );	
	}
	
	/// <summary>
	/// Keyed by delegate, so each callback has one pending due time, and registering it again
	/// replaces that time.
	/// </summary>
	private Dictionary< Callback, double > mDicinterval = new Dictionary< Callback, double >();

    List<EventDelegate.Callback> updateCallBackList = new List<EventDelegate.Callback>();
	// Use this for initialization
	void Start () 
	{
		mServerTime = 0;
		mServerToday = 0;
	}

    /// <summary>
    /// Sorts later times first, so the earliest due callback ends up last in the list.
    /// </summary>
    public int CallBackTimeCompare(CallBackTime callTimeX , CallBackTime callTimeY)
	{
		if( callTimeX.time < callTimeY.time ){
			return 1;
		}else if( callTimeX.time > callTimeY.time ){
			return -1;
		}
		return 0;
	}

	// Update is called once per frame
	void Update ()
	{
        Game.Instance().Update();

		// Unscaled time keeps the clock moving at real speed even when Time.timeScale is changed
		// or zero.
		mServerTime += Time.unscaledDeltaTime;
		if( mDicinterval.Count > 0 )
		{
			// Due entries are copied out first because removing from a dictionary while
			// enumerating it throws.
			List< CallBackTime > deleteKeys = new List<CallBackTime>();
            foreach (KeyValuePair<Callback, double> kv in mDicinterval)
			{
				if( kv.Value <= mServerTime )
				{
                    deleteKeys.Add(new CallBackTime(kv.Key , kv.Value));
				}
			}
			
			deleteKeys.Sort( CallBackTimeCompare );
			
			// Taking entries from the end runs callbacks from earliest to latest due time. Each is
			// dropped before it runs, so one that registers itself again keeps the new time.
			while( deleteKeys.Count > 0 )
			{
				mDicinterval.Remove(deleteKeys[ deleteKeys.Count-1 ].callback);
				
				deleteKeys[ deleteKeys.Count-1 ].callback();
				
				deleteKeys.RemoveAt( deleteKeys.Count-1 );
			}
		}

        for (int i = 0; i < updateCallBackList.Count; i++)
        {
            if (updateCallBackList[i] != null)
            {
                updateCallBackList[i]();
            }
        }
	}
	
	public void UpdateNowDay(int nowDay)
	{
		this.nowDay = nowDay;
	}
	
	public void UpdateServerTime( uint time )
	{
		mServerTime = (double)time;
		mServerTimeLkTest = (double)time - Time.realtimeSinceStartup ;
		
		// Only the first server time update can trigger the camp request, because initByServer is
		// set true afterwards whatever the proxy state.
		if( !initByServer )
		{
			PlayerProxy playerProxy = Facade.Instance.RetrieveProxy( PlayerProxy.NAME ) as PlayerProxy;
			if( playerProxy != null && !playerProxy.hasInitCamp && playerProxy.isInfoUpdate )
			{
				playerProxy.SendInitCamp();
			}
		}
		
		initByServer = true;
	}

	public void ServerToday( uint time )
	{
		mServerToday = (double)time;
	}
	
	void FixedUpdate()
	{
	}

    public void TimeDelay(float time, EventDelegate.Callback callBack, EventDelegate.Callback updateCallBack = null)
    {
        if (updateCallBack != null && !updateCallBackList.Contains(updateCallBack))
        {
            updateCallBackList.Add(updateCallBack);
        }
        StartCoroutine(DelayCoroutine(time, callBack, updateCallBack));
    }

    IEnumerator DelayCoroutine(float time,EventDelegate.Callback callBack,EventDelegate.Callback updateCallBack)
    {
        yield return new WaitForSeconds(time);
        if (callBack != null)
        {
            // Removal happens only when callBack is non-null, and if two delays share one update
            // callback, the first to finish removes it.
            if (updateCallBack != null && updateCallBackList.Contains(updateCallBack))
            {
                updateCallBackList.Remove(updateCallBack);
                updateCallBack = null;
            }
            callBack();
        }
    }
	
	public void AddCallback( Callback callback, float time )
	{
		if( callback != null )
		{
			 // The due time is absolute: at server time 1000 with time 5, the callback fires on
			 // the first Update that reaches 1005.
			 mDicinterval[callback] =  mServerTime + time ;
		}
		
	}
	
	public void AddCallback( Callback callback, double time )
	{
		if( callback != null )
		{	
			 mDicinterval[callback] = mServerTime + time;
		}
	}
	
	public void RemoveCallback( Callback callback )
	{
		if( callback != null )
		{
			if( mDicinterval.ContainsKey( callback ) )
			{
				mDicinterval.Remove( callback );
			}
		}
	}
	
	public Dictionary< Callback, double > Dicinterval
	{
		get{return mDicinterval;}	
	}
}
