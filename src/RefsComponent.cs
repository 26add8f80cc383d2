/*
 * Shows either recommended players or a single search result in a wrapping scroll list, and
 * handles searching by uid and the paid refresh of recommendations. Start parses a refresh price
 * table from configuration and hooks input changes to the find button's state. FriendWndComponent
 * calls Init with the dictionary to show, a flag telling recommendations from search, and itself
 * as owner. The owner later receives the back-to-recommendations request and the refresh flag.
 * Search and refresh only send requests, and this component redraws only through Init.
 */
using UnityEngine;
using System;
using SanGuo.DB;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class RefsComponent : MonoBehaviour {
    public PUIWrapContent m_PUI;
    public GameObject m_changBtn;
    public GameObject m_findBtn;
    public GameObject m_backRef;
    public UIInput m_input;
    public UILabel m_findnull;
    public UILabel m_tips;

	/// <summary>
	/// Price steps indexed by how many refreshes were used, e.g. "1:0,1:10,1:20" with useRefsTimes
	/// 1 costs 10, and any count past the end uses the last entry, 20.
	/// </summary>
	private List<IDCount> priceList = new List<IDCount>() ;
    private FriendWndComponent m_friendComp;
    private List<NGTFriend> m_freindList = new List<NGTFriend>();

    /// <summary>
    /// Scroll position in items, saved by FocusIndex and restored when recommendations are redrawn.
    /// </summary>
    private float focusIndex = 0;

	void Start () {
        UIEventListener.Get(m_findBtn).onClick = onClickFind;
        UIEventListener.Get(m_changBtn).onClick = onClickChange;
        UIEventListener.Get(m_backRef).onClick = onClickBackRef;

        RoleBase priceBase = DBStore.instance.getRoleBase(208);
		if(null != priceBase)
		{
			string[] string_price_list = priceBase.Value.Split(new char[]{','});
			priceList.Clear();
			for(int i=0; i<string_price_list.Length; i++)
			{
				string[] string_price = string_price_list[i].Split(new char[]{':'});
				// Entries without exactly one colon are skipped, and parts that fail to parse
				// become 0.
				if(string_price.Length == 2)
				{
					IDCount tempPrice = new IDCount();
					int tempID = 0, tempCount = 0;
					int.TryParse(string_price[0], out tempID);
					int.TryParse(string_price[1], out tempCount);
					tempPrice.id = tempID;
					tempPrice.count = tempCount;
					priceList.Add(tempPrice);
				}
			}
		}
        //input 变化
        List<EventDelegate> eventDelegateList = new List<EventDelegate>();
        // Replaces the onChange list instead of adding to it; EventDelegate finds onchange by
        // method name, so renaming that method breaks the hook without a compile error.
        m_input.onChange = eventDelegateList;
        EventDelegate eventDelegate = new EventDelegate();
        eventDelegate.target = this;
        eventDelegate.methodName = "onchange";
        eventDelegateList.Add(eventDelegate);
	}

    void onchange()
    {
        // Reacts only while the input has focus: any non-empty text other than the placeholder
        // enables and whitens the find button, otherwise it is disabled and blackened.
        if ( m_input.isSelected)
        {
            if (m_input.value != Game.GetLanguageByKey("Friend00007") && m_input.value != null && m_input.value != string.Empty)
            {
                m_findBtn.GetComponent<BoxCollider>().enabled = true;
                m_findBtn.GetComponent<UISprite>().color = new Color(1,1,1);
            }
            else
            {
                m_findBtn.GetComponent<BoxCollider>().enabled = false;
                m_findBtn.GetComponent<UISprite>().color = new Color(0, 0, 0);
            }
        }
    }

    /// <summary>
    /// 刷新前保存滚动的当前index 
    /// </summary>
    public void FocusIndex()
    {
        // Turns the panel's vertical clip offset into an item index, e.g. an offset of -300 with
        // items 100 high gives 3; it must be called before a refresh replaces the list.
        focusIndex = -m_PUI.transform.parent.GetComponent<UIPanel>().clipOffset.y / m_PUI.itemSize.y;
    }

    public void Init(Dictionary<uint,NGTFriend> friendDic, bool isResf,FriendWndComponent friendComp)
    {   
        m_friendComp = friendComp;

        // Every Init puts the placeholder text back and disables the find button until the player
        // types.
        m_input.value = Game.GetLanguageByKey("Friend00007"); 
        m_findBtn.GetComponent<BoxCollider>().enabled = false;
        m_findBtn.GetComponent<UISprite>().color = new Color(0, 0, 0);

        m_freindList.Clear();
        m_freindList.AddRange(friendDic.Values);
        // An empty dictionary shows one of two messages, chosen by whether this is the
        // recommendation list or a search.
        if (friendDic.Count == 0)
        {
            if (!isResf)
            {
                m_findnull.text = Game.GetLanguageByKey("Friend00017");
            }
            else
            {
                m_findnull.text = Game.GetLanguageByKey("Friend00019"); ;
            }
            
        }else
        {
            m_findnull.text = string.Empty;
        }

        if (isResf)
        {
            m_tips.text = Game.GetLanguageByKey("Friend00009");
            m_backRef.SetActive(false);
            // After a paid refresh the list starts at the top and the owner's flag is cleared;
            // otherwise the saved focusIndex is restored.
            if (m_friendComp.isRefreshFri)
            {
                PublicFunction.SetPUIWrapContent(m_PUI, false, m_freindList.Count, 4, null, InitItemData, 0);
                m_friendComp.isRefreshFri = false;
            }else
            PublicFunction.SetPUIWrapContent(m_PUI, false, m_freindList.Count, 4, null, InitItemData, focusIndex);
        }
        else
        {
            m_tips.text = Game.GetLanguageByKey("Friend00023");
            m_backRef.SetActive(true);
            // Search results always start at the top and show the back button.
            PublicFunction.SetPUIWrapContent(m_PUI, false, m_freindList.Count, 4, null, InitItemData, 0);
        }
    }

    void onClickFind(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);

        int uid=0;
        // Text that is not a number, or that is 0, leaves uid at 0 and shows a float tip instead
        // of searching.
        int.TryParse(m_input.value, out uid);
        if (uid!=0)
        {
            FriendProxy.SendReqFriendSearch((UInt32)uid);
        }
        else
        {
            Facade.Instance.SendNotification(MessageID.SHOW_FLOAT_TIPS, Game.GetLanguageByKey("TelmeLio1015080"));
        }

    }

    void onClickChange(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);

		int needVcoin = 0;
        FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		// useRefsTimes picks the price step, and past the end of the table the last price repeats.
		if((uint)priceList.Count > proxy.useRefsTimes)
		{
			needVcoin = priceList[(int)proxy.useRefsTimes].count;
		}
		else
		{
			needVcoin = priceList[priceList.Count-1].count;
		}

        // A refresh that costs nothing skips the confirmation; otherwise HandleTwoSure runs only
        // after the player accepts the price shown.
        if (needVcoin > 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("Friend00011"), needVcoin),
               HandleTwoSure);
        }
        else
        {
            HandleTwoSure();
        }
   }

    void onClickBackRef(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);

        if (m_friendComp!=null)
        {
            // Clearing isSearch before ChangeData makes the owner call Init again with RefDic in
            // recommendation mode.
            m_friendComp.isSearch = false;
            m_friendComp.ChangeData();
        }
    }

    /// <summary>
    /// Called by the wrap content for each visible row; index points into m_freindList, which keeps
    /// the dictionary's value order from Init.
    /// </summary>
    void InitItemData(GameObject item,int index)
    {
        if (item.GetComponentInChildren<FriendItem>()!=null)
        {
            item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.Refs, m_freindList[index], index, null, this);
        }
    }

    void HandleTwoSure()
    {
        // Set before the request so the next recommendation Init starts at the top.
        m_friendComp.isRefreshFri = true;
        FriendProxy.SendReqFriendPayrefs();
    }
}
