/*
 * Handles the gift-code dialog: confirm sends the typed code to the player proxy and hides the
 * dialog, while cancel clears the input and hides it.
 */
using System;
using CALNEREN.Patterns;
using UnityEngine;
using UnityEngine.UI;
using SanGuo.DB;
using UnityEngine.EventSystems;

public class RedeemCodeWndComponent : MonoBehaviour
{
    public UIInput code;
    public UIButton cancleBtn;
    public UIButton sureBtn;

    private PlayerProxy proxy;

    void Start()
    {
        UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
        UIEventListener.Get(cancleBtn.gameObject).onClick = OnClickCancleBtn;
        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Asks the mobile soft keyboard for its ASCII-capable layout.
        code.keyboardType = UIInput.KeyboardType.ASCIICapable;

    }
    void OnClickSureBtn(GameObject obj)
    {
        // An empty value or the RoleInform0008 text only plays the error sound; a code containing
        // a space shows a tip instead of being sent.
        if (!string.IsNullOrEmpty(code.value)&&code.value != Game.GetLanguageByKey("RoleInform0008"))
        {
            if (code.value.Contains(" "))
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_ERROR);
                Facade.Instance.SendNotification(NotifyTips.SHOW_TIPS, Game.GetLanguageByKey("RoleInformCode0007"));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
                proxy.ReqActCode(code.value);
                // The dialog hides right after the request is sent, without waiting for a reply.
                this.gameObject.SetActive(false);
            }
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_ERROR);
        }
    }

    void OnClickCancleBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
        code.value = string.Empty;
        this.gameObject.SetActive(false);
    }
}
