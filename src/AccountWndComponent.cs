/*
 * Account panel of LoginWnd (when no platform SDK signs in): the account and password typed are
 * handed to SDKProxy and the login goes on as after an SDK sign-in (NotifyTypes.LoginCallBack).
 * An empty account or password is refused with a tip.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class AccountWndComponent : MonoBehaviour
{
    public UIInput accountInput;
    public UIInput passwordInput;
    public GameObject loginBtn;

    void Start()
    {
        if (loginBtn != null)
        {
            UIEventListener.Get(loginBtn).onClick = OnClickLogin;
        }
        if (accountInput != null && !string.IsNullOrEmpty(Game.GetSDKProxy().userID))
        {
            accountInput.value = Game.GetSDKProxy().userID;
        }
    }

    private void OnClickLogin(GameObject go)
    {
        string account = accountInput != null ? accountInput.value.Trim() : string.Empty;
        string password = passwordInput != null ? passwordInput.value : string.Empty;
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            Facade.Instance.SendNotification(NotifyTypes.TipsMessage, Game.GetLanguageByKey("LoginUI0002"));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetSDKProxy().userID = account;
        Game.GetSDKProxy().password = password;
        Facade.Instance.SendNotification(NotifyTypes.LoginCallBack);
    }
}
