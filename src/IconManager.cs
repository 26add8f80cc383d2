/*
 * Builds and refreshes NGUI icon objects for game data records picked by an IconType and a table
 * id. LoadIcon requests the icon prefab, and LoadIconBack stores it in the shared instance and
 * broadcasts STARTGAME_LOAD_ALLATLAS; GetIconByKey clones that stored prefab when given no object,
 * so the callback must have run first. JudgeIconType looks the id up in DBStore and passes a
 * sprite name, colour grade and localized name to one of three setters that configure the object's
 * UIIconManager component. Frame and background sprite names come from the static iconDic through
 * IconTypeBack.
 */
using SanGuo.DB;
using System;
using System.Collections.Generic;
using UnityEngine;

public class IconManager
{
    /// <summary>
    /// Prefab handed to LoadIconBack; null until that callback runs, and cloned by GetIconByKey
    /// whenever no object is passed.
    /// </summary>
    private UnityEngine.Object icon;
    private static IconManager instance;
    private const string iconKey = "IconPrefab";
    /// <summary>
    /// Frame and background sprite names per category, read through IconTypeBack. Only ItemIcon and
    /// PlayerIcon have entries; the PlayerIcon frame is empty because the hero and player setters
    /// hide the frame.
    /// </summary>
    private static Dictionary<IconTypeSpr, IconGradeData> iconDic = new Dictionary<IconTypeSpr, IconGradeData>
    {
        { 
            IconTypeSpr.ItemIcon,
            new IconGradeData("SG2_Icon_BK_Bai", "SG2_Icon_BK_Wu")
        },
        { 
            IconTypeSpr.PlayerIcon,
            new IconGradeData(string.Empty, "Sanguo_UI_Bjuqing_touxiangkuang")
        }
    };
    private static Dictionary<IconTypeSpr, IconSprType> iconSprDic = new Dictionary<IconTypeSpr, IconSprType>
    {
        { 
            IconTypeSpr.ItemIcon,
            new IconSprType("SG_UI_BPVP_LT_HeadK_bai", "SG_UI_BFriend_HeadK", "ICON_BK_Ban")
        },
        { 
            IconTypeSpr.HeroIcon,
            new IconSprType("SG_UI_BPVP_LT_HeadK_bai", "SG_UI_BFriend_HeadK", "ICON_BK_Ban")
        }
    };

    public IconManager()
    {
    }

    /// <summary>
    /// Creates the shared instance on first call, so the prefab stored by LoadIconBack is seen by
    /// every caller.
    /// </summary>
    public static IconManager GetInstance()
    {
        if (instance == null)
        {
            instance = new IconManager();
        }
        return instance;
    }

    /// <summary>
    /// A null go yields a fresh clone marked as first, so the setters apply depth and Init; an
    /// existing icon is reused with its depth left as it is. When tid has no matching record the
    /// object comes back unchanged.
    /// </summary>
    public GameObject GetIconByKey(GameObject go, int tid, IconType type, int depth, IconSize size = IconSize.Thick)
    {
        GameObject newIcon = null;
        if (go == null)
        {
            newIcon = UnityEngine.Object.Instantiate(this.icon as GameObject) as GameObject;
            return this.JudgeIconType(newIcon, type, tid, depth, true, size);
        }
        return this.JudgeIconType(go, type, tid, depth, false, size);
    }

    /// <summary>
    /// Creates a standalone GameObject whose UISprite shows the sprite named key from the atlas
    /// mapped to key; if no atlas is found the sprite stays empty but the object is still returned,
    /// and the caller owns it.
    /// </summary>
    public GameObject GetErrorCodeIconByKey(string key)
    {
        GameObject spriteObj = new GameObject();
        UISprite sprite = spriteObj.AddComponent<UISprite>();
        UIAtlas iconAtlasByKey = Game.GetResourceManager().GetIconAtlasByKey(key);
        if (iconAtlasByKey != null)
        {
            sprite.atlas = iconAtlasByKey;
            sprite.spriteName = key;
        }
        return spriteObj;
    }

    /// <summary>
    /// result starts as obj, so any type or id without a record returns the object untouched apart
    /// from the tint reset.
    /// </summary>
    private GameObject JudgeIconType(GameObject obj, IconType type, int tid, int depth, bool first, IconSize size)
    {
        GameObject result = obj;
        // Reset to white first so a reused object does not keep the tint applied for an earlier
        // gem.
        UnityEngine.Color color = new UnityEngine.Color(1f, 1f, 1f);
        this.ChangeIconColor(result, color);
        switch (type)
        {
            case IconType.EquipIcon:
                if (DBStore.instance.getEquip(tid) != null)
                {
                    result = this.SetitemIconObj(obj, DBStore.instance.getEquip(tid).Icon, DBStore.instance.getEquip(tid).Colour, depth, first, tid, Game.GetLanguageByKey(DBStore.instance.getEquip(tid).NameID));
                }
                break;

            // A tid found in the role avatar table wins and is drawn with the player-style setter
            // without a name; only otherwise is it treated as a hero id.
            case IconType.HeroIcon:
                if (DBStore.instance.RoleAvatarDic().ContainsKey(tid))
                {
                    RoleAvatar avatar = DBStore.instance.RoleAvatarDic()[tid];
                    if (avatar == null)
                    {
                        Debug.LogError(string.Empty + tid.ToString());
                        break;
                    }
                    result = this.SetPlayerIconObj(obj, avatar.Icon, 0, depth, first, tid, null);
                    break;
                }
                else
                {
                    Hero hero = DBStore.instance.getHero(tid);
                    if (hero != null)
                    {
                        result = this.SetHeroIconObj(obj, hero.Icon, DBStore.instance.getHero(tid).ItemColor, depth, first, tid, Game.GetLanguageByKey(DBStore.instance.getHero(tid).NameID));
                        break;
                    }
                    break;
                }

            // Monsters reuse the hero setter, passing Star in the colour-grade slot.
            case IconType.MonsterIcon:
            {
                MonsterBase monsterBase = DBStore.instance.getMonsterBase(tid);
                if (monsterBase != null)
                {
                    string heroIcon = monsterBase.HeroIcon;
                    if (monsterBase != null)
                    {
                        result = this.SetHeroIconObj(obj, heroIcon, monsterBase.Star, depth, first, tid, Game.GetLanguageByKey(monsterBase.Name));
                    }
                }
                break;
            }
            // All four types read the item table; the item's own ItemType, not the requested
            // IconType, decides whether the gem tint applies.
            case IconType.ItemIcon:
            case IconType.GemIcon:
            case IconType.HeroDebrisIcon:
            case IconType.MountEquipIcon:
            {
                Item item = DBStore.instance.getItem(tid);
                if (item != null)
                {
                    result = this.SetitemIconObj(obj, item.ItemIcon, DBStore.instance.getItem(tid).ItemColor, depth, first, tid, Game.GetLanguageByKey(DBStore.instance.getItem(tid).ItemName));
                    if (item.ItemType == (int)PlayerBagProxy.BagItemType.GEM)
                    {
                        SanGuo.DB.Gem gem = DBStore.instance.getGem(tid);
                        if (gem != null)
                        {
                            // Gem H and S are scaled to 0..1 with blue fixed at 0; for example H
                            // 180 and S 50 give (0.5, 0.5, 0).
                            color = new UnityEngine.Color(((float) gem.H) / 360f, ((float) gem.S) / 100f, 0f);
                            this.ChangeIconColor(result, color);
                        }
                    }
                    if (result != null)
                    {
                        result.GetComponent<UIIconManager>().SetIconName(Game.GetLanguageByKey(item.ItemName));
                    }
                    // Frame 1 shows the item-debris marker and Frame 2 the hero-debris marker;
                    // other values hide both, which also clears markers left on a reused object.
                    if (item.Frame == 1)
                    {
                        result.GetComponent<UIIconManager>().ShowItemDebris(true);
                    }
                    else
                    {
                        result.GetComponent<UIIconManager>().ShowItemDebris(false);
                    }
                    if (item.Frame == 2)
                    {
                        result.GetComponent<UIIconManager>().ShowHeroDebris(true);
                    }
                    else
                    {
                        result.GetComponent<UIIconManager>().ShowHeroDebris(false);
                    }
                }
                break;
            }
            case IconType.HeroSkillIcon:
                if (DBStore.instance.getSkill(tid) != null)
                {
                    result = this.SetitemIconObj(obj, DBStore.instance.getSkill(tid).Icon, 0, depth, first, tid, Game.GetLanguageByKey(DBStore.instance.getSkill(tid).NameID));
                }
                break;

            // Coins use the item-style setter with their own colour grade; a missing coin is
            // logged and the object returned unchanged.
            case IconType.CoinIcon:
            {
                Coin coin = DBStore.instance.getCoin(tid);
                if (coin != null)
                {
                    result = this.SetitemIconObj(obj, coin.ItemIcon, coin.ItemColor, depth, first, tid, Game.GetLanguageByKey(coin.CoinName));
                    if (result != null)
                    {
                        result.GetComponent<UIIconManager>().SetIconName(Game.GetLanguageByKey(coin.CoinName));
                    }
                    break;
                }
                Debug.LogError(string.Empty + tid.ToString());
                break;
            }
            // Same avatar-then-hero lookup as HeroIcon, but a hero here is also drawn player-style
            // and keeps its name.
            case IconType.PlayerIcon:
                if (DBStore.instance.RoleAvatarDic().ContainsKey(tid))
                {
                    RoleAvatar avatar2 = DBStore.instance.RoleAvatarDic()[tid];
                    if (avatar2 == null)
                    {
                        Debug.LogError(string.Empty + tid.ToString());
                        break;
                    }
                    result = this.SetPlayerIconObj(obj, avatar2.Icon, 0, depth, first, tid, null);
                    break;
                }
                else
                {
                    Hero hero2 = DBStore.instance.getHero(tid);
                    if (hero2 != null)
                    {
                        result = this.SetPlayerIconObj(obj, hero2.Icon, 0, depth, first, tid, Game.GetLanguageByKey(hero2.NameID));
                        break;
                    }
                    Debug.LogError(string.Empty + tid.ToString());
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Requests the resource under the same key value as iconKey, with LoadIconBack as the
    /// completion callback.
    /// </summary>
    public void LoadIcon()
    {
        Game.GetResourceManager().LoadResByKey("IconPrefab", new ResourceManager.ResLoadFinishDelegate(this.LoadIconBack), null);
    }

    /// <summary>
    /// Keeps the prefab for cloning before posting STARTGAME_LOAD_ALLATLAS, so listeners to that
    /// message run with the prefab available.
    /// </summary>
    public void LoadIconBack(string key, UnityEngine.Object iconObj, object userData = null)
    {
        this.icon = iconObj;
        CALNEREN.Patterns.Facade.Instance.SendNotification(MessageID.STARTGAME_LOAD_ALLATLAS, null, null);
    }

    /// <summary>
    /// On a fresh clone sets depth and runs Init; everything else happens only when an atlas exists
    /// for icon, so an unknown sprite name leaves the object as it was. A changed tid runs Init
    /// again to clear the previous record's state before the new sprite, hidden frame and
    /// PlayerIcon background are applied.
    /// </summary>
    private GameObject SetHeroIconObj(GameObject go, string icon, int star, int depth, bool first, int tid, string name)
    {
        if (first)
        {
            go.GetComponent<UIIconManager>().SetDrpthValue(depth);
            go.GetComponent<UIIconManager>().Init();
        }
        if (Game.GetResourceManager().GetIconAtlasByKey(icon) != null)
        {
            if (tid != go.GetComponent<UIIconManager>().tid)
            {
                go.GetComponent<UIIconManager>().Init();
            }
            go.GetComponent<UIIconManager>().tid = tid;
            go.GetComponent<UIIconManager>().ShowIconSprite(icon);
            go.GetComponent<UIIconManager>().SetIconFrameSpriteActive(false);
            go.GetComponent<UIIconManager>().ShowBGSprite(IconTypeBack(IconTypeSpr.PlayerIcon).bgPic);
        }
        return go;
    }

    /// <summary>
    /// Same first-time and tid-change handling as SetHeroIconObj, but shows a 112 by 112 frame
    /// tinted with CommonDefine.HeroEquipColor(star), a matching background, and the name coloured
    /// by CommonDefine.NameColor.
    /// </summary>
    private GameObject SetitemIconObj(GameObject go, string icon, int star, int depth, bool first, int tid, string name)
    {
        if (first)
        {
            go.GetComponent<UIIconManager>().SetDrpthValue(depth);
            go.GetComponent<UIIconManager>().Init();
        }
        if (Game.GetResourceManager().GetIconAtlasByKey(icon) != null)
        {
            if (tid != go.GetComponent<UIIconManager>().tid)
            {
                go.GetComponent<UIIconManager>().Init();
            }
            go.GetComponent<UIIconManager>().tid = tid;
            go.GetComponent<UIIconManager>().ShowIconSprite(icon);
            go.GetComponent<UIIconManager>().ShowIconItemFrameSprite(IconTypeBack(IconTypeSpr.ItemIcon).framePic, new Vector2(112f, 112f), CommonDefine.HeroEquipColor(star).itemColor);
            go.GetComponent<UIIconManager>().ShowBGSprite(IconTypeBack(IconTypeSpr.ItemIcon).bgPic, new Vector2(112f, 112f));
            go.GetComponent<UIIconManager>().iconName.text = CommonDefine.NameColor(star, name);
        }
        return go;
    }

    /// <summary>
    /// Steps match SetHeroIconObj, including the hidden frame and PlayerIcon background.
    /// </summary>
    private GameObject SetPlayerIconObj(GameObject go, string icon, int star, int depth, bool first, int tid, string name)
    {
        if (first)
        {
            go.GetComponent<UIIconManager>().SetDrpthValue(depth);
            go.GetComponent<UIIconManager>().Init();
        }
        if (Game.GetResourceManager().GetIconAtlasByKey(icon) != null)
        {
            if (tid != go.GetComponent<UIIconManager>().tid)
            {
                go.GetComponent<UIIconManager>().Init();
            }
            go.GetComponent<UIIconManager>().tid = tid;
            go.GetComponent<UIIconManager>().ShowIconSprite(icon);
            go.GetComponent<UIIconManager>().SetIconFrameSpriteActive(false);
            go.GetComponent<UIIconManager>().ShowBGSprite(IconTypeBack(IconTypeSpr.PlayerIcon).bgPic);
        }
        return go;
    }

    /// <summary>
    /// The object must carry a UIIconManager component.
    /// </summary>
    private void ChangeIconColor(GameObject go, UnityEngine.Color color)
    {
        go.GetComponent<UIIconManager>().icon.color = color;
    }

    /// <summary>
    /// Returns the iconDic entry, or a default struct with both names null for an unmapped category
    /// such as HeroIcon.
    /// </summary>
    public static IconGradeData IconTypeBack(IconTypeSpr value)
    {
        IconGradeData data = new IconGradeData();
        if (iconDic.ContainsKey(value))
        {
            data = iconDic[value];
        }
        return data;
    }

    public enum IconTypeSpr
    {
        HeroIcon,
        ItemIcon,
        HeroDebrisIcon,
        ItemDebrisIcon,
        Thick,
        Fine,
        PlayerIcon
    }

    /// <summary>
    /// Frame and background sprite names returned by IconTypeBack.
    /// </summary>
    public struct IconGradeData
    {
        public string framePic;
        public string bgPic;
        public IconGradeData(string framePic, string bgPic)
        {
            this.framePic = framePic;
            this.bgPic = bgPic;
        }
    }

    private struct IconSprType
    {
        public string iconPic;
        public string iconBgPic;
        public string iconBg;
        public IconSprType(string iconPic, string iconBgPic, string iconBg)
        {
            this.iconPic = iconPic;
            this.iconBgPic = iconBgPic;
            this.iconBg = iconBg;
        }
    }
}
