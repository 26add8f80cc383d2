/*
 * Shows a purchase-milestone window whose component reads the player proxy's wareFareStatus and
 * switches between two views: a progress view with a top-up link, and a reached view with a claim
 * button. WareFareWnd gets WareFareWndComponent from the root on open and calls Show. It calls
 * Show again when notification 55383 or 55385 arrives, and the latter passes reward set. Show
 * rebuilds labels, progress bars and click handlers from the proxy on every call. Claiming goes
 * through PlayerProxy.SendReqWareFareReward, and the buttons close this window and may open
 * PlayerVIPWnd on the top layer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class WareFareWnd : BaseWnd
{
    public static string NAME = "WareFareWnd";
    private WareFareWndComponent wndComponent = null;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckWareFareStatus, (int)NET_ID_DEFINE.ID.AckWareFareReward
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        // Both notifications redraw only once OnOpen has found the component; AckWareFareReward passes reward
        // true, so Show also posts the diamond message.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckWareFareStatus && wndComponent != null)
        {
            wndComponent.Show();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckWareFareReward && wndComponent != null)
        {
            wndComponent.Show(true);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        wndComponent = this.WndRootGameobject.GetComponent<WareFareWndComponent>();

        if (wndComponent != null)
        {
            wndComponent.Show();
        }
    }

}

/// <summary>
/// Sizes a sprite as a share of totalWidth: SetProgress(50) with the default 512 gives width 256;
/// the stored progress field is capped at 100.
/// </summary>
public class WareFareProgress : MonoBehaviour
{
    public UISprite progressSprite;

    public uint progress;
    public UILabel progressLabel;

    public int totalWidth = 512;
    public void SetProgress(uint progress)
    {
        this.progress = progress;

        if (this.progress > 100)
        {
            this.progress = 100;
        }

        if (progressSprite != null)
        {
            progressSprite.width = (int)(totalWidth * this.progress / 100);
        }
    }
}

/// <summary>
/// Binds the two window layouts; Start wires the close handlers once, while Show rewires the other
/// buttons on every call.
/// </summary>
public class WareFareWndComponent : MonoBehaviour
{
    public WareFareProgress buyProgressBar;
    public WareFareProgress rewardProgressBar;

    public UIButton goToBuyBtn;
    public UIButton goToBuyBtn1;
    public UIButton getRewardBtn;
    public UIButton closeBtn;

    public GameObject hasGetReardSprite;

    public UISprite bgSprite;

    public GameObject buyNode;
    public GameObject rewardNode;

    public UILabel buyNeedLabel;
    public UILabel buyDaimondLabel;

    public UILabel rewardDaimondLabel;
    public UILabel rewardDescLabel;

    private int rewarDiamond = 0;
    private int needRMB = 0;


    public void Start()
    {
        if (bgSprite != null)
        {
            // Clicking the background or the close button plays the same sound and closes the
            // window.
            UIEventListener.Get(bgSprite.gameObject).onClick = (GameObject go) =>
            {
                //关闭
                Game.GetAudioManager().PlayUIAudio(700007, 0f);
                Game.GetUIManager().CloseWnd(WareFareWnd.NAME,false);
            };
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) =>
            {
                //关闭
                Game.GetAudioManager().PlayUIAudio(700007, 0f);
                Game.GetUIManager().CloseWnd(WareFareWnd.NAME, false);
            };
        }
    }

    public void Show(bool reward = false)
    {

        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;


        if (pp != null && pp.wareFareStatus != null)
        {
            // Takes the count of the first item with id 1 as the diamond reward; if none matches,
            // rewarDiamond keeps its last value, 0 at first.
            foreach (var item in pp.wareFareStatus.items)
            {
                if (item.id == 1)
                {
                    rewarDiamond = (int)item.count;
                    break;
                }
            }

            if (pp.wareFareStatus.status == 0)//还没有达成
            {
                rewardNode.SetActive(false);
                buyNode.SetActive(true);
                buyProgressBar.gameObject.SetActive(true);

                // Integer division of unsigned values truncates: current 3 and need 8 give 37
                // percent.
                buyProgressBar.SetProgress((uint)(pp.wareFareStatus.current * 100 / pp.wareFareStatus.need));
                buyProgressBar.progressLabel.text = string.Format("[b]{0}/{1}", pp.wareFareStatus.current, pp.wareFareStatus.need);



                // Assigning onClick rather than adding to it replaces any handler from an earlier
                // Show, so repeated redraws never stack clicks.
                UIEventListener.Get(goToBuyBtn.gameObject).onClick = (GameObject go) =>
                {
                    //关闭界面   
                    Game.GetAudioManager().PlayUIAudio(1001, 0f);
                    Game.GetUIManager().CloseWnd(WareFareWnd.NAME, false);
                    // The static recharge flag is set before PlayerVIPWnd opens on the top layer.
                    VIPProxy.mPanelRechargeSign = true;
                    Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true,false,null, EUILayer.MaxLayer);

                };

                buyNeedLabel.text = Game.GetLanguageByKey("WareFare003", pp.wareFareStatus.need);
                buyDaimondLabel.text = Game.GetLanguageByKey("WareFare004", rewarDiamond);
            }
            else//达成的
            {
                rewardNode.SetActive(true);
                buyNode.SetActive(false);

                UIEventListener.Get(goToBuyBtn1.gameObject).onClick = (GameObject go) =>
                {
                    //关闭界面   
                    Game.GetAudioManager().PlayUIAudio(1001, 0f);
                    Game.GetUIManager().CloseWnd(WareFareWnd.NAME, false);
                    VIPProxy.mPanelRechargeSign = true;
                    Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
                };

                rewardDescLabel.text = Game.GetLanguageByKey("WareFare005", pp.wareFareStatus.leftDays);
                rewardDaimondLabel.text = rewarDiamond.ToString();

                rewardProgressBar.gameObject.SetActive(true);
                rewardProgressBar.SetProgress((uint)(pp.wareFareStatus.current * 100 / pp.wareFareStatus.need));
                rewardProgressBar.progressLabel.text = string.Format("[b]{0}/{1}", pp.wareFareStatus.current, pp.wareFareStatus.need);
                // With no progress at all, the reward bar is hidden again after being filled.
                if (pp.wareFareStatus.current == 0)
                {
                    rewardProgressBar.gameObject.SetActive(false);
                }

                // A rewardStatus of 0 shows the claim button; any other value shows the claimed
                // sprite instead.
                if (pp.wareFareStatus.rewardStatus == 0)
                {
                    hasGetReardSprite.gameObject.SetActive(false);
                    getRewardBtn.gameObject.SetActive(true);

                    UIEventListener.Get(getRewardBtn.gameObject).onClick = (GameObject go) =>
                    {
                        Game.GetAudioManager().PlayUIAudio(1001, 0f);

                        // The handler captures the proxy fetched in this call and only sends the
                        // claim request.
                        pp.SendReqWareFareReward();
                    };
                }
                else
                {
                    hasGetReardSprite.gameObject.SetActive(true);
                    getRewardBtn.gameObject.SetActive(false);
                }

            }

            if (reward)
            {
                // Posts notification 1114117 carrying the localized WareFare008 text with the
                // diamond count.
                CALNEREN.Patterns.Facade.Instance.SendNotification(1114117,
                                                                                    Game.GetLanguageByKey("WareFare008", rewarDiamond));
            }
    
        }
        else
        {
            // Without the proxy or its status there is nothing to show, so the window closes
            // itself.
            Game.GetUIManager().CloseWnd(WareFareWnd.NAME, false);
        }
      
    }


}
