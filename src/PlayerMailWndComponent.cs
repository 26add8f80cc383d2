/*
 * Mail list view driven by PlayerMailWnd, which calls InitProxy and then Refresh.
 * ShowPlayerMailList rebuilds mailList from the proxy's type 0 mails and sorts it newest first. It
 * hands the list to a PUIWrapContent, which fills pooled rows through InitItemDataMain and reports
 * clicks to OnClickUserMailItem. The scroll position is restored from the panel's clip offset,
 * scrolling is off for five rows or fewer, and clicking a row shows that mail in mailInfoWnd.
 */
using System;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerMailWndComponent : MonoBehaviour
{
    public UIButton closeBtn;
    public GameObject spaceclose;
    public GameObject playerMailItem;
    public GameObject mailInfoWnd;
    public UIScrollView prizeMailList;
    public MailProxy proxy = null;
    private BetterList<NGTMailEntity> mailList = new BetterList<NGTMailEntity>();

    public PUIWrapContent wrap;
    /// <summary>
    /// Index of the last clicked row; -1 until a row is clicked.
    /// </summary>
    private int m_clickmailIndex = -1;

    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick += OnClickReturnBtn;
        UIEventListener.Get(spaceclose).onClick += OnClickReturnBtn;
    }

    void Update()
    {
    }

    public void OnClickReturnBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME);
    }

        public void InitProxy(MailProxy proxy)
        {
            this.proxy = proxy;
        }

        public void Refresh(bool isShowResetEffc)
        {
            ShowPlayerMailList(isShowResetEffc);
        }

        public void ShowPlayerMailList(bool isShowResetEffc)
        {

            // Rebuilt from the proxy on every refresh, so removed mails drop out.
            mailList.Clear();

            if (proxy.mails.Count > 0)
            {
                foreach (NGTMailEntity entity in proxy.mails.Values)
                {
                    if (entity.type == 0)
                    {
                        mailList.Add(entity);
                    }
                }
            }
            else
            {
                // With no mails, the window closes if ItemCoinGetWnd is open; otherwise the detail
                // view is marked lastOver.
                if (Game.GetUIManager().IsWndOpen(ItemCoinGetWnd.NAME))
                {
                    Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME);
                }
                else
                {
                    mailInfoWnd.GetComponent<PrizeMailItemComponent>().lastOver = true;
                }
            }
            
        
            // The comparator returns 1 when a is older than b, so newer mails sort first.
            mailList.Sort(MailItemDataCompareFunc);
            wrap.maxNum = mailList.size;
            wrap.first = 0;
            wrap.updateItemCallback = InitItemDataMain;
            wrap.clickCallback = OnClickUserMailItem;
            // The first visible row comes from how far the panel has scrolled, e.g. a clip offset
            // y of -300 with rows 100 high gives row 3.
            wrap.first = -wrap.transform.parent.GetComponent<UIPanel>().clipOffset.y / wrap.itemSize.y;
            // Clamped so the last five rows can fill the view: with 12 mails, first is at most 7.
            if (wrap.first >= (wrap.maxNum - 5))
            {
                wrap.first = wrap.maxNum - 5;
            }
            wrap.Reset(isShowResetEffc);
            if (wrap.maxNum <= 5)
            {
                wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            }
            else
            {
                wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
            }
            
        }

               
       

        /// <summary>
        /// Called by the wrap with the data index of each visible row.
        /// </summary>
        private void InitItemDataMain(GameObject item, int index)
        {
            NGTMailEntity Mail = mailList[index];
            item.GetComponent<PlayerMailItemComponent>().ShowMailItem(Mail, index);
        }


        private int MailItemDataCompareFunc(NGTMailEntity a, NGTMailEntity b)
        {
            if (a.time < b.time)
            {
                return 1;
            }
            return 0;
        }


        public void OnClickUserMailItem(GameObject go)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NGUITools.SetActive(mailInfoWnd.gameObject, true);
            PrizeMailItemComponent comp = mailInfoWnd.GetComponent<PrizeMailItemComponent>();
            comp.ShowMailItem(go.GetComponent<PlayerMailItemComponent>().mailInfo);
            m_clickmailIndex = go.GetComponent<PlayerMailItemComponent>().mailIndex;
        }

}
