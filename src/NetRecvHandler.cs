/*
 * Parses each received buffer into header and body, checks the declared size against the bytes
 * actually present, and dispatches a Notification keyed by the message command to observers
 * registered for that id. One lazily built instance owns the id-to-observers map, and one lock
 * guards adding, removing and the snapshot taken before notifying.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using CALNEREN;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

using SanGuo.Protocol;

public class NetRecvHandler
{    
    protected static readonly object mStaticSyncRoot = new object();
    /// <summary>
    /// Volatile so the unlocked first check in Instance sees a fully built object; the second check
    /// under the lock lets only one instance be created.
    /// </summary>
    protected static volatile NetRecvHandler mInstance;
    
    public static NetRecvHandler Instance
    {
        get 
        {			
			if (mInstance == null)
            {				
                lock (mStaticSyncRoot)
                {					
					if (mInstance == null)
					{
						 mInstance = new NetRecvHandler();
					}
				}			
			}			
			return mInstance;
		}		
	}
	
    protected IDictionary<int, IList<IObserver>> mObserverMap;
    protected readonly object mSyncRoot = new object();
    protected NetRecvHandler()
    {
		mObserverMap = new Dictionary<int, IList<IObserver>>();
	}

    public void Handle(byte[] recvbuf, int size)
    {
        try
        {
            // Buffers under 24 bytes are dropped before MSGHeadInfo.Parse reads them.
            if (size < 24)
            {
                Debug.LogWarning("Handle buf length is illegal!");
                return;
            }

            MSGHead head = MSGHeadInfo.Parse(recvbuf);            
            Debug.Log(string.Format("Recv MsgID = 0x{0:x}  ErrorID = 0x{1:x}", head.uMsgCmd, head.uMsgErrno));

            // Long arithmetic keeps the subtraction from overflowing, and Math.Min stops a size
            // larger than the array from passing: size 100 with an 80-byte buffer counts only 80
            // bytes.
            long available = (long)Math.Min(size, recvbuf.Length) - (long)MSGHeadInfo.HeadLen;
            if ((long)head.uMsgSize - (long)MSGHeadInfo.HeadLen > available)
            {
                Debug.LogWarning("Handle msg size is illegal!");
                return;
            }

            int bodyLen = (int)(head.uMsgSize - MSGHeadInfo.HeadLen);
            Byte[] body = null;
            // An empty body leaves buf null with len 0.
            if (bodyLen > 0)
            {
                body = new Byte[bodyLen];
                Buffer.BlockCopy(recvbuf, (int)MSGHeadInfo.HeadLen, body, 0, bodyLen);
            }

            NetEventData netEventData = new NetEventData();
            netEventData.head = head;
            netEventData.buf = body;
            netEventData.len = bodyLen;            
            NotifyObservers(new Notification((int)head.uMsgCmd, netEventData));
        }
        catch (System.Exception e)
        {
            // Errors from parsing or from observer callbacks are logged here and never reach the
            // caller.
            Debug.LogError("Exception: " + e.ToString());
        }
	}
	
	/// <summary>
	/// Duplicates are not checked, so an observer added twice is notified twice.
	/// </summary>
	public virtual void RegisterObserver(int id, IObserver observer)
    {
		lock (mSyncRoot)
        {
			if (!mObserverMap.ContainsKey(id))
				mObserverMap[id] = new List<IObserver>();
			mObserverMap[id].Add(observer);
		}

	}
	
	public virtual void NotifyObservers(INotification notification)
    {
		
		IList<IObserver> observersRef = null;

		lock (mSyncRoot)
        {
			if (mObserverMap.ContainsKey(notification.ID))
            {
				IList<IObserver> observers = mObserverMap[notification.ID];
			 	// The copy lets callbacks run outside the lock and register or remove observers
			 	// without changing this loop.
			 	observersRef = new List<IObserver>(observers);
			}
		}
		
		if (observersRef != null)
        {
			for (int i = 0; i < observersRef.Count; i++)
            {
				IObserver observer = observersRef[i];
				observer.NotifyObserver(notification);
			}
		}

	}
	
	public virtual void RemoveObserver(int id, object notifyContext)
    {
		lock (mSyncRoot)
        {
			if (mObserverMap.ContainsKey(id))
            {
				IList<IObserver> observers = mObserverMap[id];
				
				for (int i = 0; i < observers.Count; i++)
                {
					// Only the first observer with a matching context goes; an emptied list is
					// dropped so the id maps to nothing.
					if (observers[i].CompareNotifyContext(notifyContext))
                    {
						observers.RemoveAt(i);
						break;
					}
				}

				if (observers.Count == 0)
                {
					mObserverMap.Remove(id);
				}
			}
		}

	}

}
