/*
 * Fills and closes the explanation popup from text held on CampProxy. Start routes every
 * collider's click to DealClickUIButton, then InitData sets the tip label from mShowTips, or from
 * a default localized string when it is null, and sets the body from mShowTexts. Closing clears
 * both fields, so the next popup starts without stale text.
 */
using System;
using UnityEngine;
using CALNEREN.Patterns;

public class HRSceneExplanationWndComponent : MonoBehaviour
{
    /// <summary>
    /// 数据代理
    /// </summary>
    private CampProxy proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;



    void Start()
    {
        /// 添加组件事件
        /// 添加组件Listener
        BoxCollider[] allBoxcpts = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bCpt in allBoxcpts)
        {
            UIEventListener.Get(bCpt.gameObject).onClick = DealClickUIButton;
        }
        InitData();
    }


    void Update()
    {

    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData()
    {
        UILabel cpt = this.gameObject.GetComponentByLocalPath<UILabel>("PanelShow/LabelText");
        UILabel cptTips = this.gameObject.GetComponentByLocalPath<UILabel>("LabelTip");
        if (proxy.mShowTips != null)
        {
            cptTips.text = proxy.mShowTips;
        }
        else
        {
            cptTips.text = Game.GetLanguageByKey("TrialUI00000011");
        }
        // Literal backslash-n pairs in the text become line breaks; mShowTexts must not be null
        // here.
        cpt.text = proxy.mShowTexts.Replace("\\n", "\n");
    }



    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("Close"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerExplanationWnd.NAME, false);
            proxy.mShowTips = null;
            proxy.mShowTexts = null;
        }
    }
}
