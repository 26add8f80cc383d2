/*
 * Shows one reward item: it looks up item id i in DBStore, replaces any previous icon with a new
 * one, and fills the name and description labels from language keys.
 */
using UnityEngine;
using SanGuo.DB;

public class SceneRewardInfoWndCpmponent : MonoBehaviour
{
    public UILabel itemName;
    public UILabel itemDesc;
    public GameObject iconObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowSceneRewardInfo(int i)
    {

        Item d = ((DBStore)DBStore.instance).getItem(i);

        // The old icon is removed even when the lookup fails, so an unknown id leaves the panel
        // with no icon.
        if (iconObj != null)
        {
            Destroy(iconObj);
            iconObj = null;
        }

        if (d != null)
        {
            GameObject prefab = null;
            // ItemType 4 gets a hero-debris icon; every other type gets an item icon.
            if (d.ItemType != 4)
            {
                prefab = IconManager.GetInstance().GetIconByKey(null, i, IconType.ItemIcon, 20, IconSize.Thick);
            }
            else
            {
                prefab = IconManager.GetInstance().GetIconByKey(null, i, IconType.HeroDebrisIcon, 20, IconSize.Thick);
                
            }
            // The icon from IconManager serves as a template: AddChild instantiates a copy under
            // this panel, and the template is then destroyed.
            iconObj = NGUITools.AddChild(this.gameObject, prefab);
            Destroy(prefab);

            itemName.text = Game.GetLanguageByKey(d.ItemName);
            itemDesc.text = Game.GetLanguageByKey(d.ItemDes);
        }
        
    }

    
}
