/*
 * The view of UpgradeWnd, the "level up" popup. For the player it shows the level, action points
 * and stamina before and after; for a hero (star, grade, awakening, equipment) the hero's name;
 * for an artifact star only its panel. The close button closes the window.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_UpgradeWnd : MonoBehaviour
{
    public enum TypeWnd
    {
        Player,
        HeroStar,
        HeroGrade,
        Awake,
        Equip,
        ArtifactStar,
    }

    public GameObject playerPanel;
    public UILabel levelLabel;
    public UILabel apLabel;
    public UILabel staminaLabel;
    public GameObject heroPanel;
    public UILabel heroNameLabel;
    public GameObject artifactPanel;
    public GameObject closeBtn;

    private PlayerLvUpProxy.UpgradeData mData;

    void Start()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    public void Init(PlayerLvUpProxy.UpgradeData data)
    {
        mData = data;
        if (data == null)
        {
            return;
        }
        bool isPlayer = data.typeWnd == TypeWnd.Player;
        bool isArtifact = data.typeWnd == TypeWnd.ArtifactStar;
        SetActive(playerPanel, isPlayer);
        SetActive(artifactPanel, isArtifact);
        SetActive(heroPanel, !isPlayer && !isArtifact);
        if (isPlayer && data.playerLv != null)
        {
            SetText(levelLabel, data.playerLv.oLevel, data.playerLv.nLevel);
            SetText(apLabel, data.playerLv.oAp, data.playerLv.nAp);
            SetText(staminaLabel, data.playerLv.oStamina, data.playerLv.nStamina);
        }
        else if (!isArtifact && heroNameLabel != null)
        {
            Hero hero = DBStore.instance.getHero((int)data.Value1);
            heroNameLabel.text = hero != null ? Game.GetLanguageByKey(hero.NameID) : string.Empty;
        }
    }

    private static void SetActive(GameObject go, bool active)
    {
        if (go != null)
        {
            go.SetActive(active);
        }
    }

    private static void SetText(UILabel label, uint before, uint after)
    {
        if (label != null)
        {
            label.text = string.Format("[b]{0} → {1}", before, after);
        }
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(UpgradeWnd.NAME);
    }
}
