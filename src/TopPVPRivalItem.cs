/*
 * Fills one opponent row from a TopArenaTargetData entry and opens the challenge setup window for
 * that opponent when the row's challenge button is clicked. InitItem must run before any click,
 * because the click handler sends the userid that InitItem stores. ShowIcon keeps a single icon
 * object under m_icon, reusing it across repeated InitItem calls on the same row.
 */
using UnityEngine;
using SanGuo.Protocol;

public class TopPVPRivalItem : MonoBehaviour
{
    public GameObject m_icon;

    public UILabel m_name;
    public UILabel m_battlePower;
    public UILabel m_rank;
    public UILabel m_wins;

    public GameObject m_challenge;

    /// <summary>
    /// Set by InitItem to the row's position in the list it was built from.
    /// </summary>
    public int itemIndex;

    /// <summary>
    /// Opponent's user id, copied from targetInfo by InitItem and passed to the embattle window
    /// when the challenge button is clicked.
    /// </summary>
    public uint userid;



    void Start()
    {
        UIEventListener.Get(m_challenge).onClick = onClickChallenge;
    }

    public void InitItem(TopArenaProxy.TopArenaTargetData data, int index)
    {
        itemIndex = index;

        ShowIcon(m_icon, (int)data.showInfo.avatarId, IconType.HeroIcon, 1, data.showInfo.campTitle);

        // The "[b]" prefix is NGUI bold markup, so every label renders in bold.
        m_name.text = "[b]" + data.showInfo.roleName;
        m_rank.text = "[b]" + data.targetInfo.dwRank;
        m_wins.text = "[b]" + data.targetInfo.dwVictoryNum;
        m_battlePower.text = "[b]" + data.targetInfo.dwPower;
        userid = data.targetInfo.dwUserId;
    }

    void onClickChallenge(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700038);

        Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, userid);
    }


    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, int camptitle)
    {
        GameObject obj = null;

        Transform trans = iconPar.transform;
        bool iffind = false;
        // A child named "IconPrefab(Clone)" is refreshed with the new hero and every other child
        // is destroyed, so a recycled row reuses its icon instead of piling up new ones.
        for (int i = trans.childCount - 1; i >= 0; i--)
        {
            GameObject o = trans.GetChild(i).gameObject;
            if (o.name == "IconPrefab(Clone)")
            {
                obj = Game.GetResourceManager().GetIconByKey(o, heroId, iconType, 10, IconSize.Fine);
                iffind = true;
            }
            else
            {
                NGUITools.Destroy(o);
            }
        }

        // With no icon to reuse, GetIconByKey is passed null to get a new icon object.
        if (!iffind)
        {
            obj = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }

        if (obj != null)
        {
            BoxCollider box = obj.GetComponent<BoxCollider>();
            if (box != null)
            {
                // Turning off the icon's collider stops the icon itself from catching clicks.
                box.enabled = false;
            }

            Transform transform = obj.transform;
            transform.parent = iconPar.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            // This is the name the loop above searches for, so the next ShowIcon call finds and
            // reuses this object.
            obj.name = "IconPrefab(Clone)";

            //标题
            transform.GetComponent<UIIconManager>().SetPlayerIcon(heroId, camptitle);
        }
    }
}
