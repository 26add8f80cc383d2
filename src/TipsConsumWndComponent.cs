/*
 * The view of TipsConsumWnd: title, text, the cost icons (coins and items with their counts) and
 * the yes/no buttons, which close the window and answer through VIPProxy.
 */
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;

public class TipsConsumWndComponent : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel textLabel;
    public UILabel yesLabel;
    public UILabel noLabel;
    public GameObject yesBtn;
    public GameObject noBtn;
    public UIGrid consumGrid;

    private TipsConsumWnd.TipsConsumData mData;

    /// <summary>
    /// The button handlers are set before the null check, so the buttons still close the window
    /// even without data.
    /// </summary>
    public void ShowData(TipsConsumWnd.TipsConsumData data)
    {
        mData = data;
        if (yesBtn != null)
        {
            UIEventListener.Get(yesBtn).onClick = OnClickYes;
        }
        if (noBtn != null)
        {
            UIEventListener.Get(noBtn).onClick = OnClickNo;
        }
        if (data == null)
        {
            return;
        }
        if (titleLabel != null)
        {
            titleLabel.text = data.name;
        }
        if (textLabel != null)
        {
            textLabel.text = data.test;
        }
        if (yesLabel != null)
        {
            // yesName is a language key; a null or empty key falls back to the proxy's shared yes
            // text.
            yesLabel.text = string.IsNullOrEmpty(data.yesName) ? VIPProxy.mYesText : Game.GetLanguageByKey(data.yesName);
        }
        if (noLabel != null)
        {
            noLabel.text = VIPProxy.mNoText;
        }
        if (consumGrid != null)
        {
            // The cost grid is hidden when isShowConsum is false, and no icons are built in that
            // case.
            consumGrid.gameObject.SetActive(data.isShowConsum);
            if (data.isShowConsum && data.consum != null)
            {
                for (int i = 0; i < data.consum.Count; i++)
                {
                    IDCount idCount = data.consum[i];
                    // An id found in the coin table gets a coin icon; any other id is treated as
                    // an item.
                    IconType type = DBStore.instance.CoinDic().ContainsKey(idCount.id) ? IconType.CoinIcon : IconType.ItemIcon;
                    GameObject icon = Game.GetResourceManager().GetIconByKey(null, idCount.id, type, 10, IconSize.Fine);
                    if (icon != null)
                    {
                        // Each icon is put under the grid, and the single Reposition after the
                        // loop lays them all out.
                        icon.transform.parent = consumGrid.transform;
                        UIIconManager iconManager = icon.GetComponent<UIIconManager>();
                        if (iconManager != null)
                        {
                            iconManager.SetIconCount(idCount.count);
                        }
                    }
                }
                consumGrid.Reposition();
            }
        }
    }

    private void OnClickYes(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The window closes before the proxy's yes handler runs, so that handler runs with the
        // confirmation already closed.
        Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME, false);
        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (proxy != null)
        {
            proxy.WhenClickYes();
        }
    }

    private void OnClickNo(GameObject go)
    {
        // The no button follows the same order as the yes button: it closes the window, then calls
        // the proxy's no handler.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME, false);
        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (proxy != null)
        {
            proxy.WhenClickNo();
        }
    }
}
