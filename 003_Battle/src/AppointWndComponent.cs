/*
 * The office appointment window's view (AppointWnd): the main panel shows the prestige level and
 * experience and how many offices are open, the detail panel the offices of the type the window
 * shows (AppointWnd.curType), the upgrade panel the new prestige level, and the voucher label the
 * appointment voucher count in the bag.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class AppointWndComponent : MonoBehaviour
{
    public UILabel prestigeLvLabel;
    public UILabel prestigeExpLabel;
    public UILabel openCountLabel;
    public UILabel detailLabel;
    public GameObject upGradePanel;
    public UILabel upGradeLvLabel;
    public UILabel vochersLabel;
    public int vochersItemID;

    private HeroOfficeProxy.OfficeData GetData()
    {
        HeroOfficeProxy proxy = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        return proxy != null ? proxy.MyOfficeData : null;
    }

    public void RefreshMainPanel()
    {
        HeroOfficeProxy.OfficeData data = GetData();
        if (data == null)
        {
            return;
        }
        if (prestigeLvLabel != null)
        {
            prestigeLvLabel.text = data.GetProstigeLv.ToString();
        }
        if (prestigeExpLabel != null)
        {
            prestigeExpLabel.text = data.GetProstigeExp.ToString();
        }
        if (openCountLabel != null)
        {
            openCountLabel.text = data.GetOpenOffice().Count.ToString();
        }
    }

    public void refreshDetailPanel()
    {
        HeroOfficeProxy.OfficeData data = GetData();
        if (data == null || detailLabel == null)
        {
            return;
        }
        List<HeroOfficeProxy.OfficeData.OfficeBasic> offices = data.GetOfficInType(AppointWnd.curType);
        int open = 0;
        for (int i = 0; i < offices.Count; i++)
        {
            if (data.IsOfficeOpen(offices[i].GetOfficID))
            {
                open++;
            }
        }
        detailLabel.text = string.Format("{0}/{1}", open, offices.Count);
    }

    public void RefreshPrestigeUpGradePanel()
    {
        HeroOfficeProxy.OfficeData data = GetData();
        if (upGradePanel != null)
        {
            upGradePanel.SetActive(true);
        }
        if (upGradeLvLabel != null && data != null)
        {
            upGradeLvLabel.text = data.GetProstigeLv.ToString();
        }
    }

    public void RefreshVochers()
    {
        if (vochersLabel == null)
        {
            return;
        }
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        vochersLabel.text = (bagProxy != null ? bagProxy.GetItemCountByID(vochersItemID) : 0).ToString();
    }
}
