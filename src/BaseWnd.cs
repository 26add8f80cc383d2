/*
 * Base class for window mediators. It tracks a three-state lifecycle, registers the mediator with
 * the facade on open and removes it on close, and asks the UI manager to load the window's root
 * object. OpenWnd moves to WS_OPENING and requests loading; OnResLoaded receives the root and
 * moves to WS_OPEN, which calls OnOpen and then replays notifications held in
 * notDealNotifications. CloseCallBack deletes the loaded objects and returns to WS_CLOSE, whose
 * OnClose removes the mediator. The static sWndHighLayer is shared by all windows and tracks the
 * layer given to the latest window opened with curLayer set to MaxLayer.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo;

public class BaseWnd : Mediator
{
    public enum eWndStatus
    {
        WS_CLOSE = 0,
        WS_OPENING,
        WS_OPEN
    }

    /// <summary>
    /// Notifications about windows as a whole; raised by the client, ids clear of the message ids.
    /// BASE_WND_SHOW: a guide has finished and the windows it covered are shown again.
    /// </summary>
    public enum WndCommands
    {
        BASE_WND_SHOW = 0x7E0B01,
    }

    public GameObject WndRootGameobject = null;
    

    public GameObject BackgroundGameobject = null;
    public bool modal = false;
    public bool forceCenter = false;
    public EUILayer curLayer;
    public bool showScaleIn = false;
    /// <summary>
    /// Static lookup by window name, used by GetWndByName and by the guard in OpenWnd.
    /// </summary>
    public static Dictionary<string, BaseWnd> DicWnd = new Dictionary<string, BaseWnd>();
    public static EUILayer sWndHighLayer = EUILayer.UILayer1;
    protected eWndStatus mWndStatus = eWndStatus.WS_CLOSE;
    string strBackgroundPath = null;
    bool WndActiveState = false;
    public string mStrWndName = null;
    protected bool mNeedAudio = false;
    /// <summary>
    /// Notifications held here are handled in OnAfterOpenWnd once the window reaches WS_OPEN.
    /// OpenWnd clears the list, so nothing from an earlier session is replayed.
    /// </summary>
    public List<INotification> notDealNotifications = new List<INotification>();

	public BaseWnd() { }

	public BaseWnd(string name) : base(name) { }

    public static BaseWnd GetWndByName(string strName)
    {
        if (DicWnd.ContainsKey(strName))
        {
            return DicWnd[strName];
        }
        else
            return null;
    }

    /// <summary>
    /// Sets the base Mediator's name field; OpenWnd only registers with the facade when
    /// MediatorName is non-empty.
    /// </summary>
    public void SetMediatorName(string name)
    {
        m_mediatorName = name;
    }

    public virtual void Init(string wndName)
    {
        mStrWndName = wndName;

        mNeedAudio = false;
    }

    public virtual void OpenWnd(object transData)
    {
        // Refuses a second open while the window registered under this name is open or still
        // loading.
        if (DicWnd.ContainsKey(this.mStrWndName))
        {
            if (DicWnd[this.mStrWndName].IsOpen() || DicWnd[this.mStrWndName].IsOpening())
            {
                Debug.LogWarning("Can't Open window more than once! " + mStrWndName);
                return;
            }
        }

        // MaxLayer acts as a request for the next free layer: sWndHighLayer is first lowered to
        // the highest layer in use below the top, then raised by one. Example: if the highest
        // layer in use has value 3 and sWndHighLayer is at 5, it drops to 3 and the window gets 4.
        // Because curLayer is overwritten, a later reopen of the same object keeps that layer.
        if (this.curLayer == EUILayer.MaxLayer)
        {
            int maxLayer = Game.GetUIManager().GetMaxUILayerExceptTop();
            if (maxLayer < (int)(sWndHighLayer))
                sWndHighLayer = (EUILayer)maxLayer;
            sWndHighLayer++;
            this.curLayer = sWndHighLayer;
        }

        SetWndStatus(eWndStatus.WS_OPENING);
        notDealNotifications.Clear();
        // Registration failures are only logged, so loading still goes ahead.
        try
        {
            if (!string.IsNullOrEmpty(MediatorName) && Facade != null)
            {
                Facade.RegisterMediator(this);
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
        // Loading completes in OnResLoaded, which receives transData.
        Game.GetUIManager().AddUI(OnResLoaded, this.mStrWndName, this.showScaleIn, this.modal, transData, this.curLayer);
    }

    public virtual void CloseWnd()
    {
        CloseCallBack();
    }

    public virtual void CloseWndOnlyForDelay()
    {
    }

    public void CloseCallBack()
    {
        OnBeforeClose();

        // The culling mask reset pairs with SetCullingMask in OnBackgroundLoaded.
        if (BackgroundGameobject != null)
        {
            Game.GetUIManager().DeleteUI(BackgroundGameobject);
            BackgroundGameobject = null;

            Game.GetScenesManager().ResetCullingMask();
        }
        // The status returns to WS_CLOSE, and OnClose runs, only when a root object exists; a
        // window whose root has not loaded keeps its current status.
        if (WndRootGameobject != null)
        {
            Game.GetUIManager().DeleteUI(WndRootGameobject);
            WndRootGameobject = null;
            int maxLayer = Game.GetUIManager().GetMaxUILayerExceptTop();
            if (maxLayer < (int)(sWndHighLayer))
                sWndHighLayer = (EUILayer)maxLayer;
            SetWndStatus(eWndStatus.WS_CLOSE);
        }
    }

    /// <summary>
    /// While the window is opening, neither branch applies and nothing happens.
    /// </summary>
    public virtual void SwitchWnd()
    {
        if (this.IsOpen())
        {
            this.CloseWnd();
        }
        else if (this.IsClose())
        {
            this.OpenWnd(null);
        }
    }

    /// <summary>
    /// mWndStatus is updated before the hook runs, so IsOpen is already true inside OnOpen and
    /// OnAfterOpenWnd.
    /// </summary>
    public virtual void SetWndStatus(eWndStatus e, object transData = null)
    {
        mWndStatus = e;
        switch (e)
        {
            case eWndStatus.WS_CLOSE:
                OnClose();
                break;
            case eWndStatus.WS_OPENING:
                OnOpening();
                break;
            case eWndStatus.WS_OPEN:
                OnOpen(transData);
                OnAfterOpenWnd();
                break;
        }
    }

    public virtual eWndStatus GetWndStatus() { return mWndStatus; }

    public virtual EUILayer GetWndLayer() { return this.curLayer; }

    public virtual bool IsOpening() { return (mWndStatus == eWndStatus.WS_OPENING); }

    public virtual bool IsOpen() { return (mWndStatus == eWndStatus.WS_OPEN); }

    public virtual bool IsClose() { return (mWndStatus == eWndStatus.WS_CLOSE); }

    public virtual void Update() { }

    public virtual void FixedUpdate() { }

    public virtual void SetDontDestroyOnLoad()
    {
        Object.DontDestroyOnLoad(WndRootGameobject);
    }

    public virtual void SetActive(bool bActive)
    {
        // The cached state makes repeated calls with the same value do nothing; OnEnable runs only
        // on a change to active.
        if (WndRootGameobject != null && (WndActiveState != bActive))
        {
            WndActiveState = bActive;
            WndRootGameobject.SetActive(bActive);
            if (bActive)
            {
                OnEnable();
            }
        }
    }

    public virtual void OnEnable()
    {
    }

    public virtual bool IsActive()
    {
        return WndRootGameobject.activeSelf;
    }
    protected virtual void OnOpening() { }

    protected virtual void OnOpen(object transData) { }

    public virtual void OnRefresh() { }

    protected virtual void OnClose() 
    {
        try
        {
            if (Facade.HasMediator(MediatorName) == true)
            {
                Facade.RemoveMediator(MediatorName);
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    protected virtual void OnBeforeClose() { }

    #region UI create call back
    void OnBackgroundLoaded(GameObject go)
    {
        BackgroundGameobject = go;

        // Sets point filtering on the background's atlas texture and switches the scene culling
        // mask while the background is shown.
        BackgroundGameobject.GetComponentInChildren<UISprite>().atlas.spriteMaterial.mainTexture.filterMode = FilterMode.Point;
        Game.GetScenesManager().SetCullingMask();
    }

    void OnResLoaded(GameObject go, object transData)
    {
        WndRootGameobject = go;
        // Syncs the cached state used by SetActive with the loaded root.
        WndActiveState = WndRootGameobject.activeSelf;
        WndRootGameobject.name += "_SanguoWnd";
        SetWndStatus(eWndStatus.WS_OPEN, transData);
    }
    #endregion

    public bool IsTopWnd()
    {
        // A window counts as top when its layer is at most one below sWndHighLayer. Example: with
        // sWndHighLayer at 4, layers 3 and 4 are top.
        return (int)this.curLayer >= ((int)BaseWnd.sWndHighLayer) - 1;
    }

    public void OnAfterOpenWnd()
    {
        if (this.IsOpen())//保护一下）
        {
            foreach (INotification notification in notDealNotifications)
            {
                this.HandleNotification(notification);
            }
            notDealNotifications.Clear();
        }
    }
}
