/*
 * Draws one gem cell on a piece of gear in one of three looks. A filled slot shows the gem's
 * tinted icon, its name and its effect text. An empty open slot shows a hint and, when allowed, an
 * animated plus sign. A locked slot names the gear grade at which the slot opens. SetGemItem is
 * the only entry point: it stores the cell data in the public fields and calls the filled/empty
 * painter, or, for a locked cell, first walks the gear's upgrade chain to find the grade that
 * opens this slot. CheckedBg only toggles the selection highlight.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_EquipGem : MonoBehaviour {

    public UISprite icon; //图标

    public UISprite Add; //加号图片

    public UISprite iconBg;
    public UISprite selectSp;

    public UILabel name,value;

    /// <summary>
    /// Slot index on the gear and gem item id, kept after SetGemItem for other code to read; a tid
    /// of 0 marks an empty open slot.
    /// </summary>
    [HideInInspector]
    public int pos,tid;
    [HideInInspector]
    public bool bl;
    [HideInInspector]
    public bool gemLock;
    [HideInInspector]
    public bool haveBl;
    /// <summary>
    /// Gem record passed into SetGemItem, stored as given and possibly null.
    /// </summary>
    [HideInInspector]
    public Gem gem;

    /// <summary>
    /// Cell type looked up from gemType by both painters; its Tips text and UIType sprite style the
    /// empty and locked looks.
    /// </summary>
    [HideInInspector]
    public GemCellType type;

	void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// bl picks the open look (true) or the locked look (false). equip is only used for a locked
    /// cell, as the start of the upgrade chain. haveBl only matters for an empty open slot.
    /// </summary>
    public void SetGemItem(int tid, int pos, bool bl,bool haveBl = false,Gem gem = null,int equip = 0,int gemType = 0)
    {
        this.gem = gem;
        this.haveBl = haveBl;
        this.pos = pos;
        this.tid = tid;
        if (bl)
        {
            ShowGemItemTrue(tid, gemType);
        }
        else
        {
            int id = EquipID(equip, pos);
            ShowGemItemFalse(id, gemType);
        }
    }

    /// <summary>
    /// Follows PlateNewID from gear to gear until one has a nonzero GemSlot entry at pos, and
    /// returns that gear's id. For example, if gear 100 has slot 1 at 0 and its PlateNewID 101 has
    /// slot 1 set, the result is 101.
    /// </summary>
    private int EquipID(int tid,int pos)
    {
        
        int eqID= 0;
        Equip equip = DBStore.instance.getEquip(tid);
        // Missing gear, or gear with no entry at this index, ends the search with 0.
        if (equip != null  && equip.GemSlot.Count > pos )
        {
            if (equip.GemSlot[pos] != 0)
            {
                eqID = tid;
                return eqID;
            }
            return EquipID(equip.PlateNewID,pos);
        }
        return eqID;
    }

    //有宝石
    private void ShowGemItemTrue(int tid,int gemType)
    {
        UISprite bgSp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
        type = DBStore.instance.getGemCellType(gemType);
        if (tid != 0)
        {
            
            SanGuo.DB.Item item = DBStore.instance.getItem(tid);
            SanGuo.DB.Gem gem = DBStore.instance.getGem(tid);
            
            Add.gameObject.SetActive(false);

            if (Game.GetResourceManager().GetIconAtlasByKey(item.ItemIcon) != null)
            {
                icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(item.ItemIcon);
                icon.spriteName = item.ItemIcon;

                if (gem != null)
                {
                    // Hue and saturation are scaled into the red and green channels, blue stays 0
                    // and alpha is 1. For example, H 180 and S 50 give (0.5, 0.5, 0).
                    Color c = new Color(gem.H / 360.0f, gem.S / 100.0f, 0.0f);
                    icon.color = c;
                }
            }
            if (bgSp != null)
            {
                bgSp.gameObject.SetActive(false);
            }
            icon.gameObject.SetActive(true);
            icon.transform.localScale = Vector3.one * 0.7f;

            // The name is bold and coloured by the item's rarity through NameColor, so the label's
            // own colour is reset to white.
            name.text =string.Format("[b]{0}[-]",CommonDefine.NameColor(item.ItemColor,Game.GetLanguageByKey(item.ItemName)));
            name.color = Color.white;
            name.gameObject.SetActive(true);

            //效果
            object[] objs = gem.Effect.ToArray();
            value.text = string.Format("[b][754824]{0}",Game.GetLanguageByKey(gem.Des, objs));
            value.gameObject.SetActive(true);
            
        }
        else
        {
            name.gameObject.SetActive(true);
            name.color = new Color32(155, 141, 122, 255);
            name.text = Game.GetLanguageByKey(type.Tips);
            value.gameObject.SetActive(false);

            
            Add.spriteName = "SG2_UI_TM_Gemnew";
            // The plus sign appears only when the caller passes haveBl and the player's level has
            // unlocked the gear-gem feature; the hint text shows either way.
            if (haveBl)
            {
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_GEM,0))
                {
                    Add.gameObject.SetActive(true);
                }
                else
                {
                    Add.gameObject.SetActive(false);
                }
                name.gameObject.SetActive(true);
            }
            else
            {
                Add.gameObject.SetActive(false);
                name.gameObject.SetActive(true);
                
            }
            if (bgSp != null)
            {
                if (type != null)
                {
                    bgSp.spriteName = type.UIType;
                }
                bgSp.gameObject.SetActive(true);
            }
            // The plus sign's TweenAlpha is switched on here and off in the locked look, so only
            // the open-slot icon animates.
            Add.GetComponent<TweenAlpha>().enabled = true;
            Add.MakePixelPerfect();
            Add.transform.localScale = Vector3.one*0.5f;
        
            icon.gameObject.SetActive(false);
        }
        
    }
    //没宝石
    private void ShowGemItemFalse(int equipID, int gemType)
    {

        Equip equip = DBStore.instance.getEquip(equipID);
        type = DBStore.instance.getGemCellType(gemType);
        if (equip != null)
        {
            // Builds the locked hint from the gear's colour name plus its ShowLevel. For example,
            // colour name "Blue" with ShowLevel 3 gives "Blue+3" inside HeroUI001002, and a
            // ShowLevel of 0 drops the "+".
            if (equip.ShowLevel != 0)
            {
                name.text = Game.GetLanguageByKey("HeroUI001002", new object[] { string.Format("{0}+{1}", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equip.Colour).colorName), equip.ShowLevel) });
            }
            else
            {
                name.text = Game.GetLanguageByKey("HeroUI001002", new object[] { string.Format("{0}", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equip.Colour).colorName)) });
            }
            name.gameObject.SetActive(true);
            name.color = new Color32(155, 141, 122, 255);
        }
        UISprite bgSp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
        if (bgSp != null)
        {
            bgSp.gameObject.SetActive(false);
            if (type != null)
            {
                bgSp.spriteName = type.UIType;
            }
        }
        bgSp.gameObject.SetActive(true);
        // The same Add sprite is reused as a lock icon at 0.8 scale, compared with 0.5 for the
        // plus sign.
        Add.spriteName = "SG2_UI_BGeneral_Lock";
        Add.MakePixelPerfect();
        Add.transform.localScale = Vector3.one*0.8f;
        Add.GetComponent<TweenAlpha>().enabled = false;
        Add.gameObject.SetActive(true);
        icon.gameObject.SetActive(false);
        value.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows or hides the selection highlight without touching the rest of the cell.
    /// </summary>
    public void CheckedBg(bool bl)
    {
        selectSp.gameObject.SetActive(bl);
    }
}
