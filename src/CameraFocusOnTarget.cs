/*
 * Tracks one focused GameObject and calls OnItemCancelFocused on the previous object and
 * OnItemFocused on the new one when the focus changes.
 */
using UnityEngine;

public class CameraFocusOnTarget : MonoBehaviour
{
    #region   delegate method

    public delegate void OnFocusChange(GameObject go);

    public OnFocusChange OnItemFocused;
    public OnFocusChange OnItemCancelFocused;
    #endregion

    #region  public fields

    public GameObject FocusedObject
    {
        get { return mfocusedObject; }
        set { mfocusedObject = value; }
    }

    public GameObject mfocusedObject;
   
    #endregion

    #region  private fields

    private Transform focusedItem;

    #endregion

    #region method
    public void Focus(GameObject target)
    {
        if (target != mfocusedObject)
            InternalFocus(target, true);

     

    }


     void InternalFocus(GameObject target, bool isManual = false)
    {

        if (null != target && target != mfocusedObject)
        {
            // Focus moves, and the callbacks fire, only when both callbacks are assigned. Without
            // them, mfocusedObject stays unchanged.
            if (OnItemFocused != null && OnItemCancelFocused != null)
            {
                if (mfocusedObject != null) OnItemCancelFocused(mfocusedObject);
                OnItemFocused(target);
                mfocusedObject = target;
            }
        }

        // focusedItem follows the requested target even when mfocusedObject did not change.
        focusedItem = target != null ? target.transform : null;
    }


    #endregion
}
