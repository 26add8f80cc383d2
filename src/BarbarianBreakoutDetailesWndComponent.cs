/*
 * Fills a detail window for a barbarian-invasion ranking with one of two lists, chosen by Init.
 * One is a kill ranking capped at killmax rows, plus a row for the local player; the other is an
 * uncapped garrison list with a count in its title. Both come from invadeProxy data: GetRankInfo
 * gives the order and kill counts, GetRaceRankPlayer gives display info keyed by uid, and only
 * entries present in both are shown. Init counts those entries into maxCount, and the wrap content
 * then calls InitKillItemData or InitGarrisonItemData for each row. GetRankIndex turns a row
 * number back into a position in GetRankInfo, and ShowIcon places or reuses the avatar icon inside
 * a row.
 */
using UnityEngine;

public class BarbarianBreakoutDetailesWndComponent : MonoBehaviour
{
    public GameObject killListObj;
    public GameObject garrisonObj;
    public GameObject closeBtn_K;
    public GameObject closeBtn_G;
    public GameObject mySelfInfo;

    /// <summary>
    /// Both proxies are fetched from the facade when the component is constructed, not in Start, so
    /// Init can use them even if it runs before Start.
    /// </summary>
    private PlayerProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

    private InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;

    /// <summary>
    /// Number of rows handed to the wrap content. Init sets it and refreshMySelf reads it, so Init
    /// must compute it before calling refreshMySelf.
    /// </summary>
    private int maxCount;
    public PUIWrapContent killWrap;
    public PUIWrapContent garrisonWrap;
    
    private PlayerBaseInfo info;

    /// <summary>
    /// Cap on kill-list rows, and the highest rank refreshMySelf prints as a number.
    /// </summary>
    private int killmax = 50;

    public  UILabel garrisonTitle;

    void Start()
    {
        // Start only wires the close buttons and caches the player info; the lists themselves are
        // built by Init.
        addEventListener();
        info = proxy.playerBaseInfo;
    }


    private void addEventListener()
    {
        UIEventListener.Get(closeBtn_K).onClick = OnClickCloseBtn;
        UIEventListener.Get(closeBtn_G).onClick = OnClickCloseBtn;
    }

   


    public void Init(BarbarianBreakoutDetailesWnd.Type type)
    {
        // Init reads playerBaseInfo again rather than relying on Start, which Unity runs only
        // before the component's first frame, possibly after Init.
        info = proxy.playerBaseInfo;
        if (type == BarbarianBreakoutDetailesWnd.Type.KILLLIST)
        {
            mySelfInfo.SetActive(true);
            killListObj.SetActive(true);
            garrisonObj.SetActive(false);
            maxCount = 0;
            // Counts rank entries that also have display info, up to killmax. Example: 80 rank
            // entries of which 70 have info give 50 rows; if either collection is empty the count
            // stays 0.
            if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count != 0 && invadeProxy.GetInvadeData.GetRankInfo.Count != 0)
            {
                for (int i = 0; i < invadeProxy.GetInvadeData.GetRankInfo.Count; i++)
                {
                    // The loop keeps running after the cap is reached; this check only stops
                    // further increments.
                    if (maxCount < killmax)
                    {
                        uint uid = invadeProxy.GetInvadeData.GetRankInfo[i].uid;
                        if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(uid))
                        {
                            maxCount++;
                        }
                    }
                }
            }
            // Called after maxCount is set, because refreshMySelf shows the no-rank text when
            // maxCount is 0.
            refreshMySelf();
            PublicFunction.SetPUIWrapContent(killWrap, false, maxCount, 4, null, InitKillItemData);

        }
        else if (type == BarbarianBreakoutDetailesWnd.Type.FREND)
        {
            killListObj.SetActive(false);
            garrisonObj.SetActive(true);

            // Same count as the kill list but without the killmax cap; this branch does not touch
            // mySelfInfo.
            maxCount = 0;
            if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count != 0 && invadeProxy.GetInvadeData.GetRankInfo.Count != 0)
            {
                for (int i = 0; i < invadeProxy.GetInvadeData.GetRankInfo.Count; i++)
                {

                    uint uid = invadeProxy.GetInvadeData.GetRankInfo[i].uid;
                    if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(uid))
                    {
                        maxCount++;
                    }
                }
            }
            // maxCount is passed as the format argument of the localized title string.
            garrisonTitle.text =string.Format(Game.GetLanguageByKey ("Barbarian00026"), maxCount) ;
            PublicFunction.SetPUIWrapContent(garrisonWrap, false, maxCount, 5, null, InitGarrisonItemData);
        }

    }


    /// <summary>
    /// Fills the local player's own row above the kill list from playerBaseInfo and the rank data.
    /// </summary>
    private void refreshMySelf()
    {
        UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/Level");
        UILabel Hero = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/LabelName");
        UILabel killTimes = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/killValue");
        UILabel Ranking = PublicFunction.GetComponentByLocalPath<UILabel>(mySelfInfo, "Item/LabelTop");
        UISprite Sprite = PublicFunction.GetComponentByLocalPath<UISprite>(mySelfInfo, "Item/SpriteIcon");

         int icon = 0;
        //头像
        SanGuo.DB.Hero HTb = SanGuo.DB.DBStore.instance.getHero((int)info.playerPicID);
        // playerPicID is first looked up as a hero; if no hero row exists it is tried as a role
        // avatar, and if neither exists icon stays 0.
        if (HTb != null) //表示是武将
        {
            icon = HTb.HeroID;
        }
        else
        {
            //玩家头像 
            SanGuo.DB.RoleAvatar RTb = SanGuo.DB.DBStore.instance.getRoleAvatar((int)info.playerPicID);
            if (RTb != null)
            {
                icon = RTb.AvatarID;
            }

        }

        ShowIcon(Sprite.gameObject, icon, IconType.HeroIcon, 0.8f);
        uint uid =info.userID;
        uint killCount=0  ;
        int index=0;
        // Scans the whole rank list, so if the uid appears more than once the last entry wins.
        // index is the 1-based position in GetRankInfo, counting entries without display info too,
        // and stays 0 when the player is absent.
        for (int i = 0; i < invadeProxy.GetInvadeData.GetRankInfo.Count; i++)
        {
            if (invadeProxy.GetInvadeData.GetRankInfo[i].uid == uid)
            {
                killCount = (uint)invadeProxy.GetInvadeData.GetRankInfo[i].killnum; 
                index = i + 1;

            }
        }
        Level.text = string.Format("[b]{0}", info.level);
        Hero.text = string.Format("[b]{0}", info.name);
        killTimes.text = string.Format("[b]{0}", killCount);
       

        // Example: index 0 or an empty list shows the localized no-rank text, index 57 shows "-
        // -", and index 12 shows 12.
        if (index == 0 || maxCount ==0)
        {
            Ranking.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampWar00000009"));
        }
        else if (index > killmax)
        {
            Ranking.text = string.Format("[b]{0}","- -"  );
        }
        else
        {
            Ranking.text = string.Format("[b]{0}", index);
        }

    }

    /// <summary>
    /// Makes iconPar hold one icon. An existing child named "IconPrefab(Clone)" is passed to
    /// GetIconByKey to be refreshed, a child named "Sprite" is kept and activated, and every other
    /// child is destroyed; children are visited from last to first.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale)
    {
        GameObject go = null;
        Transform parentTrans = iconPar.transform;
        bool isSet = false;

        for (int i = parentTrans.childCount - 1; i >= 0; --i)
        {
            GameObject child = parentTrans.GetChild(i).gameObject;

            if (child.name == "IconPrefab(Clone)")
            {
                go = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Fine);
                isSet = true;
            }
            else if (child.name == "Sprite")
            {
                child.SetActive(true);
            }
            else
            {
                NGUITools.Destroy(child);
            }
        }

        // No reusable child was found, so GetIconByKey is given null to obtain a new icon.
        if (!isSet)
        {
            go = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }

        if (go != null)
        {
            // The collider is disabled so the icon does not take clicks meant for the row.
            BoxCollider boxCollider = go.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }

            Transform iconTransform = go.transform;

            iconTransform.parent = iconPar.transform;
            iconTransform.localPosition = Vector3.zero;
            iconTransform.localRotation = Quaternion.identity;
            iconTransform.localScale = new Vector3(scale, scale, scale);
            // The name is set so the next ShowIcon call on this parent finds and reuses this icon.
            go.name = "IconPrefab(Clone)";
        }
    }

    /// <summary>
    /// Maps a visible row number to a position in GetRankInfo by skipping entries without display
    /// info. Example: uids [A, B, C] with B missing give row 0 → 0 and row 1 → 2. If the row is
    /// never reached, the row number is returned unchanged.
    /// </summary>
    private int GetRankIndex(int index)
    {
        int shown = 0;
        for (int i = 0; i < invadeProxy.GetInvadeData.GetRankInfo.Count; i++)
        {
            if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(invadeProxy.GetInvadeData.GetRankInfo[i].uid))
            {
                if (shown == index)
                {
                    return i;
                }
                shown++;
            }
        }
        return index;
    }

    private void InitGarrisonItemData(GameObject item, int index)
    {
        // From here on, index addresses GetRankInfo, not the row.
        index = GetRankIndex(index);
        UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");
        UILabel Hero = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
        UILabel killTimes = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/killValue");
        UISprite SpriteBG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG");
        UISprite Sprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");

        SanGuo.Protocol.RoleShowInfo RShowInfo = null;

        uint uid = invadeProxy.GetInvadeData.GetRankInfo[index].uid;
        uint kill_num = (uint)invadeProxy.GetInvadeData.GetRankInfo[index].killnum;

        // Without any display info the row is left as it was.
        if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count == 0)
        {
            return;
        }
        if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(uid))
        {
            RShowInfo = invadeProxy.GetInvadeData.GetRaceRankPlayer[uid];
            ShowIcon(Sprite.gameObject, (int)RShowInfo.avatarId, IconType.HeroIcon, 0.8f);
            Level.text = string.Format("[b]{0}", RShowInfo.level);
            Hero.text = string.Format("[b]{0}", RShowInfo.roleName);
            killTimes.text = string.Format("[b]{0}", kill_num);

        }
    }

    private void InitKillItemData(GameObject item, int index)
    {
        // Same mapping as in InitGarrisonItemData; RefreshTopShow then receives the GetRankInfo
        // position, not the row number.
        index = GetRankIndex(index);
        UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");
        UILabel Hero = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
        UILabel killTimes = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/killValue");
        UISprite SpriteBG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG");
        UISprite Sprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");

        SanGuo.Protocol.RoleShowInfo RShowInfo = null;

        uint uid = invadeProxy.GetInvadeData.GetRankInfo[index].uid;
        uint kill_num = (uint)invadeProxy.GetInvadeData.GetRankInfo[index].killnum;
        
         if (invadeProxy.GetInvadeData.GetRaceRankPlayer.Count == 0)
        {
            return;
        }
        // Called before the ContainsKey check, so the rank badge or number is set even when the
        // uid has no display info.
        RefreshTopShow(item, index);

        if (invadeProxy.GetInvadeData.GetRaceRankPlayer.ContainsKey(uid))
        {
            RShowInfo = invadeProxy.GetInvadeData.GetRaceRankPlayer[uid];
            ShowIcon(Sprite.gameObject, (int)RShowInfo.avatarId, IconType.HeroIcon, 0.8f);
            Level.text = string.Format("[b]{0}", RShowInfo.level);
            Hero.text = string.Format("[b]{0}", RShowInfo.roleName);
            killTimes.text = string.Format("[b]{0}", kill_num);

            // Both branches set the colour, so an item object keeps no tint from an earlier fill;
            // only the player's own row gets the yellowish tint.
            if (uid == info.userID)
            {
                SpriteBG.color = new Color(1f, 1f, 0.6f, 1f);
            }
            else
            {
                SpriteBG.color = new Color(1f, 1f, 1f, 1f);
            }
        }
    }

    private void RefreshTopShow(GameObject item, int index)
    {
        UISprite topImage = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteTop");
        UILabel topRank = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelTop");

        // Positions 0 to 2 get a numbered badge sprite and no text; for example, index 0 uses the
        // sprite name ending in 1. From index 3 on, the badge is hidden and the label shows index
        // + 1, for example 4 for index 3.
        if (index <= 2)
        {
            topImage.enabled = true;
            topImage.spriteName = "Sanguo_UI_Bleitai_nb" + (index + 1);
            topImage.MakePixelPerfect();
            topRank.text = null;
        }
        else
        {
            topImage.enabled = false;
            topRank.text = string.Format("[b]{0}", index + 1);
        }
    }

    
        //===============================按钮相应=============================
    void OnClickCloseBtn(GameObject obj)
    {
        // Shared by both close buttons: plays a UI sound and closes the window through the UI
        // manager by its name.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(BarbarianBreakoutDetailesWnd.NAME);
    }
}
