/*
 * Base for proxies that receive server messages. On registration it asks the subclass for its
 * message IDs and has the net manager route each one to HandleMSG; on removal it unregisters them.
 * Subclasses override InitMSGInterests, ListMSGInterests and HandleMSG, and InitMSGInterests runs
 * before the list is read, so a subclass can fill its list there.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

[Serializable]
public class NetProxy : Proxy, INetProxy
{
    public const string NAME = "NetProxy";
    public NetProxy()
        : this(null)
    {
    }

    /// <summary>
    /// Serializes registration and removal on the same instance against each other.
    /// </summary>
    protected readonly object mSyncRoot = new object();
    public NetProxy(string netProxyName)
        : base(netProxyName)
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        lock (mSyncRoot)
        {
            InitMSGInterests();
            IList<int> MSGInterest = ListMSGInterests();
            if (MSGInterest.Count > 0)
            {
                // One observer, built from the method name "HandleMSG" and this instance, is
                // shared by every ID; nothing is registered when the list is empty.
                IObserver observer = new Observer("HandleMSG", this);
                for (int i = 0; i < MSGInterest.Count; i++)
                {
                    Game.GetNetManager().RegisterObserver(MSGInterest[i], observer);
                }
            }
        }
    }

    public override void OnRemove()
    {
        base.OnRemove();
        lock (mSyncRoot)
        {
            IList<int> MSGInterest = ListMSGInterests();
            for (int i = 0; i < MSGInterest.Count; i++)
            {
                // Removal passes this instance rather than the observer and rereads
                // ListMSGInterests, so it unregisters only the IDs that the list still returns.
                Game.GetNetManager().RemoveObserver(MSGInterest[i], this);
            }
        }
    }

    public virtual IList<int> ListMSGInterests()
    {
        // Returns a new empty list on each call, so a proxy that does not override this registers
        // for no messages.
        return new List<int>();
    }

    public virtual void InitMSGInterests()
    {
    }

    public virtual void HandleMSG(INotification notification)
    {
    }
}
