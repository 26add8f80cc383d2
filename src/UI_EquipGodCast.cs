/*
 * Drives the gear upgrade panel in two states. SetEquipGodCastData fills the open state from a
 * GodCastData: current and upgraded item, power and its gain, the stat comparison, the level
 * requirement, the silver cost and up to three material slots. It also records whether level and
 * materials suffice. SetCloseCasetData fills the closed state with only the current item's stats
 * and cost. Gear with Part below 5 shows one stat row, and other parts show a list of rows.
 * MSGGodCast either sends the upgrade request and remembers the current power so the next refresh
 * counts up to the new value, or plays an error sound and reports what blocks the upgrade.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using CALNEREN.Patterns;

public class UI_EquipGodCast : MonoBehaviour {

    public UI_GodCastEquipItem item;
    public UI_GodCastEquipItem itemOver;
    public UILabel fighting, addFighting;

    public UILabel property, value, addValue;
    public UISprite spr;
    public UILabel lv;

    public UI_GodCastMaterialItem[] materialItem;

    public GameObject godCastBtn;
    //properety
    public UI_GodCastEquipItem closeEquipItem;
    public UILabel closeFighting;

    public UILabel closeValueName;
    public UILabel closeValue;
    public GameObject copper;

    public GameObject[] gemPropertyS;
    public GameObject gemPropertyObj;
    public GameObject equipPropertyObj;
    //动画
    public UISpriteAnimation eff1;
    public UISpriteAnimation eff2;
    public UISpriteAnimation eff3;

    //启用或未启用UI
    public GameObject openUI;
    public GameObject closeUI;

    /// <summary>
    /// heroid and part are copied from the last GodCastData and form the upgrade request. castBl
    /// comes from its btnBl and decides whether a click sends anything.
    /// </summary>
    private ulong heroid;
    private int part;
    private bool castBl;

    /// <summary>
    /// Both flags are reset to true on every SetEquipGodCastData and cleared only when the level or
    /// materials fall short. MSGGodCast reads them only when castBl is false.
    /// </summary>
    private bool lvBl=true;
    private bool itemBl = true;


    /// <summary>
    /// Stays 0 until an upgrade is sent. Once nonzero, the next SetEquipGodCastData animates the
    /// power label from this value.
    /// </summary>
    [HideInInspector]
    public float originalFight;

    /// <summary>
    /// Latest power from castData, copied into originalFight at the moment a request is sent.
    /// </summary>
    private float fight;
    /// <summary>
    /// Count of the first cost entry, passed to the currency check in MSGGodCast; it keeps its old
    /// value when the gear has no cost.
    /// </summary>
    private int costSum;

    void Start()
    {
        UIEventListener.Get(godCastBtn).onClick = MSGGodCast;
    }

    void Update()
    {

    }
    /// <summary>
    /// Closed state. refreshBl plays the effect only if the panel is already active.
    /// </summary>
    public void SetCloseCasetData(int tid,int lv,bool refreshBl = false)
    {
        Equip equip = DBStore.instance.getEquip(tid);
        PlayerProxy playerP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
       
        if (refreshBl && gameObject.activeSelf)
        {
            PlayerEff();
        }
        
        // The single row shows LevelValue[0] as stored, not multiplied by lv, and hides the gain
        // arrow and added value.
        if (equip.Part < 5)
        {
            
            
            gemPropertyObj.gameObject.SetActive(false);
            equipPropertyObj.gameObject.SetActive(true);
            property.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(CommonDefine.PropertyType(equip.PropID[0]).equipName));
            value.text = string.Format("[b]{0}[-]", equip.LevelValue[0]);
            addValue.gameObject.SetActive(false);
            spr.gameObject.SetActive(false);
        }
        else
        {
            gemPropertyObj.gameObject.SetActive(true);
            equipPropertyObj.gameObject.SetActive(false);
            GemEquipGodCloseCast(tid, lv);
        }
        
        item.SetEquipItem(tid,lv);
        GameObject costNum = PublicFunction.GetComponentByLocalPath<Transform>(copper,"Num").gameObject;
        // Only the first cost entry is shown. The number turns red when the player's silver is
        // below it and green otherwise.
        if (equip.Cost.Count > 0)
        {
            
            costNum.GetComponent<UILabel>().text = string.Format("[b]{0}", equip.Cost[0].count);
            copper.SetActive(true);
            costSum = equip.Cost[0].count;
            if (playerP.silver < equip.Cost[0].count)
            {
                costNum.GetComponent<UILabel>().color = Color.red;
            }
            else
            {
                costNum.GetComponent<UILabel>().color = new Color32(59, 218, 60, 255);
            }
        }
        else
        {
            copper.SetActive(false);
        }
        closeUI.gameObject.SetActive(true);
        openUI.gameObject.SetActive(false);

    }

    private void PlayerEff()
    {
        // Effects start only when none of the three is playing, so repeated refreshes don't
        // restart an animation midway.
        if (!eff1.isPlaying && !eff2.isPlaying && !eff3.isPlaying)
        {
            eff1.PlayUIEff();
            eff2.PlayUIEff();
            eff3.PlayUIEff();
        }
    }

    public void SetEquipGodCastData(GodCastData castData, bool refreshBl = false)
    {
        if (refreshBl && gameObject.activeSelf)
        {
            PlayerEff();
        }
        // Reset before the checks below, so an earlier shortage does not stick after the player
        // meets the requirement.
        lvBl = true;
        itemBl = true;
        fight = castData.fighting;
        heroid = castData.heroID;
        part = castData.part;

        EquipmentProxy equipPro = Facade.Instance.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
        PlayerProxy playerP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        Equip equip = DBStore.instance.getEquip(castData.tid);
        // The upgraded item is the gear's PlateNewID, shown at the same level as the current one.
        Equip over = DBStore.instance.getEquip(equip.PlateNewID);
        item.SetEquipItem(castData.tid, castData.lv);
        itemOver.SetEquipItem(over.ID,castData.lv);
        HeroProxy heroP = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        
       GameObject costNum = PublicFunction.GetComponentByLocalPath<Transform>(copper,"Num").gameObject;
        if (equip.Cost.Count > 0)
        {
            costNum.GetComponent<UILabel>().text = string.Format("[b]{0}",equip.Cost[0].count);
            copper.SetActive(true);
            costSum = equip.Cost[0].count;
            if (playerP.silver < equip.Cost[0].count)
            {
                costNum.GetComponent<UILabel>().color = Color.red;
            }
            else
            {
                costNum.GetComponent<UILabel>().color = new Color32(59, 218, 60, 255);
            }
        }
        else
        {
            copper.SetActive(false);
        }


        // Counts up from the power saved at send time. For example, saved 1200 and new 1350 tween
        // 0 to 150 over 0.5 s, and MoveFightValue shows 1200 up to 1350.
        if (originalFight != 0)
        {
            int value = (int)(castData.fighting - originalFight);
            // iTween calls MoveFightValue by its name each frame, so renaming that method breaks
            // the animation.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", value, "time", 0.5, "onupdate", "MoveFightValue", "oncomplete", "ResetOriginalFight"));
        }
        else
        {
            fighting.text = string.Format("[b]{0}[-]",castData.fighting);
        }
        addFighting.text = string.Format("[b]+{0}[-]",castData.addFighting);
        
        if (equip.Part < 5)
        {
            
            if (castData.lv < equip.PlateOpenLevel)
            {
                lvBl = false;
                
            }
            property.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(castData.property));
            value.text = string.Format("[b]{0}[-]", castData.value);
            addValue.text = string.Format("[b]{0}[-]", castData.addValue);
            gemPropertyObj.gameObject.SetActive(false);
            equipPropertyObj.gameObject.SetActive(true);
            // The requirement text gets PlateOpenLevel and the next star. For example, Star 2
            // gives "+3". MSGGodCast sends this same label text when the level is too low.
            lv.text = Game.GetLanguageByKeyValue("EquipUI000024", new object[] { equip.PlateOpenLevel, "+" + (equip.Star + 1) });
            addValue.gameObject.SetActive(true);
            spr.gameObject.SetActive(true);
        }
        else
        {
            GemEquipGodCast(castData.tid,castData.lv);
            gemPropertyObj.gameObject.SetActive(true);
            equipPropertyObj.gameObject.SetActive(false);
            lv.text = Game.GetLanguageByKeyValue("EquipUI000075", new object[] { equip.PlateOpenLevel, "+" + (equip.Star + 1) });
        }


        //升级道具
        PlayerBagProxy packP = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // Clears itemBl if any required item id is not a key in packItems, or if a pack entry with
        // that item id holds fewer than the required count. The break leaves both loops at the
        // first shortage.
        if (packP.packItems.Count == 0 && equip.PlateCostItems.Count > 0)
        {
            itemBl = false;
        }
        foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> item in packP.packItems)
        {
            
            

            for (int i = 0; i < equip.PlateCostItems.Count; i++)
            {
                
                if (packP.packItems.ContainsKey((uint)equip.PlateCostItems[i].id))
                {
                    
                    if (item.Value.clientInfo.ItemID == equip.PlateCostItems[i].id && item.Value.serverInfo.count < equip.PlateCostItems[i].count)
                    {
                        itemBl = false;
                        break;
                    }
                }
                else
                {
                    itemBl = false ;
                    break;
                }
            }
            if (!itemBl)
            {
                break;
            }

        }

        castBl = castData.btnBl;
        // One slot per required material. Slots past the requirement list are hidden, and
        // SetItemPos then lays out the used ones.
        for (int i = 0; i < materialItem.Length; i++)
        {
            if (i < equip.PlateCostItems.Count)
            {
                materialItem[i].SetGCMItemData(MaterialItem(equip.PlateCostItems[i]));
            }
            else
            {
                materialItem[i].gameObject.SetActive(false);
            }
            
        }
        SetItemPos(equip.PlateCostItems.Count);
        closeUI.gameObject.SetActive(false);
        openUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// Centres 1 to 3 slots 110 apart at y -110. For example, two slots sit at x 170 and 280. Any
    /// other count leaves positions as they were.
    /// </summary>
    private void SetItemPos(int slotCount)
    {
        switch(slotCount)
        {
            case 1:
                materialItem[0].transform.localPosition = new Vector3(231, -110, 0);
                break;
            case 2:
                materialItem[0].transform.localPosition = new Vector3(170, -110, 0);
                materialItem[1].transform.localPosition = new Vector3(280, -110, 0);
                break;
            case 3:
                materialItem[0].transform.localPosition = new Vector3(122, -110, 0);
                materialItem[1].transform.localPosition = new Vector3(232, -110, 0);
                materialItem[2].transform.localPosition = new Vector3(342, -110, 0);
                break;
        }
    }

    /// <summary>
    /// Builds stat rows for properties that both the current and the upgraded gear have, in the
    /// upgraded gear's PropID order. Properties found on only one of them are skipped.
    /// </summary>
    private void GemEquipGodCast(int tid, int lv)
    {
        Equip equip = DBStore.instance.getEquip(tid);
        Equip equipOver = DBStore.instance.getEquip(equip.PlateNewID);

        List<EquipGod> equipG = new List<EquipGod>();
        for (int i = 0; i < equipOver.PropID.Count; i++)
        {

            for (int k = 0; k < equip.PropID.Count; k++)
            {
                if (equip.PropID[k] == equipOver.PropID[i])
                {
                    EquipGod equipGod;
                    equipGod = new EquipGod();
                    equipGod.property = equipOver.PropID[i];
                    // Each value is base plus per-level gain times lv. For example, PropValue 50
                    // and LevelValue 5 at lv 10 give 100.
                    equipGod.value = ((equip.PropValue[k] + (equip.LevelValue[k] * lv)));
                    equipGod.addvalue = ((equipOver.PropValue[i] + (equipOver.LevelValue[i] * lv)));
                    equipG.Add(equipGod);
                }
            }
        }

        // Rows beyond the matched properties are hidden, so gemPropertyS caps how many are shown.
        for (int i = 0; i < gemPropertyS.Length; i++)
        {
            if (i < equipG.Count)
            {
                GameObject value = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Value").gameObject;
                GameObject property = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Property").gameObject;
                GameObject addValue = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "AddValue").gameObject;
                GameObject spr = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Sprite").gameObject;

                addValue.SetActive(true);
                spr.SetActive(true);

                property.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType(equipG[i].property).name);
                value.GetComponent<UILabel>().text = string.Format("[b]{0}",equipG[i].value);
                addValue.GetComponent<UILabel>().text = string.Format("[b]{0}",equipG[i].addvalue);
                gemPropertyS[i].gameObject.SetActive(true);
            }
            else
            {
                gemPropertyS[i].gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Closed-state rows: the current gear's stats only, using the same base plus LevelValue times
    /// lv formula, with the gain arrow and added value hidden.
    /// </summary>
    private void GemEquipGodCloseCast(int tid, int lv)
    {
        Equip equip = DBStore.instance.getEquip(tid);
        for (int i = 0; i < gemPropertyS.Length; i++)
        {
            if (i < equip.PropID.Count)
            {
                GameObject value = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Value").gameObject;
                GameObject property = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Property").gameObject;
                GameObject addValue = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "AddValue").gameObject;
                GameObject spr = PublicFunction.GetComponentByLocalPath<Transform>(gemPropertyS[i], "Sprite").gameObject;

                addValue.gameObject.SetActive(false);
                spr.gameObject.SetActive(false);

                property.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType(equip.PropID[i]).name);
                value.GetComponent<UILabel>().text = string.Format("[b]{0}",(equip.PropValue[i] + (equip.LevelValue[i] * lv)));
                gemPropertyS[i].gameObject.SetActive(true);
            }
            else
            {
                gemPropertyS[i].gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// One stat row: property id, current value and the value after the upgrade.
    /// </summary>
    public struct EquipGod
    {
        public int property;
        public int value;
        public int addvalue;
    }

    /// <summary>
    /// The tween passes a float offset, which is truncated and added to originalFight.
    /// </summary>
    void MoveFightValue(float offset)
    {
        fighting.text = (originalFight + (int)offset).ToString();

    }

    private void ResetOriginalFight()
    {
        originalFight = 0;
    }

    /// <summary>
    /// Packs an equip's icon, star, name and the given level into display data.
    /// </summary>
    GodCastEquipData EquipShow(Equip equip,int level)
    {
        GodCastEquipData data = new GodCastEquipData()
        {
            icon = equip.Icon,
            star = equip.Star,
            lv = level,
            name = equip.NameID,
        };
        return data;
    }

    /// <summary>
    /// value is the required count and maxValue the owned count. maxValue stays 0 when the bag has
    /// no such item.
    /// </summary>
    GodCastMaterialData MaterialItem(IDCount info)
    {
        GodCastMaterialData data;
        data = new GodCastMaterialData();
        SanGuo.DB.Item item = DBStore.instance.getItem(info.id);
        PlayerBagProxy bagPro=Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // If several bag entries hold this item, the last one visited sets maxValue.
        foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> items in bagPro.packItems)
        {
            if (items.Value.clientInfo.ItemID == info.id)
            {
                data.maxValue = (int)items.Value.serverInfo.count;
            }
        }
        data.value = info.count;
        data.icon = item.ItemIcon;
        data.star = item.ItemColor;
        data.tid = info.id;
        return data;
    }

    public void MSGGodCast(GameObject go)
    {
        if (castBl)
        {
            // Saving power before sending lets the next refresh animate the gain.
            originalFight = fight;
            //神铸音效
            Game.GetAudioManager().PlayUIAudio(1007);
            EquipmentProxy.SendEquipUpGrade(this.heroid, this.part);
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            // Level is reported before materials, and nothing is reported if the currency check
            // fails.
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, costSum))
            {              
                if (!lvBl)
                {
                    Facade.Instance.SendNotification(1114117, lv.text);
                }
                else
                {
                    if(!itemBl)
                    {
                        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("EquipUI000025"));
                    }
                }
            }

        }
    }
}
