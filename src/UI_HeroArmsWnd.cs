/*
 * The divine weapon (arms) panel of the hero screen: the hero's arms name, level and description,
 * a level-up button (its materials checked against the bag first, then HeroProxy's request) and a
 * skill choice button (HeroArmsSkillSelWnd). Another player's hero (InitDHeroArms) is shown
 * without the buttons.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Shows a hero's divine weapon: RefreshHeroArms writes the weapon's name, level and description
/// through the language table, and both Init methods store the hero id and then call it,
/// InitHeroArms with the buttons shown and InitDHeroArms with them hidden. The upgrade click checks
/// every cost material of the last weapon shown against the bag and sends HeroProxy's level-up
/// request for the stored hero id only if all pass; the skill click opens HeroArmsSkillSelWnd for
/// that hero.
/// </summary>
public class UI_HeroArmsWnd : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel desLabel;
    public GameObject upgradeBtn;
    public GameObject skillBtn;

    private int mHeroId;
    /// <summary>
    /// Set on every refresh, even to null; the upgrade click reads its CostMaterial list.
    /// </summary>
    private Arms mArms;

    /// <summary>
    /// The listeners stay bound while SetButtons hides the buttons, so hiding them is what keeps
    /// another player's hero from being upgraded.
    /// </summary>
    void Start()
    {
        if (upgradeBtn != null)
        {
            UIEventListener.Get(upgradeBtn).onClick = OnClickUpgrade;
        }
        if (skillBtn != null)
        {
            UIEventListener.Get(skillBtn).onClick = OnClickSkill;
        }
    }

    public void InitHeroArms(int heroId, Arms arms, ArmsProp armsProp, int skillId)
    {
        mHeroId = heroId;
        SetButtons(true);
        RefreshHeroArms(arms, armsProp, skillId);
    }

    public void InitDHeroArms(int heroId, Arms arms, ArmsProp armsProp, int skillId)
    {
        mHeroId = heroId;
        SetButtons(false);
        RefreshHeroArms(arms, armsProp, skillId);
    }

    public void RefreshHeroArms(Arms arms, ArmsProp armsProp, int skillId)
    {
        // Stored before the null check, so a null weapon clears the material check while the
        // labels keep their previous text.
        mArms = arms;
        if (arms == null)
        {
            return;
        }
        if (nameLabel != null)
        {
            nameLabel.text = Game.GetLanguageByKey(arms.ArmName);
        }
        if (levelLabel != null)
        {
            levelLabel.text = string.Format("[b]{0}", arms.Level);
        }
        if (desLabel != null)
        {
            desLabel.text = Game.GetLanguageByKey(arms.ArmDes);
        }
    }

    private void SetButtons(bool show)
    {
        if (upgradeBtn != null)
        {
            upgradeBtn.SetActive(show);
        }
        if (skillBtn != null)
        {
            skillBtn.SetActive(show);
        }
    }

    private void OnClickUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // With no weapon or no material list the check is skipped and the request still goes out.
        if (mArms != null && mArms.CostMaterial != null)
        {
            for (int i = 0; i < mArms.CostMaterial.Count; i++)
            {
                // The first material the bag cannot cover ends the click, so no request is sent.
                if (!ErrorCodeWnd.PlayerBagCheck(mArms.CostMaterial[i].id, mArms.CostMaterial[i].count))
                {
                    return;
                }
            }
        }
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (heroProxy != null)
        {
            heroProxy.SendReqHeroArmsLevelUp((uint)mHeroId);
        }
    }

    private void OnClickSkill(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(HeroArmsSkillSelWnd.NAME, true, true, mHeroId, EUILayer.MaxLayer);
    }
}
