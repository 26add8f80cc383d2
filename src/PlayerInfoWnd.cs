/*
 * PlayerInfoWnd listens for a fixed set of notification IDs and, when one arrives, reads the
 * current data from a facade proxy and pushes it into its PlayerInfoWndComponent, the main scene
 * or a newly opened tip window. OnOpen has to run before these handlers do useful work, because it
 * fetches the component that almost every branch checks for null. AudioSetWndComponent drives the
 * settings panel: Start builds the language picker from DBStore, ShowToggle fills the toggles from
 * the push list the window hands it, and onClickSure saves a chosen language and relocalizes the
 * UI. OnClose sends changeList to the server through PlayerProxy, but only when it has entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine.SceneManagement;
using CALNEREN.Patterns;

public class PlayerInfoWnd : BaseWnd
{
    public static string NAME = "PlayerInfoWnd";

    /// <summary>
    /// Assigned in OnOpen from the window root and null before that, which is why the notification
    /// branches test it first.
    /// </summary>
    public PlayerInfoWndComponent mPlayerInfoWndComp;
    /// <summary>
    /// HandleNotification only has IDs to branch on if they are in this list, because
    /// ListNotificationInterests reports it, so a new branch needs its ID added here too.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        ENotify.TID_SC_GET_MY_GUILD, ENotify.TID_SC_ADD_GOLD, ENotify.TID_SC_ADD_DIAMOND,
        ENotify.TID_SC_RECYCLING_ITEM_LIST, ENotify.TID_SC_GET_PUSH_LIST, ENotify.TID_SC_ENABLE_PUSH,
        ENotify.SC_SNOW_MAN, ENotify.LOBBY_PLAYERINFOWND_CHANGEICON, ENotify.SC_CHANGE_NAME_SUCSEE
    };

    /// <summary>
    /// Each branch reads fresh state from a proxy instead of from the notification body, so it
    /// shows whatever the proxy holds at the moment the notification is handled.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == ENotify.TID_SC_GET_MY_GUILD)
        {
            // The guild branch also needs the root object, unlike the gold and diamond branches.
            if (WndRootGameobject != null && mPlayerInfoWndComp != null)
            {
                GuildProxy gp = (GuildProxy)base.Facade.RetrieveProxy(GuildProxy.NAME);
                if (mPlayerInfoWndComp.roleInfocomp != null)
                {
                    mPlayerInfoWndComp.roleInfocomp.ShowleagueName(gp.lobbyGuildInfo);
                }
            }
        }
        else if (notification.ID == ENotify.TID_SC_ADD_GOLD)
        {
            if (mPlayerInfoWndComp != null)
            {
                PlayerProxy playerProxy = (PlayerProxy)base.Facade.RetrieveProxy(PlayerProxy.NAME);
                if (mPlayerInfoWndComp.roleInfocomp != null)
                    mPlayerInfoWndComp.roleInfocomp.ReFresh(playerProxy.playerBaseInfo);
            }
        }
        else if (notification.ID == ENotify.TID_SC_ADD_DIAMOND)
        {
            if (mPlayerInfoWndComp != null)
            {
                PlayerProxy playerProxy = (PlayerProxy)base.Facade.RetrieveProxy(PlayerProxy.NAME);
                if (mPlayerInfoWndComp.roleInfocomp != null)
                    mPlayerInfoWndComp.roleInfocomp.ReFresh(playerProxy.playerBaseInfo);
                // Diamonds are also shown on the main scene, so its component is refreshed from
                // the same playerBaseInfo as the role panel.
                MainSceneWnd mainSceneWnd = (MainSceneWnd)base.Facade.RetrieveMediator(MainSceneWnd.NAME);
                MainSceneWndComponent mainSceneWndComponent = mainSceneWnd.WndRootGameobject.GetComponent<MainSceneWndComponent>();
                if (mainSceneWndComponent != null)
                {
                    mainSceneWndComponent.ReFresh(playerProxy.playerBaseInfo);
                }
            }

        }
        else if (notification.ID == ENotify.TID_SC_RECYCLING_ITEM_LIST)
        {
            if (mPlayerInfoWndComp != null)
            {
                RecyclingProxy rpl = (RecyclingProxy)base.Facade.RetrieveProxy(RecyclingProxy.NAME);
                // Clearing first keeps a repeated reply from appending the same items a second
                // time.
                rpl.mRecyclingGoodsList.Clear();
                rpl.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
                PlayerProxy playerpro = (PlayerProxy)base.Facade.RetrieveProxy(PlayerProxy.NAME);
                // Each entry of the player's itemList becomes one RecycleItem with tid and count
                // cast to int; an itemList of three items yields three goods entries.
                for (int i = 0; i < playerpro.itemList.Count; i++)
                {
                    HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                    item.tid = (int)playerpro.itemList[i].tid;
                    item.count = (int)playerpro.itemList[i].count;
                    rpl.mRecyclingGoodsList.Add(item);
                }
                // The flag is raised before OpenWnd, so anything that checks it while the tip
                // window opens sees true.
                PlayerBagProxy.CampResSign = true;
                Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
            }
        }
        else if (notification.ID == ENotify.TID_SC_GET_PUSH_LIST)
        {
            if (mPlayerInfoWndComp != null)
            {
                PlayerProxy p = (PlayerProxy)base.Facade.RetrieveProxy(PlayerProxy.NAME);
                if (mPlayerInfoWndComp.setWnd != null)
                {
                    // The panel is activated before ShowToggle runs, and oneBtnOver is set only
                    // after the toggles have been filled.
                    mPlayerInfoWndComp.setWnd.SetActive(true);
                    mPlayerInfoWndComp.setWnd.GetComponent<AudioSetWndComponent>().ShowToggle(p.pushList);
                    mPlayerInfoWndComp.oneBtnOver = true;
                }
            }
        }
        else if (notification.ID == ENotify.TID_SC_ENABLE_PUSH)
        {
            if (mPlayerInfoWndComp != null)
            {
                PlayerProxy p = (PlayerProxy)base.Facade.RetrieveProxy(PlayerProxy.NAME);
                if (mPlayerInfoWndComp.setWnd != null)
                {
                }
            }
        }
        else if (notification.ID == ENotify.SC_SNOW_MAN)
        {
            if (mPlayerInfoWndComp != null)
            {
                SnowManProxy proxy = (SnowManProxy)base.Facade.RetrieveProxy(SnowManProxy.NAME);
                if (mPlayerInfoWndComp != null) 
                {
                    // The exp shop opens only when shop info exists and curExp is above zero, so
                    // zero or negative experience leaves the window untouched.
                    if (proxy.ExpShopInfo != null && proxy.ExpShopInfo.curExp > 0)
                    {
                        mPlayerInfoWndComp.ShowExpShop();
                    }
                }
            }
        }
        else if (notification.ID == ENotify.LOBBY_PLAYERINFOWND_CHANGEICON)
        {
            if (mPlayerInfoWndComp != null)
            {
                if (mPlayerInfoWndComp.roleInfocomp != null)
                {
                    // The change-icon branch carries no data and only opens the icon panel.
                    mPlayerInfoWndComp.roleInfocomp.ShowChangeIconWnd();
                }
            }
        }
        else if (notification.ID == ENotify.SC_CHANGE_NAME_SUCSEE)
        {
            // A successful rename is shown by refreshing the role panel from the updated
            // playerBaseInfo.
            PlayerProxy playerProxy = (PlayerProxy)base.Facade.RetrieveProxy(PlayerProxy.NAME);
            if (mPlayerInfoWndComp.roleInfocomp != null)
            {
                mPlayerInfoWndComp.roleInfocomp.ReFresh(playerProxy.playerBaseInfo);
            }
        }
    }

    /// <summary>
    /// The component is fetched before any check, and the root is made visible only when the player
    /// proxy exists and isInfoUpdate is true, so player info is drawn only once it has been marked
    /// as updated.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPlayerInfoWndComp = WndRootGameobject.GetComponent<PlayerInfoWndComponent>();
        PlayerProxy pro = (PlayerProxy)base.Facade.RetrieveProxy(PlayerProxy.NAME);
        if (pro != null)
        {
            if (pro.isInfoUpdate == true)
            {
                WndRootGameobject.SetActive(true);
                mPlayerInfoWndComp.ShowDefaultPlayerInfo(pro.playerBaseInfo);
            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Returns the same list instance on every call.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}

/// <summary>
/// Settings panel component whose toggles receive a reference to it through InitItemData, and whose
/// language picker is a PUIWrapContent dropdown.
/// </summary>
public class AudioSetWndComponent : MonoBehaviour
{
    public GameObject toglist;
    public GameObject musicTog;
    public GameObject effTog;
    public GameObject battleeffTog;
    public GameObject maskPlayer;
    public GameObject weather;
    public PUIWrapContent wrap;
    public UILabel curLanguage;
    public UIPanel scrollViewPanel;
    public GameObject LanguageSelectedObj;
    public UISprite bg;
    public GameObject curSpriteObj;
    public GameObject bgObj;

    /// <summary>
    /// Sent to the server in OnClose when it is not empty; this class only clears and reads it.
    /// </summary>
    [HideInInspector]
    public List<NGTCodeBackItem> changeList;
    List<NGTCodeBackItem> initList;
    /// <summary>
    /// Holds the push-list entries with tid 13 to 16 that ShowToggle found under the setting group.
    /// </summary>
    public List<NGTCodeBackItem> yyChatList;

    /// <summary>
    /// Self reference taken in ShowToggle and handed to every toggle; InitMusic relies on it being
    /// set first.
    /// </summary>
    AudioSetWndComponent comp;

    /// <summary>
    /// The names set in the constructor are cleared in Start and replaced by the DBStore language
    /// names.
    /// </summary>
    List<string> languageList;
    /// <summary>
    /// Index into languageList, parsed from the clicked item's parent name and read back in
    /// onClickSure.
    /// </summary>
    int selectid;
    PlayerBaseInfo playerBaseInfo;
    /// <summary>
    /// The lists are created here, so they exist before Start or ShowToggle touch them.
    /// </summary>
    public AudioSetWndComponent()
    {
        changeList = new List<NGTCodeBackItem>();
        initList = new List<NGTCodeBackItem>();
        yyChatList = new List<NGTCodeBackItem>();
        languageList = new List<string>{
                "China",
                 "Japan",
                "English",
                 "Fault",
                 "Win",

           };
    }

    void Start()
    {
        // The setting toggle group is hidden on Android and shown on every other platform.
        if (Application.platform == RuntimePlatform.Android)
        {
            toglist.transform.Find("setting").gameObject.SetActive(false);
        }
        else
        {
            toglist.transform.Find("setting").gameObject.SetActive(true);
        }

        // The picker is clickable only with more than one language; with one, its collider is
        // turned off and its sprite is tinted black.
        if (DBStore.instance.languages.Count > 1)
        {
            curSpriteObj.GetComponent<BoxCollider>().enabled = true;
            curSpriteObj.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
            wrap.gameObject.SetActive(true);
            scrollViewPanel.gameObject.SetActive(false);
            bg.gameObject.SetActive(false);
            // Handlers are added with += here, and Unity calls Start once per component, so they
            // are attached only once.
            UIEventListener.Get(curSpriteObj).onClick += OnclickCurLanguageBtn;
            UIEventListener.Get(bgObj).onClick += OnclickCloseCurBtn;
        }
        else
        {
            curSpriteObj.GetComponent<BoxCollider>().enabled = false;
            curSpriteObj.GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
        }
        languageList.Clear();
        int curid = 0;
        // curid stays 0 when the current language is not in the list; with three languages where
        // the third matches curLan, curid becomes 2.
        int curLan = DBStore.instance.GetCurLanguage();
        for (int i = 0; i < DBStore.instance.languages.Count; i++)
        {
            // ToString("G") gives the enum member name, which onClickSure later compares against.
            languageList.Add(DBStore.instance.languages[i].ToString("G"));
            if (curLan == (int)DBStore.instance.languages[i]) curid = i;
        }
        if (languageList.Count > 1)//语言名称
        {
            // With the picker shown, the toggle list moves down 34 units and its clip height drops
            // from 310 to 267 to make room above it.
            toglist.transform.localPosition = new Vector3(0, -34, 0);
            toglist.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 711, 267);
            LanguageSelectedObj.SetActive(true);

            // A name equal to "Chinese" uses the localized label; any other name is shown raw
            // behind the "[b]" bold tag.
            if (languageList[curid] == "Chinese")
            {
                curLanguage.text = Game.GetLanguageByKey("LanguageCN");
            }
            else
            {
                curLanguage.text = "[b]" + languageList[curid];
            }
        }
        else//语言名称
        {
            toglist.transform.localPosition = new Vector3(0, 0, 0);
            toglist.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 711, 310);
            LanguageSelectedObj.SetActive(false);
        }

    }
    /// <summary>
    /// 点击当前语言播放关闭声音
    /// </summary>
    /// <param name="obj"></param>
    void OnclickCloseCurBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        scrollViewPanel.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);
    }
    void OnclickCurLanguageBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The same button both opens and closes the dropdown, depending on whether the scroll
        // panel is active.
        if (scrollViewPanel.gameObject.activeSelf)
        {
            scrollViewPanel.gameObject.SetActive(false);
            bg.gameObject.SetActive(false);
        }
        else
        {
            scrollViewPanel.gameObject.SetActive(true);
            // The background is shown only when there are more than three languages.
            if (languageList.Count > 3)
            {
                bg.gameObject.SetActive(true);
            }
            // Fills the wrap with one item per language, and InitItem sets up each one.
            PublicFunction.SetPUIWrapContent(wrap, false, languageList.Count, 4, null, InitItem);

        }
    }
    void InitItem(GameObject item, int index)
    {
        // Removing before adding keeps a handler from stacking when the same item object is set up
        // again.
        UIEventListener.Get(item).onClick -= OnclickSelectedLanguageBtn;
        UIEventListener.Get(item).onClick += OnclickSelectedLanguageBtn;
        item.GetComponent<LanguageSelectedComponent>().ShowItemDetails(languageList[index], index);

    }
    /// <summary>
    /// 选择语言
    /// </summary>
    /// <param name="obj"></param>
    void OnclickSelectedLanguageBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LanguageSet1"), onClickSure);
        // The parent object's name must be an integer string, or int.Parse throws.
        selectid = int.Parse(obj.transform.parent.name);
    }
    /// <summary>
    /// 展示界面
    /// </summary>
    /// <param name="list"></param>
    public void ShowToggle(List<NGTCodeBackItem> list)
    {
        comp = gameObject.GetComponent<AudioSetWndComponent>();
        InitMusic();
        changeList.Clear();
        yyChatList.Clear();
        // i is a tid and a child name, not an index: each value from 4 up to list.Count is
        // searched for in the whole list, so a ten-entry list checks children 4 to 10.
        for (int i = 4; i <= list.Count; i++)
        {
            if (i == 12)
            {

                // Only tid 12 lives under the others group; every other tid is looked up under
                // setting.
                if (toglist.transform.Find(string.Format("others/{0}", i)) != null)
                {
                    SetToggleComponent com = toglist.transform.Find(string.Format("others/{0}", i)).GetComponent<SetToggleComponent>();
                    if (com != null)
                    {
                        foreach (var item in list)
                        {
                            if (item.tid == i)
                            {
                                bool isShow = true;
                                // A count of zero turns the toggle off, and any other count turns
                                // it on.
                                if (item.count == 0)
                                {
                                    isShow = false;
                                }
                                com.InitItemData(true, isShow, i, comp);
                            }
                        }
                    }
                }

            }
            else
            {
               
                if (toglist.transform.Find(string.Format("setting/{0}", i)) != null)
                {
                    SetToggleComponent com = toglist.transform.Find(string.Format("setting/{0}", i)).GetComponent<SetToggleComponent>();
                    if (com != null)
                    {
                        foreach (var item in list)
                        {
                            if (item.tid == i)
                            {
                                bool isShow = true;
                                if (item.count == 0)
                                {
                                    isShow = false;
                                }
                                com.InitItemData(true, isShow, i, comp);
                                // Entries with tid 13, 14, 15 or 16 are also collected into
                                // yyChatList.
                                if (item.tid == 13
                                    || item.tid == 14
                                    || item.tid == 15
                                    || item.tid == 16)
                                {
                                    yyChatList.Add(item);
                                }
                            }
                        }
                    }
                }
            }

        }
        // With fewer than 12 entries, the toggle list does not scroll.
        if (list.Count < 12)
        {
            toglist.GetComponent<UIScrollView>().enabled = false;
        }
    }
    /// <summary>
    /// These toggles come from local audio and graphics settings instead of the server list, and
    /// each is given its own fixed id.
    /// </summary>
    void InitMusic()
    {
        maskPlayer.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isMaskPlayer, 0, comp);
        weather.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isWeather, 20, comp);
        musicTog.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isPlayMusic, 1, comp);
        effTog.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isPlayEffectAudio, 2, comp);
        bool defaultPerfomance = false;
        // The battle-effect toggle starts on only in Perfect graphics mode.
        if (GameConfig.Instance.graphicPerformanceMode == GameConfig.GraphicPerformanceMode.Perfect)
            defaultPerfomance = true;
        battleeffTog.GetComponent<SetToggleComponent>().InitItemData(true, defaultPerfomance, 3, comp);

    }
    public void OnClose()
    {
        // The panel is hidden whether or not there are changes to send.
        gameObject.SetActive(false);
        if (changeList.Count != 0)
        {
            PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            playerProxy.SengReqEnablePush(changeList);
        }
    }
    /// <summary>
    /// Applies the confirmed choice by matching the selected name against the enum names and saving
    /// the matching value to PlayerPrefs before the language dictionary is cleared and reloaded.
    /// </summary>
    void onClickSure()
    {
        curLanguage.text = languageList[selectid];
        scrollViewPanel.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(1001);
        for (int i = 0; i < DBStore.instance.languages.Count; i++)
        {
            string lan = DBStore.instance.languages[i].ToString("G");
            if (lan == languageList[selectid])
            {
                PlayerPrefs.SetInt(DBStoreEx.PrefsLanKey, ((int)DBStore.instance.languages[i]));
                break;
            }
        }
        DBStore.instance.LanguageDic().Clear();
        DBStore.instance.LoadLanguage();
        Localization.localizationHasBeenSet = false;
        // Localization is marked as not set, and every UI object is then told to relocalize, so
        // labels already on screen switch to the new language.
        UIRoot.Broadcast("OnLocalize");
        MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
        MainSceneWndComponent mainSceneWndComponent = mainSceneWnd.WndRootGameobject.GetComponent<MainSceneWndComponent>();
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        playerBaseInfo = playerProxy.playerBaseInfo;
        // The main scene is refreshed with the current player info only when its component is
        // found.
        if (mainSceneWndComponent != null)
        {
            mainSceneWndComponent.ReFresh(playerBaseInfo);
        }
    }

    void CheckChange()
    {
        if (changeList.Count != 0)
        {

            foreach (var item in changeList)
            {
                for (int i = 0; i < initList.Count; i++)
                {
                    if (initList[i].tid == item.tid && initList[i].count == item.count)
                    {
                        continue;
                    }
                }
            }

        }

    }
}
