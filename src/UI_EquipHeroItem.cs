/*
 * Fills one hero list entry from an EquipHeroData: portrait, level text, class icon and the
 * in-battle marker. data.star picks the frame, class frame, background and frame tint through
 * three small switches over 1 to 5. SetHeroData always clears the selection mark, and ChangeBg
 * sets it afterwards.
 */
using UnityEngine;

public class UI_EquipHeroItem : MonoBehaviour {

    public UISprite icon;//英雄图标

    public UISprite iconFrame;//框框

    public UISprite job;//职业

    public UISprite jobFrame;

    public UISprite iconBg;

    public UISprite ifBattle; //是不是出战英雄

    public UILabel Lv;

    public UISprite checkedSp;

    /// <summary>
    /// Hero id from the last SetHeroData, public so other code can tell which hero this entry
    /// shows.
    /// </summary>
    [HideInInspector]
    public ulong uid;

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void SetHeroData(EquipHeroData data)
    {
        // The atlas changes only when the icon key resolves; otherwise the sprite name is applied
        // to the atlas already set.
        if (Game.GetResourceManager().GetIconAtlasByKey(data.icon) != null)
        {
            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(data.icon);
        }
        icon.spriteName = data.icon;
        // Star 2 uses its own frame sprite, and every other value uses the default frame.
        if (data.star == 2)
        {
            iconFrame.spriteName = "SG_UI_BGeneral_EquipBar_BAI";
        }
        else
        {
            iconFrame.spriteName = "SG_UI_BGeneral_EquipBar";
        }
        uid = data.uid;
        iconFrame.color = IconFrameName(data.star);

        job.spriteName = data.job;
        jobFrame.spriteName = JobFrame(data.star);
        iconBg.spriteName = HeroBg(data.star);
        ifBattle.gameObject.SetActive(data.ifBattle);
        Lv.text = "Lv." + data.lv.ToString();
        checkedSp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Star 1 and any value outside 2 to 5 return an empty sprite name.
    /// </summary>
    private string HeroBg(int star)
    {
        string s=string.Empty;
        switch(star)
        {
            case 1:
                break;
            case 2:
                s= "SG_UI_BGeneral_HeadD_bai";
                break;
            case 3:
                s= "SG_UI_BGeneral_HeadD_lv";
                break;
            case 4:
                s= "SG_UI_BGeneral_HeadD_lan";
                break;
            case 5:
                s="SG_UI_BGeneral_HeadD_zi";
                break;
        }

        
        return s;
    }

    /// <summary>
    /// Same mapping pattern as HeroBg, for the class icon frame.
    /// </summary>
    private string JobFrame(int star)
    {
        string s=string.Empty;
        switch(star)
        {
            case 1:
                s = string.Empty;
                break;
            case 2:
                s= "SG_UI_Bfight_Job_w";
                break;
            case 3:
                s = "SG_UI_Bfight_Job_g";
                break;
            case 4:
                s = "SG_UI_Bfight_Job_b";
                break;
            case 5:
                s = "SG_UI_Bfight_Job_v";
                break;
        }
        return s;
    }

    /// <summary>
    /// Stars 1 and 2 keep the frame white. A value outside 1 to 5 returns the default Color32,
    /// which has all channels zero including alpha, so the frame is invisible.
    /// </summary>
    private Color32 IconFrameName(int star)
    {
        Color32 color=new Color32();
        switch (star)
        {
            case 1:
                color = new Color32(255, 255, 255, 255);
                break;
            case 2:
                color = new Color32(255, 255, 255, 255);
                break;
            case 3:
                color = new Color32(114, 255, 0, 255);
                break;
            case 4:
                color = new Color32(0, 181, 255, 255);
                break;
            case 5:
                color = new Color32(255, 0, 255, 255);
                break;
        }

        return color;
    }

    public void ChangeBg(bool bl)
    {
        checkedSp.gameObject.SetActive(bl?true:false);
    }
}
