/*
 * Shows a chest's possible rewards as a row of icons, lets the player pick one, and sends that
 * pick to the server. InitData builds one grid cell per reward listed in DBStore's BoxNDic entry,
 * names each cell by its reward index, and routes every collider's click to DealClickUIButton. A
 * click on a cell's choose button stores that index in nowchoose and unlocks the use button. The
 * use button then sends the chest id, the index and the multiplier. InitData must run before any
 * click, because it sets every field the click handler reads.
 */
using UnityEngine;
using CALNEREN.Core;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class UIItemOpenChoose : MonoBehaviour
{
    UIGrid mGrid;
    UISprite mCase;
    UISprite mCasebg;
    UILabel mChooseLabel;
    /// <summary>
    /// Chest item id; the key into BoxNDic for every reward lookup.
    /// </summary>
    int mItemid;
    /// <summary>
    /// Multiplier for every shown and sent reward count, for example opening several chests at
    /// once.
    /// </summary>
    int mCount;
    /// <summary>
    /// Index into the chest's ItemGet list of the chosen reward; -1 means no choice yet.
    /// </summary>
    public int nowchoose;

	void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Rebuilds the whole panel from scratch, so it can be called again for another chest.
    /// </summary>
    public void InitData(int itemid,int count)
    {
        mItemid = itemid;
        mCount = count;
        gameObject.SetActive(true);
        nowchoose = -1;
        // The use button stays disabled and half transparent until a reward is chosen, so it
        // cannot send the -1 index.
        PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, "BboxUse").enabled = false;
        PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BboxUse").color = new Color(1, 1, 1, 0.5f);
        mGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "Grid");
        mCasebg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Case/bg");
        mCase = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Case");
        mChooseLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "ChooseLabel");
        mChooseLabel.text = null;
        // Clears cells from any earlier call before new ones are cloned.
        PublicFunction.DestoryTargeAllChildren(mGrid.gameObject);

        //改变宽度
        if (DBStore.instance.BoxNDic().ContainsKey(mItemid))
        {
            
            // The background grows 130 per reward beyond three. For example, 5 rewards give 500 +
            // 130 * 2 = 760 by 300, while 1 to 3 rewards keep 500 by 300.
            if (DBStore.instance.BoxNDic()[mItemid].ItemGet.Count > 3)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SpriteBG").SetDimensions(500 + 130 * (DBStore.instance.BoxNDic()[mItemid].ItemGet.Count - 3),300);
            }
            else
                PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SpriteBG").SetDimensions(500 , 300);

            //item首先要克隆 
            for (int i = 0; i < DBStore.instance.BoxNDic()[mItemid].ItemGet.Count; i++)
            {

                GameObject cloneitem = GameObject.Instantiate((PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"clone")).gameObject);
                cloneitem.transform.parent = mGrid.transform; 
                cloneitem.transform.localScale = Vector3.one;
                // The cell's name is its reward index, which the BtnCloose branch parses back to
                // find the chosen reward.
                cloneitem.name = i.ToString();
                cloneitem.gameObject.SetActive(true);

                {
                    GameObject gCloneObj = null;

                    bool IsExist = false;

                    for (int j = 0; j < cloneitem.transform.childCount; j++)
                    {
                        GameObject child = cloneitem.transform.GetChild(j).gameObject;

                        if (child.name == "BtnIcon")
                        {
                            gCloneObj = Game.GetResourceManager().GetIconByKey(child, DBStore.instance.BoxNDic()[mItemid].ItemGet[i].id, IconType.ItemIcon, 8, IconSize.Fine);
                            IsExist = true;
                        }

                    }

                    if (!IsExist)
                    {
                        gCloneObj = Game.GetResourceManager().GetIconByKey(gCloneObj, DBStore.instance.BoxNDic()[mItemid].ItemGet[i].id, IconType.ItemIcon, 8, IconSize.Fine);
                    }

                    gCloneObj.GetComponent<BoxCollider>().enabled = true;
                    gCloneObj.transform.parent = cloneitem.transform;
                    gCloneObj.transform.localPosition = Vector3.zero;
                    gCloneObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    gCloneObj.name = "BtnIcon";
                    // Count shown is the reward's count times the multiplier, e.g. 2 per chest
                    // with mCount 3 shows 6.
                    gCloneObj.GetComponent<UIIconManager>().SetIconCount(DBStore.instance.BoxNDic()[mItemid].ItemGet[i].count * mCount);
                    // Expects every reward id to exist in ItemDic, since it is read by indexer
                    // without a check.
                    PublicFunction.GetComponentByLocalPath<UILabel>(cloneitem.gameObject, "Label").text = "[b]" + CommonDefine.NameColor(DBStore.instance.ItemDic()[DBStore.instance.BoxNDic()[mItemid].ItemGet[i].id].ItemColor, Game.GetLanguageByKey(DBStore.instance.ItemDic()[DBStore.instance.BoxNDic()[mItemid].ItemGet[i].id].ItemName));
                }
            }
            // The selection frame stays hidden until a reward is picked.
            mCasebg.enabled = false;
            mCase.enabled = false;
            mGrid.Reposition();
        }
        else
        {
            Debug.LogWarning("BoxNDic have't id = " + mItemid);
        }
		
		// Runs after the cells are cloned, and includes inactive objects, so the new icons and
		// choose buttons are wired too. Assigning onClick with = replaces any earlier handler, so
		// calling InitData again adds no duplicate handlers.
		BoxCollider[] mBCollider = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider mItemHander in mBCollider)
        {
            UIEventListener mUIEvent = UIEventListener.Get(mItemHander.gameObject);
            mUIEvent.onClick = DealClickUIButton;
        }
    } 

    /// <summary>
    /// Branches on the clicked object's name. The names are distinct, so at most one branch runs.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        //关闭对话框
        if (clickBtn.name.Equals("CloseNbox"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            PublicFunction.DestoryTargeAllChildren(mGrid.gameObject);
            gameObject.SetActive(false);
        }
        if (clickBtn.name.Equals("BboxUse"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            // Only a log is written here; the disabled collider normally keeps this case from
            // being reached.
            if (nowchoose == -1)
            {
                Debug.Log("请选择一个奖励");
            }
            else
            {
                //使用宝箱 发协议
                IDCount tempitem = DBStore.instance.BoxNDic()[mItemid].ItemGet[nowchoose];
                if (DBStore.instance.ItemDic().ContainsKey(tempitem.id))
                {
                    // Hero-fragment rewards are added to ItemCoinCollectComponent.HeroItem before
                    // the request is sent.
                    if (DBStore.instance.ItemDic()[tempitem.id].ItemSave == (int)EItemKind.Item_HeroDebris)
                        ItemCoinCollectComponent.HeroItem.Add(DBStore.instance.ItemDic()[tempitem.id].ItemPropValue);
                }
                // The server gets the reward index, not the item id, together with the multiplier.
                PlayerBagProxy.SendUseItemN(mItemid, nowchoose, mCount);
                PublicFunction.DestoryTargeAllChildren(mGrid.gameObject);
                gameObject.SetActive(false);
            }
        }
        if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            int mitemid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            mVIPProxy.OpenTipById(mitemid);
        }
        if (clickBtn.name.Equals("BtnCloose"))
        {
            // Relies on the parent cell's name being the index assigned in InitData.
            int nowchooseicon = int.Parse((clickBtn.transform.parent).name);
            nowchoose = nowchooseicon;
            
            PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, "BboxUse").enabled = true;
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BboxUse").color = new Color(1, 1, 1, 1);

            mCase.enabled = true;
            mCasebg.enabled = true;
            // Moves the selection frame onto the clicked cell in world space.
            mCase.transform.position = clickBtn.transform.position;
            IDCount tempitem = DBStore.instance.BoxNDic()[mItemid].ItemGet[nowchooseicon];
            mChooseLabel.text = string.Format(Game.GetLanguageByKey("BoxN002"), string.Format(" {0} *{1}", Game.GetLanguageByKey(DBStore.instance.getItem(tempitem.id).ItemName), tempitem.count * mCount));
            
       }
    }

}
