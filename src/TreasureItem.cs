/*
 * Fills one reward cell: Init sets the item's localized name and colour, and ShowIcon puts an item
 * icon under m_icon. The count argument is also tried as a treasure UID in TreasureProxy. When
 * treasure data is found, its colour drives the name, both glow sprites and the icon frame, and
 * the UID is kept so that clicking opens the treasure's own tip instead of the item tip.
 */
using UnityEngine;
using CALNEREN;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

public class TreasureItem:MonoBehaviour{
    public UISprite m_light;
    public UISprite m_light2;
    public UILabel m_name;
    public GameObject m_icon;

    private int uid;

    public void Init(int id, int count)
    {
        uid = 0;
        Item item = DBStore.instance.getItem(id);
        TreasureProxy mProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        int type = -1;
        if (mProxy != null)
        {
            // For example, Init(id, 5) with no treasure under UID 5 leaves type at -1 and uid at
            // 0, so the cell is coloured by item.ItemColor and the icon shows a count of 5.
            TreasureProxy.TreasureData mTreasureData = mProxy.GetTreasureDataInUID((uint)count);
            if (mTreasureData != null)
            {
                type = (int)mTreasureData.GetTreasureColor;
                uid = count;
            }
        }
        if (item != null)
        {
            m_name.text = "[b]" + Game.GetLanguageByKey(item.ItemName);
            if (type > 0)
            {
                m_light.gameObject.SetActive(true);
                m_light2.gameObject.SetActive(true);
                m_light.color = CommonDefine.HeroEquipColor(type).itemColor;
                m_light2.color = CommonDefine.HeroEquipColor(type).itemColor;
                
                m_name.color = CommonDefine.HeroEquipColor(type).itemColor;
            }
            else
            {
                m_name.color = CommonDefine.HeroEquipColor(item.ItemColor).itemColor;
            }
        }
        ShowIcon(m_icon, id, IconType.ItemIcon, 1, count, type);
    }

    public void ShowIcon(GameObject iconPar, int id, IconType iconType, float scale, int count, int itemColor)
    {
        GameObject icon = null;
        Transform trans = iconPar.transform;
        bool isExitChild = false;
        // Children are walked from last to first because non-icon children are destroyed inside
        // the loop. An existing "IconPrefab(Clone)" child is passed to GetIconByKey for reuse, and
        // a new icon is requested only if none was found.
        for (int i = trans.childCount - 1; i >= 0; i--)
        {
            GameObject obj = trans.GetChild(i).gameObject;
            if (obj.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(obj, id, iconType, 10, IconSize.Fine);
                isExitChild = true;
            }
            else
            {
                NGUITools.Destroy(obj);
            }
        }
        if (!isExitChild)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, id, iconType, 10, IconSize.Fine);
        }
        if (icon != null)
        {
            BoxCollider bc = icon.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bc.enabled = true;
            }
            UIEventListener.Get(icon).onClick = OnClickRewardIcon;
            Transform transClone = icon.transform;
            transClone.parent = iconPar.transform;
            transClone.localPosition = Vector3.zero;
            transClone.localRotation = Quaternion.identity;
            transClone.localScale = new Vector3(scale, scale, scale);
            // The loop above looks for this name, so a later ShowIcon call on the same parent
            // reuses this icon.
            icon.name = "IconPrefab(Clone)";
            UIIconManager iconManager = icon.GetComponent<UIIconManager>();
            if (iconManager != null)
            {
                iconManager.SetRotateLight(PlayerBagProxy.BagItemType.ARTIFACT, 3);
                // The count badge appears only for non-treasure cells whose count isn't 1, because
                // for treasures count holds the UID; treasures get a coloured frame instead.
                if (count != 1 && itemColor < 0)
                {
                    iconManager.SetIconCount(count);
                }
                if (itemColor > 0)
                {
                    iconManager.ShowIconFrameColor(itemColor);
                }
            }
        }
    }

    private void OnClickRewardIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // Only icons whose UIIconManager has a non-zero tid respond. A uid set by Init opens the
        // treasure tip; otherwise the item tip is opened by tid.
        if (go.GetComponent<UIIconManager>() != null && go.GetComponent<UIIconManager>().tid != 0)
        {
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (proxy != null)
            {
                if (uid != 0)
                {
                    proxy.OpenTreasureTipById(uid);
                }
                else
                {
                    proxy.OpenTipById(go.GetComponent<UIIconManager>().tid);
                }
            }
        }
    }
}
