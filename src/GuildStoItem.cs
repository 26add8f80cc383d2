/*
 * Grid cell for one guild storage item. Init records the id, count and index, exposes the first
 * two read-only through ItemID and Count, and draws the item icon under m_icon through ShowIcon.
 * The icon prefab is reused if already present, scaled uniformly by the given factor and made
 * non-clickable, and it can optionally show the stack count.
 */
using UnityEngine;
using SanGuo.DB;

public class GuildStoItem : MonoBehaviour {

	private uint m_itemID;
	private uint m_count;
	public GameObject m_icon;
	public int m_index;

	public uint ItemID
	{
		get { return m_itemID; }
	}

	public uint Count
	{
		get { return m_count; }
	}


	public void Init(uint id , uint count,int index,float scale = 1f,bool showCount = true)
	{
		m_index = index;
		m_itemID = id;
		m_count = count;
		
        ShowIcon(m_icon, (int)id, IconType.ItemIcon, (int)count, scale,showCount);
	}

    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, float scale = 1f,bool showCount = true)
    {
        GameObject heroGameObject = null;
        Transform trans = iconPar.transform;
        bool hasIcon = false;
        for (int index = trans.childCount - 1; index >= 0; index--)
        {
            GameObject child = trans.GetChild(index).gameObject;
            // Same reuse scheme as the details panel: keep the named icon child and destroy the
            // rest.
            if (child.name == "IconPrefab(Clone)")
            {
				heroGameObject = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Fine);
                hasIcon = true;
            }
            else
            {
                NGUITools.Destroy(child);
            }
        }
        if (!hasIcon)
        {
			heroGameObject = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }
        if (heroGameObject != null)
        {
            BoxCollider bc = heroGameObject.GetComponent<BoxCollider>();
            if (bc != null)
            {
                // The collider is turned off so the icon itself does not receive clicks.
                bc.enabled = false;
            }
            var transform = heroGameObject.transform;
            transform.parent = iconPar.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            // scale applies equally on all three axes; the default of 1 keeps the prefab size.
            transform.localScale = new Vector3(scale, scale, scale);
            heroGameObject.name = "IconPrefab(Clone)";
            if (showCount)
            {
                // The icon object must carry a UIIconManager. The count is written only when
                // showCount is true.
                transform.GetComponent<UIIconManager>().SetIconCount(count);
            }
        }
    }
}
