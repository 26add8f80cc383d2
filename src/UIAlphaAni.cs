/*
 * Pushes one alpha value onto every widget under this object each frame, in the editor as well.
 * The widget list is gathered once, so widgets added later are not faded.
 */
using UnityEngine;


[ExecuteInEditMode]
public class UIAlphaAni : MonoBehaviour 
{
    private UIWidget[] mWidgets;
    public float alpha = 1;

    void Awake()
    {
        mWidgets = gameObject.GetComponentsInChildren<UIWidget>();
    }

    void Update()
    {
        if (mWidgets == null)
            mWidgets = gameObject.GetComponentsInChildren<UIWidget>();

        foreach (UIWidget w in mWidgets)
            w.alpha = alpha;
    }
}
