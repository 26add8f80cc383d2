/*
 * Fills a hero label tooltip: it reads the label record by id, sets the icon, name and intro text,
 * then lays out the icons of the label's heroes. Owned heroes are shown in colour and the rest in
 * grey. The background is resized to fit whether a hero row exists.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;

public class HeroSignWnd : MonoBehaviour
{
    public UISprite icon;
    public UILabel name;
    public UILabel introduce;
    public UILabel tips;//tips
    public GameObject heroIconPar;
    public GameObject heroPar;
    public UISprite bg;
    float h = -80;//图标间距
    float w = 80;

    void Start()
    {

    }

    void Update()
    {

    }

     
    /// <summary>
    /// heroID is used only for the hero name in the intro; id selects the label record.
    /// </summary>
    public void InitHeroSign(int heroID, int id) {
       HeroLabel heroLabelDB= DBStore.instance.getHeroLabel(id);
       if (Game.GetResourceManager().GetIconAtlasByKey(heroLabelDB.LabelIcon) != null)
       {
           icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(heroLabelDB.LabelIcon);
           icon.spriteName = heroLabelDB.LabelIcon;
       }
       name.text = Game.GetLanguageByKey(heroLabelDB.LabelName);
       tips.text = Game.GetLanguageByKey(heroLabelDB.LabelName);
       introduce.text = Game.GetLanguageByKey("LabelBase1001", Game.GetLanguageByKey(DBStore.instance.getHero(heroID).NameID), Game.GetLanguageByKey(heroLabelDB.LabelName));
       ShowHeroIcon(heroLabelDB.Hero);
       // With at least one hero the background is 450 by 325, otherwise it shrinks to 450 by 95.
       if (heroLabelDB.Hero.Count>0)
       {
           heroPar.SetActive(true);
           bg.SetDimensions(450, 325);
       }
       else
       {
           heroPar.SetActive(false);
           bg.SetDimensions(450, 95);
       }
    }

    void ShowHeroIcon(List<int> Hero)
    {
        // Destroy is deferred to the end of the frame, so childCount does not drop during the loop
        // and every old icon is removed.
        for (int i = 0; i < heroIconPar.transform.childCount; i++)
        {
            Destroy(heroIconPar.transform.GetChild(i).gameObject);
        }

        HeroProxy mHeroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        for (int i = 0; i < Hero.Count; i++)
        {
            GameObject obj = Game.GetResourceManager().GetIconByKey(null, Hero[i], IconType.HeroIcon, 10, IconSize.Thick);
            obj.transform.parent = heroIconPar.transform;
            obj.transform.localScale = Vector3.one * 0.7f;
            // Icons 0 to 4 go on the first row at x = 80·i. From index 5 on they go at y = -80 and
            // x = 80·(i % 5); for example i = 7 goes to (160, -80).
            if (i / 5 > 0)
            {
                obj.transform.localPosition = new Vector3(w * (i % 5), h, 0);
            }
            else
            {
                obj.transform.localPosition = new Vector3(w * (i  ), 0, 0);
            }

            // An icon stays in colour only when the proxy's entry for that hero has ServerInfo.
            if(mHeroProxy.GetRecruitHero((ulong)Hero[i]).ServerInfo != null)
            {
                obj.GetComponent<UIIconManager>().IconGray(false);
            }
            else
            {
                obj.GetComponent<UIIconManager>().IconGray(true);
            }
        }
    }
}
