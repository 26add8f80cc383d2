/*
 * Shows one guild storage item in detail and lets the player choose how many to hand out. Init
 * fills the icon, name, description and owned count, resets the chosen amount to 1, and either
 * enables or dims the allocation button. The subtract, add and max handlers move useCount within
 * 1..allCount, and updateCountButton greys out any button that can no longer act. Pressing
 * allocation asks LeagueFightProxy for the full member ranking. InitMemberList later passes that
 * ranking, the item id and the chosen amount to the member list panel.
 */
using System;
using System.Xml.Serialization;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class GuildStoDetails : MonoBehaviour
{

    public GameObject m_icon;//图标
    public UILabel m_name;//名字
    public UILabel m_num;//数量
    public UILabel m_describe;//描述
    public GameObject m_subtract;//减按钮
    public GameObject     m_add;//加按钮
    public GameObject     m_max;//最大按钮
    public GameObject     m_allocation;//分配按钮
    public UILabel m_useCount;//拥有数量
    public GameObject m_memberList;//成员列表GameObject
    /// <summary>
    /// Amount chosen for allocation. Init resets it to 1 and the handlers keep it between 1 and
    /// allCount, except onClickMax, which sets it to 0 when allCount is 0.
    /// </summary>
    private int useCount = 1;//使用数量
    /// <summary>
    /// Owned count from Init and the upper bound for useCount. It stays 0 until Init runs, so the
    /// first button update in Start leaves add and max disabled.
    /// </summary>
    private int allCount = 0;
    private uint itemID;
    private bool canallcation = false;

    void Start()
    {
        //对应按钮事件
        UIEventListener.Get(m_subtract).onClick = onClickSubstract;
        UIEventListener.Get(m_add).onClick = onClickAdd;
        UIEventListener.Get(m_max).onClick = onClickMax;
        //更新显示
        updateCountButton();
    }

    public void Init( uint id ,uint count ,bool canAllocation )
    {
        canallcation = canAllocation;
        // Runs before the counts are set and only affects the allocation button.
        ShowAllCanallcation( canallcation );
        allCount = (int)count;
        itemID = id;
        Item data = DBStore.instance.getItem( (int)id );
        ShowIcon( m_icon,(int)id ,IconType.ItemIcon ,(int)count );
        m_name.text = CommonDefine.NameColor( data.ItemColor,Game.GetLanguageByKey(data.ItemName));
        // Hero fragments get text formatted from the item's CombineCount and localized name
        // instead of the item's own description.
        if(data.ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
        {
            Hero hero = DBStore.instance.getHero((int)id);
            m_describe.text = String.Format("[b]"+Game.GetLanguageByKey("BagUIName00000018"),data.CombineCount,Game.GetLanguageByKey(data.ItemName));
        }
        else
        {
            m_describe.text = Game.GetLanguageByKey(data.ItemDes);
        }
        m_num.text = Game.GetLanguageByKey("BagUIName00000013") + count.ToString();

        // Each Init restarts the selection at 1, so an amount picked for a previous item cannot
        // exceed the new count.
        useCount = 1;
        updateCountButton();
        m_useCount.text = useCount.ToString();
    }

    private void ShowAllCanallcation( bool bl )
    {
        // When allowed, the click handler is attached and the collider and full alpha are
        // restored. Otherwise the disabled BoxCollider stops the button from receiving clicks, and
        // half alpha marks it as inactive.
        if (bl)
        {
            UIEventListener.Get( m_allocation ).onClick = onClickAllocation;
            m_allocation.GetComponentInChildren<UISprite>().alpha = 1;
            m_allocation.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            m_allocation.GetComponent<BoxCollider>().enabled = false;
            m_allocation.GetComponentInChildren<UISprite>().alpha = 0.5f;
        }
    }


    /// <summary>
    /// 按钮状态更新
    /// </summary>
    void updateCountButton()
    {
        // Zero is reached only after pressing max on an empty stack, and every control is then
        // disabled.
        if (useCount == 0)
        {
            RecyclingProxy.SetAddAndAppBtn(m_subtract, false);
            RecyclingProxy.SetAddAndAppBtn(m_add, false);
            RecyclingProxy.SetAddAndAppBtn(m_max, false);
            return;
        }
        if (useCount == 1)
        {
            RecyclingProxy.SetAddAndAppBtn(m_subtract, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(m_subtract, true);
        }
        // Example: allCount 5 and useCount 5 leave subtract on and add and max off. allCount 1 and
        // useCount 1 turn all three off.
        if (useCount >= allCount)
        {
            RecyclingProxy.SetAddAndAppBtn(m_add, false);
            RecyclingProxy.SetAddAndAppBtn(m_max, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(m_add, true);
            RecyclingProxy.SetAddAndAppBtn(m_max, true);
        }
    }
    /// <summary>
    /// 减
    /// </summary>
    /// <param name="obj"></param>
    private void onClickSubstract(GameObject obj)
    {
        // This guard keeps the minimum at 1.
        if (useCount > 1)//默认1个不能为0
        {
            useCount--;
            m_useCount.text = useCount.ToString();
        }
        updateCountButton();
    }

    /// <summary>
    /// 加
    /// </summary>
    /// <param name="obj"></param>
    private void onClickAdd(GameObject obj)
    {
        if (useCount < allCount)
        {
            useCount++;
            m_useCount.text = useCount.ToString();
        }
        updateCountButton();
    }

    /// <summary>
    /// 最大
    /// </summary>
    /// <param name="obj"></param>
    private void onClickMax(GameObject obj)
    {
        // Takes allCount without a bounds check, so a count of 0 sets useCount to 0.
        useCount = allCount;
        m_useCount.text = useCount.ToString();
        updateCountButton();
    }

    /// <summary>
    ///  分配
    /// </summary>
    /// <param name="obj"></param>
    private void onClickAllocation(GameObject obj)
    {
        // Only requests the ranking. The member list is filled later through InitMemberList once
        // that data is back.
        Game.GetAudioManager().PlayUIAudio(1001);
        LeagueFightProxy.SendReqLeagueFightRank( 1,0,LeagueFightProxy.SendListType.All );
    }

    public void InitMemberList()
    {
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        // With no ranking entries, the member list stays hidden.
        if (proxy.allRankInfo.Count > 0)
        {
            m_memberList.SetActive( true );
            // Passes itemID and the current useCount, as uint, to the member list's Init.
            m_memberList.GetComponentInChildren<GuildStoMemberList>().Init( proxy.allRankInfo, itemID ,(uint)useCount );
        }
    }

    /// <summary>
    /// 显示icon
    /// </summary>
    /// <param name="iconPar"></param>
    /// <param name="heroId"></param>
    void ShowIcon(GameObject iconPar, int heroId,IconType iconType,int count)
    {
        // Reuses an existing child named "IconPrefab(Clone)" by handing it to GetIconByKey and
        // destroys every other child of iconPar. A new icon is created only if none was found. The
        // result is parented under iconPar with zero position and rotation and unit scale, then
        // renamed so the next call finds and reuses it. Its collider is switched on here, so this
        // panel's icon can take clicks.
        GameObject heroGameObject = null;
        Transform trans = iconPar.transform;
        bool hasIcon = false;
        for (int index = trans.childCount - 1; index >= 0; index--)
        {
            GameObject child = trans.GetChild(index).gameObject;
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
                bc.enabled = true;
            }
            var transform = heroGameObject.transform;
            transform.parent = iconPar.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = new Vector3(1f, 1f, 1f);
            heroGameObject.name = "IconPrefab(Clone)";
        }
    }

}
