/*
 * Drives a main-screen gift button from the online-reward state held in VIPProxy and the
 * ActiveReward table. On start it finds its label, sprite and rotating background, then looks up
 * the current reward row. Each frame it compares server time with the last claim time plus that
 * reward's Time. It shows either a countdown or the claim text with the sprite and rotation on. It
 * hides itself and re-lays out the parent grid once the event is over. Until the proxy, base info
 * and reward row are all present, setup is retried every frame.
 */
using UnityEngine;

public class UIActiveGiftAtMainScene : MonoBehaviour
{

	private VIPProxy proxy;
    private SanGuo.DB.ActiveReward activeReward;
    private UILabel mUILabel;
    private UISprite mSprite;
    private TweenRotation mbg;

	void Start () 
	{

		DoStartLatter();
	}

	void DoStartLatter()
	{
		mUILabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Label");
		mSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Sprite");
        mbg = PublicFunction.GetComponentByLocalPath<TweenRotation>(gameObject, "bg");

		proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;


		// With no proxy yet, setup stops here and Update calls it again on the next frame.
		if(proxy == null)
		{
			return;
		}

        if (proxy.nowOnlineRewardD == 0)
        {
            Debug.Log("活动已结束");
            gameObject.SetActive(false);
            transform.parent.GetComponent<UIGrid>().Reposition();
        }

        if (SanGuo.DB.DBStore.instance.ActiveRewardDic().ContainsKey(proxy.nowOnlineRewardD))
        {
            activeReward = SanGuo.DB.DBStore.instance.getActiveReward(proxy.nowOnlineRewardD);
            // A reward is ready when server time reaches last claim plus Time, e.g. unGetLastTime
            // 1000 and Time 300 means ready at 1300 or later.
            DoRunTime((uint)Game.GetTimeManager().serverTime >= proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time);
        }
        else
        {
            Debug.LogWarning("proxy.nowOnlineRewardD 异常 = " + proxy.nowOnlineRewardD);
        }
	}	
	
	void Update () 
	{
		if(proxy != null)
		{
            // All three must be present before timing is computed; otherwise setup is rerun.
            if (proxy.mNGAckOnlineRewardBaseInfo != null && Game.GetTimeManager() != null && activeReward != null)
			{
                if (SanGuo.DB.DBStore.instance.ActiveRewardDic().ContainsKey(proxy.nowOnlineRewardD))
                {
                    // Reloads the row each frame so a change of nowOnlineRewardD picks up the next
                    // reward's Time.
                    activeReward = SanGuo.DB.DBStore.instance.getActiveReward(proxy.nowOnlineRewardD);
                }
                DoRunTime((uint)Game.GetTimeManager().serverTime >= proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time);
				
			}
			else
			{
				try
				{
					DoStartLatter();
				}
				catch
				{
					
				}
			}
		}
		else
		{
			try
			{
				DoStartLatter();
			}
			catch
			{
				
			}		
		}
	}

	void DoRunTime(bool bol)
	{

        if (proxy.isOverActGift() || proxy.nowOnlineRewardD == 0)
        {
            // An already hidden button returns early, so the grid is not repositioned again.
            if (!gameObject.activeSelf) return;
            Debug.Log("活动已结束");
            gameObject.SetActive(false);
            transform.parent.GetComponent<UIGrid>().Reposition();
            return;
        }

        mSprite.gameObject.SetActive(bol);
        mbg.enabled = bol;

		if(bol)
		{
            mUILabel.text = Game.GetLanguageByKey("ActiviteReward00001");
		}
		else
		{
            // Reached only when not ready, so server time is below the sum and the unsigned
            // subtraction cannot wrap; e.g. 1000 + 300 - 1200 shows 100 seconds.
            mUILabel.text = PublicFunction.TransTimeSecondIntToString(proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time - (uint)Game.GetTimeManager().serverTime);
		}
	}
}
