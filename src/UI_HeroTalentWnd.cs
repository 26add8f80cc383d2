/*
 * The talent tab of the hero screen: the hero's name and a button that opens the talent window
 * (HeroTalentWnd) for the player's own hero; another player's hero shows without the button.
 */
using UnityEngine;
using Assets.Scripts.View.UI.Hero;

public class UI_HeroTalentWnd : MonoBehaviour
{
    public UILabel nameLabel;
    public GameObject talentBtn;

    private HeroData mHero;

    void Start()
    {
        if (talentBtn != null)
        {
            UIEventListener.Get(talentBtn).onClick = MSGTalent;
        }
    }

    public void Init(HeroData hero)
    {
        mHero = hero;
        if (hero == null)
        {
            return;
        }
        if (nameLabel != null && hero.HeroDB != null)
        {
            nameLabel.text = Game.GetLanguageByKey(hero.HeroDB.NameID);
        }
        if (talentBtn != null)
        {
            talentBtn.SetActive(hero is RecruitHero);
        }
    }

    public void MSGTalent(GameObject go)
    {
        if (!(mHero is RecruitHero))
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(HeroTalentWnd.NAME, true, true, mHero.Uid, EUILayer.MaxLayer);
    }
}
