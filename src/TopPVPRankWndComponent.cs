/*
 * Runs the division ranking window: it merges server rank pages into a rank-keyed table, drives a
 * recycling list of TopPVPRankItem rows from it, and requests further pages as the list scrolls.
 * Awake fixes the formation queue ids for the player's fight type. Init merges the latest page and
 * lays out the list, and onClickRank switches division and restarts from the first page. A row
 * click sends a formation request, and ShowDetails uses the answer to open the rival window.
 * hasClick blocks a second division switch until Init runs again.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.DB;
public class TopPVPRankWndComponent : MonoBehaviour {

    public UIPanel m_panel;
    public UISprite m_background;
    public GameObject m_panelParent;
    public GameObject m_closeBtn;
    public GameObject m_onebtn;
    public GameObject m_twobtn;
    public GameObject m_threebtn;
    public GameObject m_myrank;
    public GameObject m_details;
    public UILabel m_rankTitle;
    public PUIWrapContent m_puiWarp;
    /// <summary>
    /// Own-rank data, built the first time the player's zone is shown and reused afterwards.
    /// </summary>
    TopArenaProxy.CTopArenaRankData selfdata = null;
    private bool hasClick = false;

    private TopArenaProxy proxy;
    private int fighttype;
    private int maxPag;
    /// <summary>
    /// Page most recently received from the server; compared with maxPag to decide whether
    /// scrolling may ask for more.
    /// </summary>
    private int cuttentPag;
    /// <summary>
    /// Formation queue ids sent with every formation request, chosen by fight type in Awake.
    /// </summary>
    private List<uint> queues;
    /// <summary>
    /// Rows keyed by one-based rank; list slot index i shows the entry for rank i+1.
    /// </summary>
    private Dictionary<int, TopArenaProxy.CTopArenaRankData> dicdata = new Dictionary<int, TopArenaProxy.CTopArenaRankData>();
    private List<TopArenaProxy.CTopArenaRankData> data = new List<TopArenaProxy.CTopArenaRankData>();
    private bool isSelfRank = true;
    private int selfRankID = -1;
    private int rankType = -1;
    /// <summary>
    /// Slot index that triggered the latest page request; Init positions the list from it.
    /// </summary>
    private int currentIndex = 0;

    /// <summary>
    /// Rows per page that initItemData uses to decide when to request the next page: 6 in the
    /// player's own zone, 8 otherwise.
    /// </summary>
    private int PAGNUMMine;

    TopArenaProxy.CTopArenaRankData userdata = new TopArenaProxy.CTopArenaRankData();
	void Awake () {
        proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        fighttype = proxy.TopArenaSelfInfo.byFightType;
        queues = new List<uint>();
        // Fight types other than 1 to 3 leave the list empty, so formation requests then name no
        // queue.
        switch (fighttype)
        {
            case 3:
                queues.Add(31);
                queues.Add(32);
                queues.Add(33);
                queues.Add(34);
                queues.Add(35);
                break;
            case 1:
                queues.Add(36);
                queues.Add(37);
                queues.Add(38);
                break;
            case 2:
                queues.Add(39);
                queues.Add(40);
                queues.Add(41);
                break;

        }


        
        
	}

    void Start()
    {
        UIEventListener.Get(m_onebtn).onClick = onClickRank;
        UIEventListener.Get(m_twobtn).onClick = onClickRank;
        UIEventListener.Get(m_threebtn).onClick =onClickRank;
    }
    public void Init(int type)
    {

        hasClick = false;
        int visibleRowCount = 0;
        // type is a zone id. The own-rank panel is shown only for the player's own zone, and fewer
        // list rows are visible there.
        if (proxy.TopArenaSelfInfo.byZoneId == type)
        {
            m_myrank.SetActive(true);
            if (selfdata == null)
            {
                selfdata = new TopArenaProxy.CTopArenaRankData();
                PlayerProxy playproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                selfdata.showInfo.roleName = playproxy.playerBaseInfo.name;
                selfdata.showInfo.avatarId = playproxy.playerBaseInfo.playerPicID;
                selfdata.showInfo.level = (ushort)playproxy.playerBaseInfo.level;
                selfdata.showInfo.campTitle = (ushort)CampProxy.mLastSelfRank;
                selfdata.showInfo.arenaZoneRank = proxy.TopArenaSelfInfo.dwUserRank;

                m_myrank.GetComponent<TopPVPRankItem>().ShowMainItem(selfdata);
            }
            
            visibleRowCount = 5;
            PAGNUMMine = 6;
            selfRankID = (int)proxy.TopArenaSelfInfo.dwUserRank;
        }
        else
        {
            visibleRowCount = 7;
            PAGNUMMine =8;
            selfRankID = -1;
        }
        // Rank data is merged only when the stored response belongs to the requested zone;
        // otherwise the list is built from what dicdata already holds.
        if (proxy.CTopArenaRankInfo != null && type == proxy.CTopArenaRankInfo.byZoneId)
        {
            maxPag = (int)proxy.CTopArenaRankInfo.dwMaxPage;
            cuttentPag = (int)proxy.CTopArenaRankInfo.dwCurrentPage;
            PeakArena peak = DBStore.instance.getPeakArena(type);
            if (peak != null)
            {
                rankType = peak.Divisiontype;
            }

            foreach (TopArenaProxy.CTopArenaRankData vo in proxy.CTopArenaRankInfo.arenaRankList)
            {

                // Entries with rank 0 are dropped because they have no slot in the rank-keyed
                // table.
                if (vo.vecRankInfo.dwRank != 0)
                {
                    data.Add(vo);
                }


            }
            // data is emptied only by onClickRank, so each call adds the newest page to the
            // earlier ones. dicdata is keyed by rank, so an entry received twice still fills a
            // single slot.
            data.Sort(sortData);
            for (int i = 0; i < data.Count; i++)
            {

                dicdata[(int)data[i].vecRankInfo.dwRank] = data[i];
                
            }
        }

       
        
        initbtns();
        // One slot beyond the loaded rows is allocated so the slot after the last rank can become
        // the loading row. With currentIndex 8 and 8 rows per page, the last argument is 0.
        PublicFunction.SetPUIWrapContent(m_puiWarp, false, dicdata.Count+1, visibleRowCount, itemCallBack, initItemData, currentIndex-PAGNUMMine);
    }

    public void ShowDetails()
    {
        TopArenaProxy.TopArenaTargetData data = new TopArenaProxy.TopArenaTargetData();
        data.showInfo = userdata.showInfo;
        data.targetInfo = userdata.vecRankInfo;
        // Uses the userdata stored by itemCallBack, so it must run after a row was clicked;
        // nothing opens when the formation list has no entry for that user.
        foreach (SanGuo.Protocol.ShowInfoWithFormsList formslist in proxy.TopArenaForms.vecShowInfoWithForms)
        {
            if (formslist.dwUserId == userdata.vecRankInfo.dwUserId)
            {
                m_details.SetActive(true);
                data.targetEmbattleList = formslist.vecFormDetial;
                TopPVPRivalWnd.TopArenaDetail param = new TopPVPRivalWnd.TopArenaDetail();
                param.data = data;
                
                param.fighttype = fighttype;
                
                
                param.zoneID = getZoneID();
                Game.GetUIManager().OpenWnd(TopPVPRivalWnd.NAME, true, true, param, EUILayer.MaxLayer);
            }
        }
        
    }

    void onClickRank(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        if(!hasClick)
        {
            // Buttons are named 1 to 3 after the division type; clicking the current division does
            // nothing.
            if ((rankType != 1 && obj.name == "1") || (rankType != 2 && obj.name == "2") || (rankType != 3 && obj.name == "3"))
            {
                // rankType must change before getZoneID, which looks up the zone by fight type and
                // the new division.
                int.TryParse(obj.name, out rankType);
                TopArenaProxy.SendReqTopArenaRank(0, (byte)getZoneID());
                TopPVPRankWnd.zoneID = getZoneID();
                // Further clicks are ignored until Init resets hasClick.
                hasClick = true;
                dicdata.Clear();
                data.Clear();
                currentIndex = 0;
            }
        }
       
    }

    void initItemData(GameObject obj,int index)
    {
        // On a page-boundary slot with no loaded row and pages left, the slot becomes a loading
        // row and the next page is requested. With 8 rows per page and ranks 1 to 8 loaded, slot 8
        // finds no rank 9 and asks for page cuttentPag+1. Nothing is requested while rankType is
        // still -1.
        if (((index % PAGNUMMine == 0 &&index>0)) &&  cuttentPag < maxPag && !dicdata.ContainsKey(index+1))
        {
            if (rankType != -1)
            {
                obj.GetComponent<TopPVPRankItem>().ShowItemLoad();
                TopArenaProxy.SendReqTopArenaRank((uint)(cuttentPag + 1), (byte)getZoneID());
                currentIndex = index;
            }
        }
        else if (dicdata.ContainsKey(index+1))
        {
            obj.SetActive(true);
            bool isleader = false;
            if (selfRankID == index+1)
            {
                isleader = true;
            }
            // Odd slots get a grey stripe; ShowItem may then override it for the leader row.
            if (index % 2 != 0)
            {
                obj.GetComponent<TopPVPRankItem>().m_backgroud.color = new Color32(238, 238, 238, 255);
            }else
            {
                obj.GetComponent<TopPVPRankItem>().m_backgroud.color = Color.white;
            }
            obj.GetComponent<TopPVPRankItem>().ShowItem(dicdata[index+1], isleader, this, rankType);
        }
        else
        {
            // An unused slot is hidden, and the end marker moves up by one row height for each
            // hidden slot.
            obj.SetActive(false);
            float y = m_puiWarp.itemSize.y;
            m_puiWarp.spriteEnd.transform.localPosition = new Vector3(m_puiWarp.spriteEnd.transform.localPosition.x, m_puiWarp.spriteEnd.transform.localPosition.y + y, 0);
        }
           
    }


    /// <summary>
    /// Stores the clicked row's data for ShowDetails and asks the server for that user's formations
    /// in every queue of this fight type.
    /// </summary>
    public void itemCallBack(GameObject obj)
    {
        userdata = obj.GetComponent<TopPVPRankItem>().userdata;
        uint tempId = obj.GetComponent<TopPVPRankItem>().userdata.vecRankInfo.dwUserId;
        List<SanGuo.Protocol.RoleFormReqForms> formlist = new List<SanGuo.Protocol.RoleFormReqForms>();
        SanGuo.Protocol.RoleFormReqForms form = new SanGuo.Protocol.RoleFormReqForms();
        form.dwUserId = tempId;
        form.vecForms.AddRange(queues);
        formlist.Add(form);
        TopArenaProxy.SendReqFormsInfoList(56321, formlist, 0);
    }

    void initbtns()
    {
        // The arrow marks the current division's button; with rankType still -1, no sprite is
        // changed.
        if (rankType == 2)
        {
            m_onebtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_threebtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_twobtn.GetComponent<UISprite>().spriteName = "SG2_UI_Btoppvp_jiantou";
        }
        else if (rankType == 1)
        {
            m_threebtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_twobtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_onebtn.GetComponent<UISprite>().spriteName = "SG2_UI_Btoppvp_jiantou";
        }
        else if (rankType == 3)
        {
            m_onebtn.GetComponent<UISprite>().spriteName =string.Empty;
            m_twobtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_threebtn.GetComponent<UISprite>().spriteName = "SG2_UI_Btoppvp_jiantou";
        }
        
        
        
    }

    /// <summary>
    /// Orders rows by ascending rank.
    /// </summary>
    int sortData(TopArenaProxy.CTopArenaRankData a, TopArenaProxy.CTopArenaRankData b)
    {
        if (a.vecRankInfo.dwRank.CompareTo(b.vecRankInfo.dwRank) == 0)
        {
            return 0;
        }

        return a.vecRankInfo.dwRank.CompareTo(b.vecRankInfo.dwRank);

    }

    /// <summary>
    /// Returns the id of the first PeakArena row that matches both the fight type and the current
    /// division, or 0 when none matches.
    /// </summary>
    int getZoneID()
    {
         Dictionary<int, PeakArena> peakarenaDic = DBStore.instance.PeakArenaDic();
         foreach (PeakArena data in peakarenaDic.Values)
         {
             if (data.Formattype == fighttype && data.Divisiontype == rankType)
             {
                 return data.ID;
             }
         }

         return 0;
    }
}
