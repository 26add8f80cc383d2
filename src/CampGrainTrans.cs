/*
 * Shows the cost and reward text of four grain carts, lets the player pick one, and starts its
 * transport through the owning window component. Init must run first. It stores that component,
 * fills the cost labels from the grain table and marks the initial choice. The click handlers then
 * move the selection held in m_carId. ClickStartTrans checks funds for cart 1 only, passes the
 * choice to the window, hides this screen and records diamond spending for carts whose table row
 * has PayType 1.
 */
using UnityEngine;
using System;
using CALNEREN.Patterns;
using SanGuo.DB;

public class CampGrainTrans : MonoBehaviour
{
    public UISprite[] m_masks;

    public UILabel m_needMoney_1;
    public UILabel m_needMoney_2;
    public UILabel m_needMoney_3;
    public UILabel m_needMoney_4;

    public string m_selectName;
    public string m_comonName;

    CampGrainWndComponent m_campGrainWndComponent;
    ushort m_carId;
    public void Init(CampGrainWndComponent camp,ushort carId)
    {

        PlayerProxy playerProxy = new PlayerProxy();

        PlayerBaseInfo playerBaseInfo = new PlayerBaseInfo();

        playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

        playerBaseInfo = playerProxy.playerBaseInfo;

        m_campGrainWndComponent = camp;


        SanGuo.DB.CampGrain grain = (SanGuo.DB.DBStore.instance).getCampGrain(2);
        m_needMoney_2.text = string.Format("[b][4E3922]{0}", grain.PayNum);

        grain = (SanGuo.DB.DBStore.instance).getCampGrain(3);
        m_needMoney_3.text = string.Format("[b][4E3922]{0}", grain.PayNum);

        grain = (SanGuo.DB.DBStore.instance).getCampGrain(4);
        m_needMoney_4.text = string.Format("[b][4E3922]{0}", grain.PayNum);

        grain = (SanGuo.DB.DBStore.instance).
getCampGrain(1);
        // The comparison is strict, so silver equal to PayNum keeps the normal tag.
        if (playerBaseInfo.silver < grain.PayNum)
            m_needMoney_1.text = string.Format("[b][C00000]{0}", grain.PayNum);
        else
            m_needMoney_1.text = string.Format("[b][4E3922]{0}", grain.PayNum);

        // selectMask() hides every selection frame, so it must run before selectMask(carId), which
        // then turns on only the chosen frame.
        selectMask();

        selectMask(carId);
    }
    /// <summary>
    /// Turns on the "case" child only under C_{carId}. A carId outside 1–4 hides all four frames
    /// but is still stored and later used by ClickStartTrans.
    /// </summary>
    void selectMask(ushort carId)
    {
        
        for (int i = 1; i < 5; ++i)
        {
			PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, String.Format("SecondBack/C_{0}/case", i)).gameObject.SetActive(i == carId);
        }

        m_carId = carId;
    }

    void selectMask()
    {
        for (int i = 1; i < 5; ++i)
        {
            SanGuo.DB.CampGrain campGrain = (SanGuo.DB.DBStore.instance).getCampGrain(i);
            // The key comes from 32 + i, so cart 1 reads CampGrainUI00000033 and cart 4 reads
            // CampGrainUI00000036. The looked-up text is then used as a format string that
            // receives RewardNum.
            string dataStr = string.Format("[825B34]{0}",Game.GetLanguageByKey(string.Format("CampGrainUI000000{0}", 32 + i)));
			PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, String.Format("SecondBack/C_{0}/bg/Text", i)).text = string.Format(dataStr, campGrain.RewardNum);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, String.Format("SecondBack/C_{0}/case", i)).gameObject.SetActive(false);
        }
    }

    public void Click_c1()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        selectMask(1);
    }
    public void Click_c2()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        selectMask(2);
    }
    public void Click_c3()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        selectMask(3);
    }
    public void Click_c4()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        selectMask(4);
    }
    public void ClickClose()
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
    }
    public void ClickStartTrans()
    {
        // The component is set only by Init. Without it nothing starts and only a warning is
        // logged.
        if (m_campGrainWndComponent != null)
        {
            SanGuo.DB.CampGrain campGrain = (SanGuo.DB.DBStore.instance).getCampGrain(1);
            // Only cart 1 is checked. A failed check returns before any sound, start or spending
            // record.
            if (m_carId == 1 && !ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, campGrain.PayNum, false))
            {
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            m_campGrainWndComponent.ClickStartTrans(m_carId);
            this.gameObject.SetActive(false);
            m_campGrainWndComponent.OnClickUpdateGrainCar11();
            // Spending is recorded after the start call, and only when the selected cart has a row
            // with PayType 1, using that row's PayNum.
            if ((SanGuo.DB.DBStore.instance).CampGrainDic().ContainsKey(m_carId))
            {
                SanGuo.DB.CampGrain campGrain2 = (SanGuo.DB.DBStore.instance).CampGrainDic()[m_carId];
                if (campGrain2.PayType == 1)
                {
                    PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
                    playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_TRANSPORT_FOOD, 1, campGrain2.PayNum, m_carId);
 
                }
            }
        }
        else
        {
            Debug.LogWarning("m_campGrainWndComponent == null");
        }
    }



}
