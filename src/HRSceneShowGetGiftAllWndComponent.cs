/*
 * Shows received rewards in a popup, at most five per pass, after first opening a recruit window
 * for each qualifying gift in that batch. Start wires every BoxCollider under SaveGift to
 * DealClickUIButton and calls InitData. InitData queues values into the shared static
 * ItemCoinCollectComponent.HeroItem list and hands off to InitDataMain. InitDataMain opens one
 * HeroRecruitWnd per queued value and re-enters itself through
 * ErrorCodeWnd.OnClickPurpleHeroListener. Once the queue is empty it fills the reward slots and
 * removes the shown gifts from PlayerBagProxy.mShowGiftList, and Close reopens the window while
 * gifts remain.
 */
using UnityEngine; 
using SanGuo.DB;
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class HRSceneShowGetGiftAllWndComponent : MonoBehaviour
{
    /// <summary>
    /// Bag proxy holding the gift list, background flags and texts; it is set in Start, so every
    /// other method relies on Start having run.
    /// </summary>
    PlayerBagProxy mPlayerBagProxy;
    void Start()
    {
        mPlayerBagProxy = Facade.Instance.RetrieveProxy( PlayerBagProxy.NAME ) as PlayerBagProxy;

        BoxCollider[] buttons = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SaveGift").gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach ( var v in buttons  )
	    {
            UIEventListener uiel = UIEventListener.Get(v.gameObject);
            uiel.onClick = DealClickUIButton;
	    }
        InitData();
    }

    void Update()
    {

    }

    void InitData()
    {
        int nums = mPlayerBagProxy.mShowGiftList.Count;
        if (nums >= 5)
        {
            nums = 5;
        }

        for (int i = 0; i < nums; i++)
        {
            // Only gifts whose ItemDic entry has ItemSave 7 queue their ItemPropValue for
            // recruiting, and ids missing from ItemDic are skipped.
            if ( DBStore.instance.ItemDic().ContainsKey((int)mPlayerBagProxy.mShowGiftList[i].id) && DBStore.instance.ItemDic()[(int)mPlayerBagProxy.mShowGiftList[i].id].ItemSave == 7)
            {
                ItemCoinCollectComponent.HeroItem.Add(DBStore.instance.ItemDic()[(int)mPlayerBagProxy.mShowGiftList[i].id].ItemPropValue);
            }
        }
        
        InitDataMain( null );
    }

    /// <summary>
    /// The collect argument is not read; the parameter lets the method be stored in
    /// ErrorCodeWnd.OnClickPurpleHeroListener.
    /// </summary>
    void InitDataMain( ErrorCodeWnd.ItemCoinCollect collect = null )
    {
        ErrorCodeWnd.OnClickPurpleHeroListener = null;
        ErrorCodeWnd.OnClickPurpleHeroListenerData = null;

        if (ItemCoinCollectComponent.HeroItem.Count > 0)
        {
            // Example: with two queued values, the first two calls each open one HeroRecruitWnd
            // and return, and the third call, made through this listener, finds the queue empty
            // and builds the reward view.
            ErrorCodeWnd.OnClickPurpleHeroListener = InitDataMain;
            Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, ItemCoinCollectComponent.HeroItem[0], EUILayer.MaxLayer);
            ItemCoinCollectComponent.HeroItem.RemoveAt(0);
            // With no gifts left there is no reward view to build, so the rest of the queue is
            // dropped and the popup closes.
            if (mPlayerBagProxy.mShowGiftList.Count <= 0)
            {
                ItemCoinCollectComponent.HeroItem.Clear();
                Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME, false );
            }
            return;
        }  
        
        // Unity's overloaded == reports a destroyed component as null, and this method can still
        // be reached later through the static listener.
        if (this == null)
        {
            return;
        }

        if (this.gameObject == null)
        {
            return;
        }

        //背景
        PublicFunction.GetComponentByLocalPath<TweenRotation>(gameObject, "SaveGift/Light").enabled = mPlayerBagProxy.mIsShowBgShineMove;
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SaveGift/Light").gameObject.SetActive(mPlayerBagProxy.mIsShowBgShine);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISpriteLight").gameObject.SetActive(mPlayerBagProxy.mIsShowBgShine);
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SaveGift/Tip1").text = mPlayerBagProxy.mShowBgTip1;
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SaveGift/Tip2").text = mPlayerBagProxy.mShowBgTip2;
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SaveGift/Text").text = mPlayerBagProxy.mShowBgText;
        if (mPlayerBagProxy.mShowBgText == null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SaveGift/Gift").localPosition = new Vector3(0, 32, 0);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SaveGift/Gift").localPosition = new Vector3(0, 12, 0);
        }

        //奖励
        int iNum = 0;
        int nums = mPlayerBagProxy.mShowGiftList.Count;
        if (nums >= 5)
        {
            nums = 5;
        }
        // The base sprite fits three slots, and each further slot adds 110 to its width. Example:
        // 7 gifts cap at 5, iNum = 2, width 500 + 2 * 110 = 720.
        if (nums > 3)
        {
            iNum = nums - 3;
        }
        for (int i = 0; i < nums; i++)
        {
            GameObject icon = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SaveGift/Gift/" + i).gameObject, (int)mPlayerBagProxy.mShowGiftList[i].id, 20, (int)mPlayerBagProxy.mShowGiftList[i].count, 0, IconType.ItemIcon );
            icon.GetComponent<UIIconManager>().outData = (int)mPlayerBagProxy.mShowGiftList[i].count;
            icon.transform.parent.gameObject.SetActive(true);
            UIEventListener uiel = UIEventListener.Get(icon.gameObject);
            uiel.onClick = DealClickUIButton;
        }
        PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SaveGift/Sprite").SetDimensions(500 + iNum * 110, 300);
        // The gifts just shown are consumed: 7 gifts leave 2 for the next opening, and 5 or fewer
        // empty the list.
        if (mPlayerBagProxy.mShowGiftList.Count > 5)
        {
            for (int i = 0; i < 5; i++)
            {
                mPlayerBagProxy.mShowGiftList.Remove(mPlayerBagProxy.mShowGiftList[0]);
            }
        }
        else
        {
            mPlayerBagProxy.mShowGiftList.Clear();
        }
    }

    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("Close"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            // Leftover gifts reopen this window to show the next batch; mShowCallback runs only
            // when the list is empty.
            if (mPlayerBagProxy.mShowGiftList.Count > 0)
            {
                Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME, false);
                Game.GetUIManager().OpenWnd(PlayerShowGetGiftAllWnd.NAME, true, false, null, EUILayer.MaxLayer );
            }
            else
            {
                Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME, false);

                if (mPlayerBagProxy.mShowCallback != null)
                {
                    mPlayerBagProxy.mShowCallback();
                }
            }


        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            int ID = clickBtn.GetComponent<UIIconManager>().tid;
            // Items of ItemType 17 open a treasure tip keyed by outData, which holds the gift
            // count; any other id, including one missing from ItemDic, opens the plain tip.
            if (DBStore.instance.ItemDic().ContainsKey(ID) && DBStore.instance.ItemDic()[ID].ItemType == 17)
            {
                mVIPProxy.OpenTreasureTipById(clickBtn.GetComponent<UIIconManager>().outData);
            }
            else
            {
                mVIPProxy.OpenTipById(ID);
            }
        }
    }
}
