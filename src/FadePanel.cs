/*
 * Fades every UIWidget under a panel in or out over real time, so a zero time scale does not stop
 * it. Begin sets up a component and enables it. Start records the start time and the from/to
 * alpha. Update blends the alpha until the fade completes. When the fade completes, the component
 * runs the callback, can deactivate the panel, clears the shared IsFading flag and removes itself.
 */
using UnityEngine;
public class FadePanel : MonoBehaviour
{
    /// <summary>
    /// 回调函数
    /// </summary>
    public delegate void fadecallback();

    /// <summary>
    /// 面板fade操作
    /// </summary>
    public enum eFadePanelOption
    {
        /// <summary>
        /// 不做任何操作
        /// </summary>
        DoNothing,
        /// <summary>
        /// 关闭面板
        /// </summary>
        DisableWhenFinished,
    }

    /// <summary>
    /// 面板淡入淡出
    /// </summary>
    public enum eFadePanel
    {
        /// <summary>
        /// 不做任何操作
        /// </summary>
        DoNothing,
        /// <summary>
        /// 面板淡入
        /// </summary>
        FadeInPanel,
        /// <summary>
        /// 面板淡出
        /// </summary>
        FadeOutPanel
    }
    /// <summary>
    /// 淡入淡出面板操作 0不做任何操作，1关闭当前面板
    /// </summary>
    public eFadePanelOption fadePanelOption;
    /// <summary>
    /// 淡入淡出面板，0不做任何操作，1淡入当前, 2淡出当前
    /// </summary>
    public eFadePanel fadePanel;

    /// <summary>
    /// fade 回调
    /// </summary>
    private fadecallback Callback;

    /// <summary>
    /// 淡入淡出动画的实时秒数
    /// </summary>
    private float mStart;
    /// <summary>
    /// 因子
    /// </summary>
    private float factor;
    /// <summary>
    /// fadepanel下的所有widget
    /// </summary>
    private UIWidget[] mWidgets;
    /// <summary>
    /// 透明度
    /// </summary>
    private float alpha;
    /// <summary>
    /// 面板初始透明度0~1
    /// </summary>
    private float from;
    /// <summary>
    /// 面板目标透明度，0-1
    /// </summary>
    private float to;
    
    /// <summary>
    /// Shared by all panels: set true by any fade's Start and false by any fade's end, so it
    /// reflects only the most recent start or end.
    /// </summary>
    public static bool IsFading = false;

	/// <summary>
	/// UI淡出淡入时间，（事件＋UI面板淡入淡出时间）需要和UI跳转时间一致
	/// </summary>
    public float duration = 1.0f;

    /// <summary>
    /// Activates the target first when fading in, because an inactive object would not run Start or
    /// Update. Options are set before the component's Start runs, so Start sees them.
    /// </summary>
    public static FadePanel Begin(GameObject target, float duration, eFadePanelOption option, eFadePanel fade, fadecallback call)
    {
        if (fade == eFadePanel.FadeInPanel && !target.activeSelf)
        {
            NGUITools.SetActive(target, true);
        }

        FadePanel comp = target.GetComponent<FadePanel>();

        if (comp == null)
        {
            comp = target.AddComponent<FadePanel>();
        }

        comp.duration = duration;
        comp.fadePanelOption = option;
        comp.fadePanel = fade;
        comp.Callback = call;
        comp.enabled = true;
        return comp;
    }
		
	void Start ()
	{
        IsFading = true;
		mStart = Time.realtimeSinceStartup;
		// The widget list is captured once; widgets added later are not faded.
		mWidgets = GetComponentsInChildren<UIWidget>(); 
        if (fadePanel == eFadePanel.FadeInPanel)
        {
            // Fading in sets alpha to 0 at once, so the panel does not flash at full opacity
            // before the first Update.
            SetAlpha(0.0f);
            from = 0.0f;
            to = 1.0f;
        }
        else if (fadePanel == eFadePanel.FadeOutPanel)
        {
            from = 1.0f;
            to = 0.0f;
        }
	}

    void Update ()
	{
		// Elapsed time divided by duration, clamped to 0 to 1. With duration 1 and 0.25 s elapsed,
		// factor is 0.25, so a fade-in gives alpha 0.25.
		factor = Mathf.Clamp01((Time.realtimeSinceStartup - mStart) / duration);
      
        alpha = from * (1f - factor) + to * factor;
        SetAlpha(alpha);

		// The fade ends when factor reaches 1, that is once the full duration has passed since
		// Start.
		if (factor == 1.0f)
        {
            if (Callback != null)
            {
                Callback();
            }

			if (fadePanelOption == eFadePanelOption.DisableWhenFinished)
			{
				NGUITools.SetActive(gameObject, false);
			}
            IsFading = false;
			// Removing the component means the next Begin on this panel adds a fresh one, whose
			// Start resets the timer.
			Destroy(this);
        }
    }

    void SetAlpha(float alpha)
    {
		foreach (UIWidget w in mWidgets)
        {
			Color color = w.color;
			color.a = alpha;
			w.color = color;
		}
	}
}
