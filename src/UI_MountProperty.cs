/*
 * Shows a popup listing a mount's stat bonuses. SetMountData clears the grid and adds one
 * UI_MountInfo row per nonzero stat in allValue other than Fight, carrying the mount and equipment
 * parts of that stat. It then adds a row for the current star's growth rate and sizes the
 * background to fit. Clicking the background hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class UI_MountProperty : MonoBehaviour {

    public UI_MountInfo infoItem;
    public UIGrid grid;
    public UISprite BG; 

    void Start () 
    {
        UIEventListener.Get(BG.gameObject).onClick = ClickClose;
    }
	
	void Update () 
    {
	
	}

    //生成装备属性列表
    public void SetMountData(Dictionary<CommonDefine.HeroProperty, int> allValue, Dictionary<CommonDefine.HeroProperty, int> mountValue, Dictionary<CommonDefine.HeroProperty, int> equipValue, int fight = 0)
    {
        this.gameObject.SetActive(true);
        List<Transform> childList = grid.GetChildList();
        foreach (Transform child in childList)
        {
            // Detaching before DestroyImmediate takes old rows out of the grid at once, so the
            // reposition sees only the new ones.
            child.parent = null;
            GameObject.DestroyImmediate(child.gameObject);
        }

        int sum = 0;
        foreach (KeyValuePair<CommonDefine.HeroProperty, int> dicValue in allValue)
        {

            if (dicValue.Key != CommonDefine.HeroProperty.Fight)
            {
                if (dicValue.Value != 0)
                {
                    sum += 1;
                    GameObject go = GameObject.Instantiate(infoItem.gameObject);
                    go.transform.parent = grid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.gameObject.SetActive(true);
                    int mounts = 0;
                    int equip = 0;
                    // A stat missing from mountValue or equipValue, or a null equipValue, shows as
                    // 0.
                    if (mountValue.ContainsKey(dicValue.Key))
                        mounts = mountValue[dicValue.Key];
                    if (equipValue != null)
                    {
                        if (equipValue.ContainsKey(dicValue.Key))
                            equip = equipValue[dicValue.Key];
                    }
                    else
                        equip = 0;
                    go.GetComponent<UI_MountInfo>().SetMountProperty((int)dicValue.Key, mounts, equip);
                }
            }
        }

        MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        if (DBStore.instance.getMountsStar((int)mountProxy.mountBaseInfo.DWStar) != null)
        {
            GameObject go = GameObject.Instantiate(infoItem.gameObject);
            go.transform.parent = grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.gameObject.SetActive(true);
            // Id -1 marks the growth-rate row, taken from GrowthRate[0] of the star entry for the
            // mount's DWStar; without a star entry no row is added.
            go.GetComponent<UI_MountInfo>().SetMountProperty(-1,DBStore.instance.getMountsStar((int)mountProxy.mountBaseInfo.DWStar).GrowthRate[0].count, 0);
            sum += 1;
        }
        grid.repositionNow = true;
        // Height grows 35 per row over a base of 80; four stat rows plus the star row give 80 +
        // 5·35 = 255.
        BG.SetDimensions(310, 80 + sum * 35);
    }

    private void ClickClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }


}
