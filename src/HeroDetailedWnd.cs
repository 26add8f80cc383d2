/*
 * Hero detail window. For the hero id in transData it shows the player's recruited hero if there
 * is one, otherwise it falls back to the hero's DRecruitHero record. When no id is given, it hides
 * its root.
 */
using UnityEngine;
using CALNEREN.Interfaces;

public class HeroDetailedWnd : BaseWnd
{
    public static string NAME = "HeroDetailedWnd";
    public HeroDetailedWnd() : base(NAME) { }


    public  UI_HeroDetailed mHeroFragmentData;

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        
        mHeroFragmentData = WndRootGameobject.GetComponent<UI_HeroDetailed>();
        if (mHeroFragmentData != null)
        {
           
            if (transData != null)
            {
                int heroId = 0; //heroID
                // A non-numeric id leaves heroId at 0 instead of throwing.
                int.TryParse(transData.ToString(), out heroId);

                HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

                RecruitHero heroData = heroProxy.GetRecruitHero((ulong)heroId);
                if (heroData != null)
                {
                    mHeroFragmentData.InitRecruitHero(heroData);
                }
                else
                {
                    DRecruitHero drhero = heroProxy.GetDRectuitHeroID(heroId);
                    if (drhero != null)
                    {
                        mHeroFragmentData.InitDRecruitHero(drhero);
                    }
                }

                // The root is shown even when neither lookup finds the hero, in which case neither
                // Init method runs.
                WndRootGameobject.SetActive(true);
            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
           
        }
    }

   
    protected override void OnClose()
    {
        base.OnClose();
       
    }

}
