/*
 * The office appointment window's view (AppointWnd): the main panel shows the prestige level and
 * experience and how many offices are open, the detail panel the offices of the type the window
 * shows (AppointWnd.curType), the upgrade panel the new prestige level, and the voucher label the
 * appointment voucher count in the bag. Its buttons open the next office of that type, appoint a
 * hero to an open one that has none, and close the window.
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
    public UILabel heroCountLabel;
    public GameObject upGradePanel;
    public UILabel upGradeLvLabel;
    public UILabel vochersLabel;
    public int vochersItemID;
    public GameObject openBtn;
    public GameObject appointBtn;
    public GameObject closeBtn;

    void Start()
    {
        UIEventListener.Get(openBtn).onClick = OnClickOpen;
        UIEventListener.Get(appointBtn).onClick = OnClickAppoint;
        UIEventListener.Get(closeBtn).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(AppointWnd.NAME);
        };
    }

    /// <summary>
    /// Asks to open the first office of the shown type that is not open yet.
    /// </summary>
    void OnClickOpen(GameObject go)
    {
        HeroOfficeProxy.OfficeData data = GetData();
        List<HeroOfficeProxy.OfficeData.OfficeBasic> offices = data != null ? data.GetOfficInType(AppointWnd.curType) : new List<HeroOfficeProxy.OfficeData.OfficeBasic>();
        for (int i = 0; i < offices.Count; i++)
        {
            if (!offices[i].GetOfficActivate)
            {
                HeroOfficeProxy.SendReqOfficOpen((uint)offices[i].GetOfficID, (uint)offices[i].GetOfficLv + 1);
                return;
            }
        }
    }

    /// <summary>
    /// Appoints the strongest hero that may hold it to the first open office of the shown type
    /// that has none.
    /// </summary>
    void OnClickAppoint(GameObject go)
    {
        HeroOfficeProxy.OfficeData data = GetData();
        List<HeroOfficeProxy.OfficeData.OfficeBasic> offices = data != null ? data.GetOfficInType(AppointWnd.curType) : new List<HeroOfficeProxy.OfficeData.OfficeBasic>();
        for (int i = 0; i < offices.Count; i++)
        {
            List<RecruitHero> heroes = data.GetHeroInOfficID(offices[i].GetOfficID);
            if (offices[i].GetOfficHeroId == 0 && heroes.Count > 0)
            {
                HeroOfficeProxy.SendReqOfficPosition(0, (uint)offices[i].GetOfficID, (uint)heroes[0].Uid);
                return;
            }
        }
    }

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
        if (heroCountLabel != null)
        {
            heroCountLabel.text = data.GetOfficeHero().Count.ToString();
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
            if (offices[i].GetOfficActivate)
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
