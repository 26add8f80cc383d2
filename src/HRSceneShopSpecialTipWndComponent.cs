/*
 * View of PlayerShopSpecialTipWnd, the notice that a special shop has opened: the go button
 * closes the notice and opens the special shop, the close button only closes it.
 */
using UnityEngine;

public class HRSceneShopSpecialTipWndComponent : MonoBehaviour
{
    public GameObject goBtn;
    public GameObject closeBtn;

    void Start()
    {
        if (goBtn != null) UIEventListener.Get(goBtn).onClick = OnClickGo;
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickGo(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().CloseWnd(PlayerShopSpecialTipWnd.NAME);
        Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerShopSpecialTipWnd.NAME);
    }
}
