/*
 * Drives the in-chat search card: the player types a numeric role ID, looks it up, sees a card
 * with avatar, level, faction flag and guild, and can open a private chat with that player. Init
 * must run after Start, because it uses the labels and objects cached there. Init resets the
 * shared RankProxy.mChatRoleShowInfo and the isSend flag. BtnFind and BtnFindYes both send the
 * same request; BtnFindYes also sets isSend. When SetNPCData runs, isSend decides whether the
 * result only fills the card or is handed to the parent HRSceneChatWndComponent as a new chat
 * target.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class UIChatFind : MonoBehaviour
{
    ChatProxy proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
    private UILabel mName;
    private UILabel mGuide;
    private UISprite mCamp;
    private GameObject mIcon;
    private GameObject BigBG;
    /// <summary>
    /// Set by BtnFindYes and cleared by Init and BtnFind. While it is true, every result SetNPCData sees
    /// is treated as a request to start a chat.
    /// </summary>
    private bool isSend;
    // Use this for initialization
    void Start()
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "UILabel").text = Game.GetLanguageByKey("LingKai1015065");
        mName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BigBG/Name");
        mGuide = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BigBG/Guide");
        mCamp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BigBG/Camp");
        mIcon = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BigBG/Icon/Icon").gameObject;
        BigBG = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BigBG").gameObject;
        // Hooks "onchange" by method name, so renaming that method breaks the hook silently. Any
        // edit to the input hides the result card, so a card is never shown next to a different
        // ID.
        EventDelegate ed = new EventDelegate();
        ed.target = this;
        ed.methodName = "onchange";
        PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").onChange.Add(ed);
    }
    void onchange()
    {
        BigBG.SetActive(false);
    }
    void Update()
    {

    }
    public void Init()
    {
        BoxCollider[] boxColliders = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider box in boxColliders)
        {
            UIEventListener.Get(box.gameObject).onClick = DealClickUIButton;
        }
        PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").keyboardType = UIInput.KeyboardType.NumberPad;
        PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
        mName.text = null;
        mGuide.text = null;
        mCamp.enabled = false;
        mIcon.SetActive(false);
        BigBG.SetActive(false);
        RankProxy proxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
        // Clears the result shared through RankProxy, so a reply from an earlier search is not
        // taken as the answer to this one.
        proxy.mChatRoleShowInfo = null;
        isSend = false;
    }
    public void SetNPCData()
    {

        RankProxy proxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
        if (isSend)
        {
            if (proxy.mChatRoleShowInfo != null)
            {
                // The found player is wrapped as a chat message with Type 2 and passed to the
                // HRSceneChatWndComponent on this object's grandparent. This panel is then hidden.
                ChatProxy.TChatMsgLK TM = new ChatProxy.TChatMsgLK();
                TM.bol = true;
                TM.Type = 2;
                TM.data = new TChatMsg();
                TM.data.user = new TChatUser();
                TM.data.user.id = proxy.mChatRoleShowInfo.roleId;
                TM.data.user.name = proxy.mChatRoleShowInfo.roleName;
                // campTitle is cast to uint for the tetile field.
                TM.data.user.tetile = (uint)proxy.mChatRoleShowInfo.campTitle;
                transform.parent.parent.GetComponent<HRSceneChatWndComponent>().SetChatObject(TM);
                gameObject.SetActive(false);
                Game.GetAudioManager().PlayUIAudio(1001);
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                BigBG.SetActive(false);
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("LingKai1015080"));
            }
        }
        else
        {
            // A null result clears the input, the name, the guild text, the flag and the icon, so
            // nothing from a previous card remains.
            if (proxy.mChatRoleShowInfo == null)
            {
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                mName.text = null;
                mGuide.text = null;
                mCamp.enabled = false;
                mIcon.SetActive(false);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0x03"));
                BigBG.SetActive(false);
            }
            else
            {
                BigBG.SetActive(true);
                SetPic(mIcon, proxy.mChatRoleShowInfo.avatarId, 25, proxy.mChatRoleShowInfo.campTitle, proxy.mChatRoleShowInfo.level);
                mIcon.SetActive(true);
                mName.text = string.Format("[b]{0}", proxy.mChatRoleShowInfo.roleName);
                SetRank(mCamp, proxy.mChatRoleShowInfo.campId);
                if (proxy.mChatRoleShowInfo.leagueName != string.Empty)
                {
                    // Replace removes every space from the whole string, including spaces inside
                    // the localized label and the guild name.
                    mGuide.text = string.Format("[b][8D7871]{0}[513B2D]{1}", Game.GetLanguageByKey("IngameUI0018"), proxy.mChatRoleShowInfo.leagueName).Replace(" ", string.Empty);
                }
                else
                {
                    mGuide.text = string.Format("[b][8D7871]{0}[513B2D]{1}", Game.GetLanguageByKey("IngameUI0018"), Game.GetLanguageByKey("CampUI00000016")).Replace(" ", string.Empty);
                }
            }
        }

    }
    /// <summary>
    /// Maps campId to a faction flag sprite. A value of 0 hides the sprite. Values 1 to 4 pick a
    /// flag. Any other value shows the sprite with whatever spriteName it last had.
    /// </summary>
    void SetRank(UISprite spr, int rank)
    {
        if (rank == 0)
        {
            spr.enabled = false;
        }
        else
        {
            spr.enabled = true;
            if (rank == 1)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wei";
            }
            if (rank == 2)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_shu";
            }
            if (rank == 3)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wu";
            }
            if (rank == 4)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_qun";
            }
        }
    }
    /// <summary>
    /// Works like the list icon helper but uses IconSize.Fine and a scale of 1. It also passes tld
    /// and the level text to UIIconManager on the icon. For example, level 37 is shown as "37".
    /// </summary>
    private GameObject SetPic(GameObject objs, uint id, int ph, int tld, int level)
    {
        bool sign = false;
        GameObject heroIcon = null;
        Transform im = objs.transform;
        for (int i = 0; i < im.childCount; i++)
        {
            GameObject child = im.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                heroIcon = Game.GetResourceManager().GetIconByKey(child, (int)id, IconType.HeroIcon, ph, IconSize.Fine);
                sign = true;
            }
        }
        if (!sign)
        {
            heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)id, IconType.HeroIcon, ph, IconSize.Fine);
        }

        heroIcon.transform.parent = objs.transform;
        heroIcon.transform.localPosition = new Vector3(0, 0, 0);
        heroIcon.transform.localScale = Vector3.one;
        heroIcon.name = "BtnIcon";
        heroIcon.GetComponent<BoxCollider>().enabled = false;
        heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)id, tld);
        heroIcon.GetComponent<UIIconManager>().SetItemIconLv(level.ToString());
        return heroIcon;
    }
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnCloseFind"))
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            gameObject.SetActive(false);
        }
        // The three names are checked with separate ifs. This does not matter because a button has
        // only one name.
        if (clickBtn.name.Equals("BtnFind"))
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo baseInfo = proxy.playerBaseInfo;
            uint roleid = 0;
            uint.TryParse(PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value, out roleid);
            if (roleid == 0 || baseInfo.userID == roleid)
            {
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("LingKai1015080"));
                BigBG.SetActive(false);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                List<uint> sms = new List<uint>();
                sms.Add(roleid);
                // BtnFind clears isSend, so the reply only fills the card.
                isSend = false;
                RankProxy.SendRolesShowInfo(sms, 41217u);
            }
        }
        if (clickBtn.name.Equals("BtnFindYes"))
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo baseInfo = proxy.playerBaseInfo;
            uint roleid = 0;
            uint.TryParse(PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value, out roleid);
            if (roleid == 0 || baseInfo.userID == roleid)
            {
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("LingKai1015080"));
                BigBG.SetActive(false);
            }
            else
            {
                // isSend is set before the request is sent, so SetNPCData already sees it when the
                // reply arrives.
                isSend = true;
                Game.GetAudioManager().PlayUIAudio(1001);
                List<uint> sms = new List<uint>();
                sms.Add(roleid);
                RankProxy.SendRolesShowInfo(sms, 41217u);
            }
        }
    }
}
