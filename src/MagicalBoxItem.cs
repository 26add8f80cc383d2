/*
 * Fills one drawn-item cell. It shows the icon through MagicalBoxWndComponent.ShowIcon, and uses
 * the item table for the bold localised name and its colour.
 */
using UnityEngine;
using SanGuo;
using SanGuo.DB;
/// <summary>
/// 神器 道具界面
/// </summary>
public class MagicalBoxItem : MonoBehaviour{


    public UISprite m_light;
    public UISprite m_light2;
    public UILabel m_name;
    public GameObject m_icon;

    public void Init(MagicalBoxWndComponent magicalComp, int id , int count)
    {
        magicalComp.ShowIcon(m_icon, id, IconType.ItemIcon, 1f, count);
        SanGuo.DB.Item item = DBStore.instance.getItem(id);
        if (item != null)
        {
            m_name.text = "[b]" + Game.GetLanguageByKey(item.ItemName); 
            // Items with ItemColor above 2 turn on both light sprites and tint them with the same
            // colour as the name.
            if (item.ItemColor > 2)
            {
                m_light.gameObject.SetActive(true);
                m_light2.gameObject.SetActive(true);
                m_light.color = CommonDefine.HeroEquipColor(item.ItemColor).itemColor;
                m_light2.color = CommonDefine.HeroEquipColor(item.ItemColor).itemColor;
            }
            m_name.color = CommonDefine.HeroEquipColor(item.ItemColor).itemColor;
        }
    }
}
