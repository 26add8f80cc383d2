/*
 * Fills a hero cell in the bag grid from a PlayerBagProxy.HeroPackItem: the count, the icon sprite
 * and atlas, a frame tint based on the starting star, a job icon and an optional name.
 * ShowSelected and ChangeBg handle the selection look separately from the data display.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class HeroItemComponent : MonoBehaviour
{
    public UISprite backgroud;
    public UISprite selectBg;
    public UISprite icon;
    public UISprite frame;
    public UILabel lv;
    public UILabel count;
    /// <summary>
    /// Set from serverInfo.tid in ShowHeroItem; uid is not set in this class.
    /// </summary>
    public uint tid;
    public int uid;
    public UILabel nameLabel;
    public UISprite professionBG;
    public UISprite professionIcon;
    public PlayerBagProxy.HeroPackItem itemInfo;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowSelected(bool show)
    {

        // selectBg is optional here; ChangeBg, by contrast, needs it assigned.
        if (selectBg != null)
        {
            NGUITools.SetActive(selectBg.gameObject, show);
        }
    }

    public void ShowHeroItem(PlayerBagProxy.HeroPackItem item, bool hideNum = false, bool showName = false)
    {
        tid = item.serverInfo.tid;
        itemInfo = item;
        count.text = item.serverInfo.count.ToString();
        NGUITools.SetActive(lv.gameObject, false);
        Debug.Log(item.clientInfo.Icon);
        // If no atlas is found for the icon key, the current atlas stays but the sprite name is
        // still switched, so either the lookup succeeds or the old atlas must hold that name.
        UIAtlas ICONATLAS = Game.GetResourceManager().GetIconAtlasByKey(itemInfo.clientInfo.Icon);
        if (ICONATLAS != null)
        {
            icon.atlas = ICONATLAS;
        }
        icon.spriteName = item.clientInfo.Icon;
        // Tint by starting star: 2 white, 3 green, 4 blue, 5 magenta. Any other value leaves the
        // frame's previous color, which matters when a cell is reused for another hero.
        switch (item.clientInfo.StartStar)
        {
            case 2:
                frame.color = new Color(1, 1, 1);
                break;
            case 3:
                frame.color = new Color(114 / 255.0f, 1, 0);
                break;
            case 4:
                frame.color = new Color(0, 181 / 255.0f, 1);
                break;
            case 5:
                frame.color = new Color(1, 0, 1);
                break;
            default:
                break;

        }
        //HeroType:
        //0 武将
        //1 刺客
        //2 战士
        //3 射手
        //4 牧师
        //5 术士
        switch(item.clientInfo.Job)
        {
            // Job values outside 0 to 5 leave the previous profession sprite in place.
            case 0:
                professionIcon.spriteName = "SG_UI_Bfight_RoleJob";
                break;
            case 1:
                professionIcon.spriteName = "SG_UI_Bfight_Alistair";
                break;
            case 2:
                professionIcon.spriteName = "SG_UI_Bfight_warrior";
                break;
            case 3:
                professionIcon.spriteName = "SG_UI_Bfight_Archer";
                break;
            case 4:
                professionIcon.spriteName = "SG_UI_Bfight_pastor";
                break;
            case 5:
                professionIcon.spriteName = "SG_UI_Bfight_wizard";
                break;
        }
        if (nameLabel != null)
        {
            if (showName)
            {
                NGUITools.SetActive(nameLabel.gameObject, true);
                nameLabel.text = Game.GetLanguageByKey(item.clientInfo.NameID);
            }
            else
            {
                NGUITools.SetActive(nameLabel.gameObject, false);
            }
        }
        // Unlike PackItemComponent, the count is shown again when hideNum is false.
        if (hideNum)
        {
            NGUITools.SetActive(count.gameObject, false);

        }
        else
        {
            NGUITools.SetActive(count.gameObject, true);

        }
    }



    /// <summary>
    /// Swaps the selection sprite between the selected look and the empty look; selectBg must be
    /// assigned.
    /// </summary>
    public void ChangeBg(bool bl)
    {
        if (bl)
        {
            selectBg.spriteName = "SG_UI_BBag_xuanzhong";
        }
        else
        {
            selectBg.spriteName = "SG_UI_BBag_kong";
        }
    }

}
