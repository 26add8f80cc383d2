/*
 * Renders one row of the camp rules reward table from a CampInstructionWndComp.GuildData value.
 * ShowGuildItem switches on the row's type code to fill the rank, center and right labels, set
 * font sizes and background alpha. For reward rows it also fills the children of m_table with a
 * count label and an item icon. ShowIcon reuses an existing child named IconPrefab(Clone) or
 * requests a new icon, parents it under the slot, and hooks its click to ShowItemTips, which asks
 * VIPProxy to open the tip for the icon's tid.
 */
using System;
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;

public class CampInstructionItem : MonoBehaviour
{
    public UILabel m_rank;
    public UISprite m_background;
    public UIGrid m_table;
    public UILabel m_center;
    public UILabel m_right;
    
    /// <summary>
    /// Every child named IconPrefab(Clone) is passed back to GetIconByKey for reuse, so when
    /// several exist the last one wins; with none, passing null asks for a fresh icon. The result
    /// is renamed IconPrefab(Clone) so the next call on the same slot finds it again.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
    {
        GameObject icon = null;
        //查找prefab
        Transform iconTrans = iconPar.transform;
        bool findIcon = false;
        for (int i = 0; i < iconTrans.childCount; i++)
        {
            GameObject go = iconTrans.GetChild(i).gameObject;
            if (go.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(go, heroId, iconType, (int)careerMode.achievement, IconSize.Fine);
                findIcon = true;
            }
        }
        //没有prefab
        if (!findIcon)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, (int)careerMode.achievement, IconSize.Fine);
        }
        UIEventListener.Get(icon.gameObject).onClick = ShowItemTips;
        if (icon != null)
        {
            // The collider is switched on so the click handler attached above can fire.
            BoxCollider boxCollider = icon.GetComponent<BoxCollider>();
            if (boxCollider != null)
                boxCollider.enabled = true;

            Transform trans = icon.transform;
            trans.parent = iconPar.transform;
            trans.localPosition = new Vector3(0, 0, 0);
            trans.localRotation = new Quaternion(0, 0, 0, 1);
            // Item icons are drawn at 0.3 scale to fit the reward slot, against 0.55 for the hero
            // icon in CampRankItem.
            trans.localScale = new Vector3((float)0.3, (float)0.3, (float)0.3);
            icon.name = "IconPrefab(Clone)";
        }
    }
    /// <summary>
    /// A type code matched by no case leaves the row as it was.
    /// </summary>
    public void ShowGuildItem(CampInstructionWndComp.GuildData data)
    {
        switch (data.type)
        {
            case (int)CampRankType.Reward:
                {
                    m_rank.text = "[b]" + data.rankStr;
                    // Only slots whose index is below the reward count are filled. With 4 slots
                    // and 2 rewards, slots 0 and 1 are activated and labelled, e.g. "[b]5X" for a
                    // count of 5, while slots 2 and 3 keep their prior state.
                    for (int i = 0; i < m_table.transform.childCount; ++i)
                    {
                        if (i < data.reward.Count)
                        {
                            var item = m_table.transform.GetChild(i).gameObject;
                            item.SetActive(true);
                            var label = PublicFunction.FindChildByNameInTager(item, "Label");
                            if (label != null)
                            {
                                label.GetComponent<UILabel>().text = "[b]" + data.reward[i].count.ToString() + "X";
                            }

                            var itemIcon = PublicFunction.FindChildByNameInTager(item, "Icon");
                            if (itemIcon != null)
                            {
                                ShowIcon(itemIcon, data.reward[i].id, IconType.ItemIcon, data.reward[i].count);
                            }
                        }
                    }
                    // Reposition lays out the activated slots once they are filled.
                    m_table.Reposition();
					// alphaZero comes from the row's position within its table: even rows are
					// transparent and odd rows get a 0.75 background, giving alternating stripes.
					m_background.alpha = data.alphaZero?0f:0.75f;
                    break;
                }
            case (int)CampRankType.Tips:
                {
                    m_rank.text = "[b]" + data.rankStr;
                    m_center.text = "[b]" + data.center;
                    m_right.text = "[b]" + data.right;
                    // Header rows use size 20 text on all three labels over a transparent
                    // background.
                    m_rank.fontSize = 20;
                    m_center.fontSize = 20;
                    m_right.fontSize = 20;
                    m_background.alpha = 0;
                    break;
                }
            case (int)CampRankType.Title:
                {
                    m_center.text = "[b]" + data.center;
                    // Title rows use only the center label, at size 26.
                    m_center.fontSize = 26;
                    m_background.alpha = 0;
                    break;
                }
            // Same as the Reward case, plus the score text in the center label.
            case (int)CampRankType.ScoreReward:
                {
                    m_rank.text = "[b]" + data.rankStr;
                    m_center.text = "[b]" + data.center;

                    for (int i = 0; i < m_table.transform.childCount; ++i)
                    {
                        if (i < data.reward.Count)
                        {
                            var item = m_table.transform.GetChild(i).gameObject;
                            item.SetActive(true);
                            var label = PublicFunction.FindChildByNameInTager(item, "Label");
                            if (label != null)
                            {
                                label.GetComponent<UILabel>().text = "[b]" + data.reward[i].count.ToString() + "X";
                            }

                            var itemIcon = PublicFunction.FindChildByNameInTager(item, "Icon");
                            if (itemIcon != null)
                            {
                                ShowIcon(itemIcon, data.reward[i].id, IconType.ItemIcon, data.reward[i].count);
                            }
                        }
                    }
                    m_table.Reposition();

					m_background.alpha = data.alphaZero?0f:0.75f;
                    break;
                }
            default:
                break;
        }
    }
    private void ShowItemTips(GameObject go)
    {
        // The tid on the clicked icon's UIIconManager identifies the item whose tip VIPProxy
        // opens.
        int id = go.GetComponent<UIIconManager>().tid;
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        vipProxy.OpenTipById(id);
    }
}
