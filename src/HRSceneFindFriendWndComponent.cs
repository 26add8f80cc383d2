/*
 * Lets the player pick a whisper target, either from the friend list or from a single player
 * looked up by ID. Start hooks every collider under the window to DealClickUIButton and fills the
 * wrap list from FriendProxy.FriendDic. BtnFind sends an ID request to RankProxy, and SetNPCData
 * later reads the reply from RankProxy.mChatRoleShowInfo and rebuilds the wrap as a one-row list
 * with its own init and click handlers. Pressing Send in either list pushes the chosen ID and name
 * into every HRSceneChatWndComponent under the window's grandparent and closes
 * PlayerFindFriendWnd.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Collections.Generic;

public class HRSceneFindFriendWndComponent : MonoBehaviour
{

    public PUIWrapContent wrap;
    private UILabel TextError;
    private UIInput FindInput;
    private FindFirendProxy mFindFirendProxy;
    private FriendProxy mFriendProxy;
    private RankProxy mRankProxy;
    private ChatProxy proxy;
    public bool DebugSign = true;
    public int num = 0;
    /// <summary>
    /// Snapshot of the friend dictionary. Row indexes from the wrap content and from row names
    /// index into this list, so it must not change between building the rows and handling their
    /// clicks.
    /// </summary>
    private List<NGTFriend> mNGTFriendList = new List<NGTFriend>();

    void Start()
    {
        DebugSign = false;
        // Passing true includes inactive children, so buttons that are hidden at start still get
        // the click handler.
        BoxCollider[] boxColliders = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider box in boxColliders)
        {
            UIEventListener listener = UIEventListener.Get(box.gameObject);
            listener.onClick = DealClickUIButton;
        }

        mFindFirendProxy = Facade.Instance.RetrieveProxy(FindFirendProxy.NAME) as FindFirendProxy;
        mFriendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        mRankProxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;

        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/UILabel").text = Game.GetLanguageByKey("IngameUI0003");
        TextError = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/TextError");
        FindInput = PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "PanelFind/FindInput");

        TextError.gameObject.SetActive(false);
        
        // Passing true to InitPropsList is forwarded to SetPUIWrapContent.
        InitPropsList(true);
    }
    void Update()
    {
        
    }
    /// <summary>
    /// Reacts to a search reply already stored in mRankProxy.mChatRoleShowInfo. If it is null, the
    /// input is cleared and a localized message is sent. Otherwise the wrap is rebuilt with a count
    /// of 1, so InitItemDataMainfind and DealClickUIButtonfind serve the single found player.
    /// </summary>
    public void SetNPCData()
    {
        if (mRankProxy.mChatRoleShowInfo == null)
        {
            FindInput.value = null;
            Game.GetAudioManager().PlayUIAudio(1002);
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0x03"));
        }
        else
        {
            TextError.gameObject.SetActive(false);
            PublicFunction.SetPUIWrapContent(wrap, true, 1, 5, DealClickUIButtonfind, InitItemDataMainfind);
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/UILabel").text = Game.GetLanguageByKey("Friend00104");
        }
    }
    void InitPropsList(bool resetPosition)
    {
        // The list is copied in the dictionary's enumeration order, which decides both row order
        // and the index each row maps to.
        mNGTFriendList = new List<NGTFriend>(mFriendProxy.FriendDic.Values);


        // An empty friend list shows TextError, and the wrap is still built with a count of 0.
        if (mNGTFriendList.Count <= 0)
        {
            TextError.gameObject.SetActive(true);
        }
        else
        {
            TextError.gameObject.SetActive(false);
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/UILabel").text = Game.GetLanguageByKey("Friend00105");
        PublicFunction.SetPUIWrapContent(wrap, resetPosition, mNGTFriendList.Count, 5, DealClickUIButton, InitItemDataMain);

    }
    void InitItemDataMain(GameObject item, int index)
    {
        NGTFriend info = mNGTFriendList[index];
        UISprite Icon1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        UILabel ID = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "ID");
        // 20 is passed through to GetIconByKey as its ph argument.
        SetPic(Icon1.gameObject, info.avatar, 20);
        Name.text = string.Format("[b]{0}", info.idnm.name);
        ID.text = string.Format("[b]Id:{0}", info.idnm.uid);
    }
    void InitItemDataMainfind(GameObject item, int index)
    {
        // The wrap may ask for a row while no search result is stored; the row is left unfilled in
        // that case.
        if (mRankProxy.mChatRoleShowInfo == null)
        {
            Debug.LogWarning("mRankProxy.mChatRoleShowInfo == null");
            return;
        }
        RoleShowInfo info = mRankProxy.mChatRoleShowInfo;
        UISprite Icon1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        UILabel ID = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "ID");
        SetPic(Icon1.gameObject, info.avatarId, 20);
        Name.text = string.Format("[b]{0}", info.roleName);
        ID.text = string.Format("[b]Id:{0}", info.roleId);
    }
    /// <summary>
    /// Places a hero icon under objs and reuses it across calls. If a child named "BtnIcon" exists,
    /// it is handed to GetIconByKey; otherwise null is passed. The result is renamed "BtnIcon" so
    /// the next call finds it again. If several children share that name, the last one wins.
    /// </summary>
    private GameObject SetPic(GameObject objs, uint id,int ph)
    {
        bool foundBtnIcon = false;
        GameObject icon=null;
        Transform parent = objs.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                icon = Game.GetResourceManager().GetIconByKey(child, (int)id, IconType.HeroIcon, ph, IconSize.Thick);
                foundBtnIcon = true;
            }
        }
        if (!foundBtnIcon)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)id, IconType.HeroIcon, ph, IconSize.Thick);
        }

        icon.transform.parent = objs.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        icon.name = "BtnIcon";
        // The icon's own collider is turned off so that clicks are not taken by the icon.
        icon.GetComponent<BoxCollider>().enabled = false;

        return icon;
    }
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerFindFriendWnd.NAME);
        }
        else if (clickBtn.name.Equals("test"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            Game.GetUIManager().OpenWnd(PlayerFindFriendWnd.NAME, false, true, null, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnFind"))
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo baseInfo = proxy.playerBaseInfo;
            uint roleid = 0;
            // A failed parse leaves roleid at 0. For example, "abc" or "-5" (negative numbers do
            // not parse as uint) are both rejected by the check below.
            uint.TryParse(FindInput.value, out roleid);
            // ID 0 and the player's own ID are refused, so a player cannot look themselves up.
            if (roleid == 0 || baseInfo.userID == roleid)
            {
                FindInput.value = null;
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("LingKai1015080"));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                List<uint> sms = new List<uint>();
                sms.Add(roleid);
                // The reply is not handled here; SetNPCData reads it from
                // mRankProxy.mChatRoleShowInfo.
                RankProxy.SendRolesShowInfo(sms, 41217u);
            }
        }
        else if (clickBtn.name.Equals("Send"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            int rowIndex = 0;

            // The row index comes from the name of the button's grandparent. A row named "3" picks
            // mNGTFriendList[3]. A non-numeric name parses to 0 and picks the first friend.
            int.TryParse(clickBtn.transform.parent.parent.gameObject.name, out rowIndex);
            HRSceneChatWndComponent[] cwc = transform.parent.parent.gameObject.GetComponentsInChildren<HRSceneChatWndComponent>(true);

            foreach (HRSceneChatWndComponent cw in cwc)
            {
                // The uid is cast to int before being passed on.
                cw.SetWhisperGoal((int)mNGTFriendList[rowIndex].idnm.uid, mNGTFriendList[rowIndex].idnm.name);
            }
            Game.GetUIManager().CloseWnd(PlayerFindFriendWnd.NAME);
        }
    }
    void DealClickUIButtonfind(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("Send"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            if (mRankProxy.mChatRoleShowInfo == null)
            {
                Debug.LogWarning("mRankProxy.mChatRoleShowInfo == null");
                return;
            }
            HRSceneChatWndComponent[] cwc = transform.parent.parent.gameObject.GetComponentsInChildren<HRSceneChatWndComponent>(true);

            foreach (HRSceneChatWndComponent cw in cwc)
            {
                cw.SetWhisperGoal((int)mRankProxy.mChatRoleShowInfo.roleId, mRankProxy.mChatRoleShowInfo.roleName);
            }
            Game.GetUIManager().CloseWnd(PlayerFindFriendWnd.NAME);
        }
    }
}
