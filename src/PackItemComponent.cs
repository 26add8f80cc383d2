/*
 * Fills a bag item cell from a PlayerBagProxy.PackItem: the count, the icon sprite and atlas, a
 * color tint by ItemColor and an optional name, while ShowSelected toggles the selection marker.
 */
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// 道具组件，装载了道具数据的ui预设体的脚本。
/// </summary>
public class PackItemComponent : MonoBehaviour
{
    public UISprite selectBg;
    public UISprite icon;
    public UISprite frame;
    public UISprite backgroud;
    public UILabel lv;
    public UILabel count;
    public UILabel nameLabel;
    public PlayerBagProxy.PackItem itemInfo;
    //显示item的选中状态
    public void ShowSelected(bool show)
    {
        if (selectBg != null)
        {
            NGUITools.SetActive(selectBg.gameObject, show);
        }
    }
    //显示item的数据
    public void ShowPackItem(PlayerBagProxy.PackItem item, bool hideNum = false, bool showName = false)
    {
        itemInfo = item;
        count.text = item.serverInfo.count.ToString();
        NGUITools.SetActive(lv.gameObject, false);

        // The atlas changes only when one is found for ItemIcon; the sprite name is set either
        // way.
        UIAtlas ICONATLAS = Game.GetResourceManager().GetIconAtlasByKey(item.clientInfo.ItemIcon);
        if (ICONATLAS != null)
        {
            icon.atlas = ICONATLAS;
        }
        icon.spriteName = item.clientInfo.ItemIcon;
        // ItemColor 2 to 5 tints both the frame and the background white, green, blue or magenta;
        // other values keep the previous tints.
        switch (item.clientInfo.ItemColor)
        {
            case 2:
                frame.color = new Color(1, 1, 1);
                backgroud.color = new Color(1, 1, 1);
                break;
            case 3:
                frame.color = new Color(114 / 255.0f, 1, 0);
                backgroud.color = new Color(114 / 255.0f, 1, 0);
                break;
            case 4:
                frame.color = new Color(0, 181 / 255.0f, 1);
                backgroud.color = new Color(0, 181 / 255.0f, 1);
                break;
            case 5:
                frame.color = new Color(1, 0, 1);
                backgroud.color = new Color(1, 0, 1);
                break;
            default:
                break;

        }


        // hideNum only hides: a false value never reactivates a count hidden by an earlier call,
        // and the level label is always hidden above.
        if (hideNum)
        {
            NGUITools.SetActive(lv.gameObject, false);
            NGUITools.SetActive(count.gameObject, false);
        }
        // nameLabel is optional; the name text is looked up by ItemName only when showName is
        // true.
        if (nameLabel != null)
        {
            if (showName)
            {
                NGUITools.SetActive(nameLabel.gameObject, true);
                nameLabel.text = Game.GetLanguageByKey(item.clientInfo.ItemName);
            }
            else
            {
                NGUITools.SetActive(nameLabel.gameObject, false);
            }
        }
    }
}
