/*
 * One row of the storage member list, filled from a LeagueFightProxy.RankMemberInfo. Init stores
 * the row index and role id, draws the member's portrait and writes the level and name. It also
 * picks a camp flag sprite, looks up the guild position name and shows the entry's Rank in the
 * contribution label. isSelectState switches the background to the selected sprite.
 */
using System;
using UnityEngine;


public class GuildStoMemberItem : MonoBehaviour
{
	public UISprite m_background;//背景
	public GameObject m_icon;//玩家头像
	public UILabel m_level;//玩家等级
	public UILabel m_name;//玩家姓名
	public UISprite m_camp;//玩家阵营
	public UILabel m_office;//军团职位
    public UILabel m_contribution;//贡献
	private int m_index;//第几条记录
    /// <summary>
    /// Role id of the member this row shows; it stays 0 until Init runs.
    /// </summary>
    private uint m_roleID=0;
    public uint RoleID
    {
        get { return m_roleID; }
    }

	public int Index
	{
		get{return m_index;}
	}

    public void Init(LeagueFightProxy.RankMemberInfo data, int index)
	{
		m_index = index;
        m_roleID = data.memberData.serverInfo.uid;
        showIcon(m_icon, (int)data.memberData.serverInfo.iconID, IconType.HeroIcon,1);
        // "[b]" is the NGUI bold tag placed before each label's text.
        m_level.text = "[b]" + data.memberData.serverInfo.level.ToString();
        m_name.text = "[b]" + data.memberData.serverInfo.name.ToString();
        // Camp ids 1 to 4 each map to one flag sprite. Any other id leaves the sprite from this
        // row's previous use unchanged.
        switch (data.memberData.serverInfo.campid)
        {
            case 1:
                {
                    m_camp.spriteName = "SG_UI_BCAMP_Flag_wei";
                    break;
                }
            case 2:
                {
                    m_camp.spriteName = "SG_UI_BCAMP_Flag_shu";
                    break;
                }
            case 3:
                {
                    m_camp.spriteName = "SG_UI_BCAMP_Flag_wu";
                    break;
                }
            case 4:
                {
                    m_camp.spriteName = "SG_UI_BCAMP_Flag_qun";
                    break;
                }
            default:
                break;
        }
        // The position row is found by the member's oposition value. When none matches, the office
        // label keeps whatever text it had.
        SanGuo.DB.GuildMember gm = SanGuo.DB.DBStore.instance.getGuildMember((int)data.memberData.serverInfo.oposition);
        if (gm != null)
        {
            m_office.text = "[b]" + Game.GetLanguageByKey(gm.PositionName);  //军团职位
        }
        // The contribution column shows the entry's Rank value, not a separate contribution field.
        m_contribution.text = "[b]" + data.Rank.ToString();//贡献
	}
    /// <summary>
    /// Only sets the selected background; nothing here restores the normal sprite.
    /// </summary>
    public void isSelectState()
    {
        m_background.spriteName = "SG_UI_BRANK_db1";
    }

    void showIcon(GameObject iconPar, int heroId, IconType iconType,int count)
    {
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
                bc.enabled = false;
            }
            var transform = heroGameObject.transform;
            transform.parent = iconPar.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            // The portrait is shrunk to 0.8 and its collider turned off, so the portrait does not
            // take clicks.
            transform.localScale = new Vector3(0.8f,0.8f,0.8f);
            heroGameObject.name = "IconPrefab(Clone)";
        }
    }

}
