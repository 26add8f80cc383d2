/*
 * Shows a chapter reward icon, and records the item id that the press handler, wired in Start,
 * later passes to the info window.
 */
using UnityEngine;
using SanGuo.DB;

public class ChapterSceneRewardCompoent : MonoBehaviour {
 
    GameObject rewardInfoBtn;
    public GameObject rewardInfoWnd;
	
	int itemId;

    GameObject iconObj;

	// Use this for initialization
	void Start ()
	{
      // The first BoxCollider on this object or its children becomes the button; without one,
      // pressing does nothing.
      if(gameObject.GetComponentInChildren<BoxCollider>() != null) {
         rewardInfoBtn = gameObject.GetComponentInChildren<BoxCollider>().gameObject;
         UIEventListener.Get(rewardInfoBtn).onPress = OnClickRewardBtn;
      }
	}
	
	// Update is called once per frame
	void Update () { }
	public void OnClickRewardBtn(GameObject obj,bool ispressd) 
	{
		if(ispressd)
		{
            SceneRewardInfoWndCpmponent tmpInfoWnd = rewardInfoWnd.GetComponent<SceneRewardInfoWndCpmponent>();
			tmpInfoWnd.ShowSceneRewardInfo(itemId);
            rewardInfoWnd.SetActive(true);
		}
		else
		{
			rewardInfoWnd.SetActive(false);
		}
	}
	
	public void ShowChapterReward(int i)
	{
		// Kept even when the lookup fails, so a press still asks the window about this id.
		itemId = i;
        Item temItem = DBStore.instance.getItem(i);
		// Removes the previous icon so repeated calls never stack icons.
		if(iconObj != null)
		{
			Destroy(iconObj);
            iconObj = null;
		}
		if (temItem != null)
        {
            GameObject theIconPrefab = null;
            if (temItem.ItemType != 4)
            {
                theIconPrefab = IconManager.GetInstance().GetIconByKey(null, itemId, IconType.ItemIcon, 20, IconSize.Fine);
            }
            else
            {
                theIconPrefab = IconManager.GetInstance().GetIconByKey(null, itemId, IconType.HeroDebrisIcon, 20, IconSize.Fine);
            }
			iconObj = NGUITools.AddChild(gameObject, theIconPrefab);
			// AddChild parents a clone, so the returned object is no longer needed.
			Destroy(theIconPrefab);
		}
	}

}
