/*
 * Runs the post-battle box pick. After a delay a tip appears, and once ShowTipsLabelEnd has wired
 * the three boxes, the first click opens the chosen box with the actual reward from
 * pveProxy.ntyStaminaReward. The other two boxes then open with sample items drawn at random from
 * the StaminaReward row matching the player's level and luck. Reward icons are named by item id,
 * so clicking one opens an item tip; clicking the background then closes the window and advances
 * the PVE result window if it is open.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using SanGuo;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;

public class BattleLotteryWndComponent : MonoBehaviour
{
    public UIButton leftItem;
    public UIButton centerItem;
    public UIButton rightItem;
    public UISprite bgSprite;
    public GameObject tipsLabel;
    public GameObject tipsSprite;

    private void Start()
    {
        // Shows the tip after 0.6 s; the boxes still take no clicks until ShowTipsLabelEnd is
        // called.
        StartCoroutine(RegItemEvent());
    }

    IEnumerator RegItemEvent()
    {
        yield return new WaitForSeconds(0.6f);
        tipsLabel.SetActive(true);
        tipsSprite.SetActive(true);
    }

    public void ShowTipsLabelEnd()
    {
        if (leftItem != null)
        {
            UIEventListener.Get(leftItem.gameObject).onClick = onClickLeftItem;
        }

        if (centerItem != null)
        {
            UIEventListener.Get(centerItem.gameObject).onClick = onClickCenterItem;
        }

        if (rightItem != null)
        {
            UIEventListener.Get(rightItem.gameObject).onClick = onClickRightItem;
        }
    }

    //显示领奖彩注
    private void ShowUserGetReward(GameObject go, int pos)
    {        
             
        // All three handlers are removed first, so only one box can be picked.
        UIEventListener.Get(leftItem.gameObject).onClick = null;
        UIEventListener.Get(centerItem.gameObject).onClick = null;
        UIEventListener.Get(rightItem.gameObject).onClick = null;
        
        tipsLabel.SetActive(false);

        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Only the first drop is shown, on the clicked box; its name holds the item id that
        // OnClickRewardIcon reads back.
        if (pveProxy.ntyStaminaReward.drops.Count > 0)
        {
            NGTPVEDrop drop = pveProxy.ntyStaminaReward.drops[0];
            GameObject boxIcon = Game.GetResourceManager().GetIconByKey(null, (int)drop.tid, IconType.ItemIcon, 10, IconSize.Fine);  
            boxIcon.transform.parent = go.transform.parent;
            boxIcon.transform.localScale = Vector3.one;
            boxIcon.transform.localPosition = go.transform.localPosition;
            boxIcon.GetComponent<UIIconManager>().SetIconCount((int)drop.count);
            boxIcon.name = drop.tid.ToString();   
            UIEventListener.Get (boxIcon).onClick    = OnClickRewardIcon;

            
            go.GetComponent<BattleLotteryItemBoxComponent>().ShowBoxOpen(boxIcon, true);
        }

        Dictionary<int, StaminaReward> staminaRewardDic = DBStore.instance.StaminaRewardDic();
        StaminaReward staminaReward = null;
        // Takes the first row, in dictionary order, whose Level pair brackets the player's level
        // and whose LuckyValue pair brackets the lucky value, with both bounds inclusive. Example:
        // Level [10, 20] and LuckyValue [0, 50] match level 15 with luck 30.
        foreach (StaminaReward st in staminaRewardDic.Values)
        {
            if (st.Level.Count > 1 && st.LuckyValue.Count > 1
&& st.Level[0] <= proxy.level && st.Level[1] >= proxy.level
&& st.LuckyValue[0] <= pveProxy.ntyStaminaReward.lucky && st.LuckyValue[1] >= pveProxy.ntyStaminaReward.lucky)
            {
                staminaReward = st;
                break;
            }
        }

        if (staminaReward != null && staminaReward.ShowItemBoxID.Count >= 2)
        {
            // Two indices into ShowItemBoxID are drawn, one for each box that was not clicked.
            List<int> indexs = CommonFunc.RandomList(0, staminaReward.ShowItemBoxID.Count - 1, 2);

            int itemIndex = 0;
            //获得什么物品，与物品数量
            for (int i = 0; i < 3; i++)
            {
                // itemIndex advances only for unclicked boxes. Example: with pos 1, the left box
                // uses indexs[0] and the right box uses indexs[1].
                if (i != pos)  //排除点击的宝箱
                {
                    int randomRewardItem = staminaReward.ShowItemBoxID[indexs[itemIndex]].id;
                    GameObject boxIcon = Game.GetResourceManager().GetIconByKey(null, randomRewardItem, IconType.ItemIcon, 10, IconSize.Fine);  
                    boxIcon.transform.parent = go.transform.parent;
                    boxIcon.transform.localScale = Vector3.one;                        
                    GameObject goObj = null;

                    if (i == 0)
                    {
                        goObj = leftItem.gameObject;
                    }
                    else if (i == 1)
                    {
                        goObj = centerItem.gameObject;
                    }
                    else if (i == 2)
                    {
                        goObj = rightItem.gameObject;
                    }
                    boxIcon.GetComponent<UIIconManager>().SetIconCount(staminaReward.ShowItemBoxID[indexs[itemIndex]].count);  
                    boxIcon.name = randomRewardItem.ToString();
                    UIEventListener.Get(boxIcon).onClick = OnClickRewardIcon;
                    itemIndex++;
                    goObj.GetComponent<BattleLotteryItemBoxComponent>().ShowBoxOpen(boxIcon, false);
                }
            }
        }

        // The notified reward is cleared once it has been shown.
        pveProxy.ntyStaminaReward = null;

        // The background closes the window only after a box has been picked.
        if (bgSprite != null)
        {
            UIEventListener.Get(bgSprite.gameObject).onClick = CloseWnd;
        }

    }

    public void OnClickRewardIcon(GameObject go)
    { 
        int id = 0;
        // A name that is not a positive number leaves id at 0, and the click is ignored.
        int.TryParse(go.name, out id);
        if (id > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                vipProxy.OpenTipById(id);
            }
	    }
    }



    public void onClickLeftItem(GameObject go)
    {
        ShowUserGetReward(go, 0);
    }

    public void onClickCenterItem(GameObject go)
    {
        ShowUserGetReward(go, 1);
    }

    public void onClickRightItem(GameObject go)
    {
        ShowUserGetReward(go, 2);
    }

    public void CloseWnd(GameObject go)
    {
        Game.GetUIManager().CloseWnd(BattleLotteryWnd.NAME);
        // After the lottery closes, an open PVE result window is told to continue as if its next
        // button had been clicked.
        if (Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME))
        {
            PVEResultWnd pveResultWnd = Facade.Instance.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd;
            pveResultWnd.onClickNextCoustomBtn();
        }
    }
}
