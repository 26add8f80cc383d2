/*
 * Plays a timed sequence of hero fetter cards for one hero and then closes its window. Init checks
 * that the hero is queued in the hero proxy's FetterHeroList, and InitFetter collects the hero's
 * fetters whose star requirements are met. ShowFetterItemList then works through those fetters and
 * their main heroes one pair at a time, keeping its place in fetterIndex and heroIndex. Each card
 * that is shown schedules the next step 2.3 seconds later. When the list runs out, or a check
 * fails, Close shuts the window and removes the hero from FetterHeroList.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

public class ActivateHeroFetterWndComponent : MonoBehaviour {


    /// <summary>
    /// Template card that is cloned for every fetter shown, and the parent the clones are attached
    /// to; both are looked up by InitObj.
    /// </summary>
    Transform fetterItem;
    Transform fetterItemPar;
    
    /// <summary>
    /// IDs of the fetters that passed the star check in InitFetter; fetterIndex and heroIndex mark
    /// the next (fetter, main hero) pair to show.
    /// </summary>
    List<int> heroFetterList = new List<int>();
    int heroID;
    int fetterIndex;
    int heroIndex;

    void Start ()
    {

    }

    void Update ()
    {

    }

    /// <summary>
    /// The cursor is reset before anything else, so calling Init again replays from the first
    /// fetter; a hero missing from FetterHeroList closes the window at once.
    /// </summary>
    public void Init(int heroID)
    {
        this.heroID = heroID;
        fetterIndex = 0;
        heroIndex = 0;
        InitObj();
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (heroProxy.FetterHeroList.Count > 0)
        {
            if (heroProxy.FetterHeroList.Contains(heroID))
                InitFetter((ulong)heroID);
            else
                Close();
        }
        else
            Close();
    }

    void InitObj()
    {
        fetterItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "FetterItem");
        fetterItemPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "FetterItemPar");
        fetterItemPar.GetComponent<UIAnchor>().enabled = true;
    }

    /// <summary>
    /// A fetter is kept when its row for the hero's current star exists, its HeroStar list holds
    /// this hero's ID, and every recruited hero in that list has at least FettersStar stars; heroes
    /// in the list who are not recruited do not block it.
    /// </summary>
    void InitFetter(ulong heroID)
    {
        heroFetterList.Clear();
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero recruitHero = heroProxy.GetRecruitHero(heroID);
        if (recruitHero != null)
        {
            if (recruitHero.HeroDB.HeroFetters.Count > 0)
            {
                for (int i = 0; i < recruitHero.HeroDB.HeroFetters.Count; i++)
                {
                    bool isEq = true;
                    
                    // The lookup uses both the fetter ID and the hero's current star, so a fetter
                    // with no row for that star is skipped silently.
                    SanGuo.DB.HeroFetters heroFetter = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(recruitHero.HeroDB.HeroFetters[i], (int)recruitHero.Star);

                    if (heroFetter != null)
                    {
                        if (heroFetter.HeroStar.Count > 0)
                        {
                            for (int j = 0; j < heroFetter.HeroStar.Count; j++)
                            {
                                if (heroFetter.HeroStar.Contains(recruitHero.HeroDB.HeroID))
                                {
                                    RecruitHero r = heroProxy.GetRecruitHero((ulong)heroFetter.HeroStar[j]);
                                    if (r != null)
                                    {
                                        if (r.Star < heroFetter.FettersStar)
                                        {
                                            isEq = false;
                                            break;
                                        }
                                    }

                                }
                                else
                                {
                                    isEq = false;
                                    break;
                                }
                            }
                            if (isEq)
                                heroFetterList.Add(heroFetter.ID);
                        }
                    }
                }
                // This runs even when no fetter passed, in which case ShowFetterItemList closes
                // the window.
                ShowFetterItemList();
            }
            else
                Close();
        }
        else
            Close();
    }

    /// <summary>
    /// Shows one card per call and advances the cursor. Example: fetters F1 with main heroes [a, b]
    /// and F2 with [c]: the calls show a (heroIndex 1), then b (fetterIndex 1, heroIndex 0), then c
    /// (fetterIndex 2), and the next call closes.
    /// </summary>
    void ShowFetterItemList()
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (heroFetterList.Count > 0)
        {
            if (fetterIndex < heroFetterList.Count)
            {
                SanGuo.DB.HeroFetters heroEqpie = DBStore.instance.getHeroFetters(heroFetterList[fetterIndex]);
                if (heroEqpie.HeroMain.Count > 0)
                {
                    if (heroProxy.GetRecruitHero((ulong)heroEqpie.HeroMain[heroIndex]) != null)
                    {
                        ShowFetterItem(heroEqpie.ID, heroEqpie.HeroMain[heroIndex]);
                        if (heroIndex >= heroEqpie.HeroMain.Count - 1)
                        {
                            fetterIndex++;
                            heroIndex = 0;
                        }
                        else
                        {
                            heroIndex++;
                        }
                    }
                    else
                    {
                        if (heroIndex >= heroEqpie.HeroMain.Count - 1)
                        {
                            fetterIndex++;
                            heroIndex = 0;
                        }
                        else
                        {
                            heroIndex++;
                        }
                        // A main hero who is not recruited gets no card, so the cursor moves on
                        // and the next pair is tried at once rather than after the delay.
                        ShowFetterItemList();
                    }
                }
                else
                    Close();
            }
            else
                Close();
        }
        else
            Close(); 
    }

    /// <summary>
    /// Removing the hero from FetterHeroList means a later Init for the same hero closes straight
    /// away unless the hero is queued again.
    /// </summary>
    public void Close()
    {
        Game.GetUIManager().CloseWnd(ActivateHeroFetterWnd.NAME, false);

        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (heroProxy.FetterHeroList.Count > 0)
        {
            if (heroProxy.FetterHeroList.Contains(heroID))
                heroProxy.FetterHeroList.Remove(heroID);
        }
    }

    void ShowFetterItem(int heroFettersID,int heroID)
    {
        SanGuo.DB.HeroFetters heroFetter = DBStore.instance.getHeroFetters(heroFettersID);
        if (heroFetter != null)
        {
            // Each card is a fresh clone of the template, placed at x = -200 under the parent at
            // unit scale.
            GameObject fetterItemTrans = GameObject.Instantiate(fetterItem.gameObject);
            fetterItemTrans.transform.parent = fetterItemPar;
            fetterItemTrans.transform.localPosition = new Vector3(-200, 0);
            fetterItemTrans.transform.localScale = Vector3.one;

            UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(fetterItemTrans, "Name");
            UILabel Desc = PublicFunction.GetComponentByLocalPath<UILabel>(fetterItemTrans, "Desc");
            List<UISprite> starList = new List<UISprite>() { 
                PublicFunction.GetComponentByLocalPath<UISprite>(fetterItemTrans, "Star/1"),
                PublicFunction.GetComponentByLocalPath<UISprite>(fetterItemTrans, "Star/2"),
                PublicFunction.GetComponentByLocalPath<UISprite>(fetterItemTrans, "Star/3"),
                PublicFunction.GetComponentByLocalPath<UISprite>(fetterItemTrans, "Star/4"),
                PublicFunction.GetComponentByLocalPath<UISprite>(fetterItemTrans, "Star/5"),
                PublicFunction.GetComponentByLocalPath<UISprite>(fetterItemTrans, "Star/6"),
                PublicFunction.GetComponentByLocalPath<UISprite>(fetterItemTrans, "Star/7")
                };
            Transform iconPar = PublicFunction.GetComponentByLocalPath<Transform>(fetterItemTrans, "IconPar");
            UIGrid starPar = PublicFunction.GetComponentByLocalPath<UIGrid>(fetterItemTrans, "Star");

            Name.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey(string.Empty), Game.GetLanguageByKey(heroFetter.FettersNam));
            Desc.text = string.Format("[82F500]{0}", Game.GetLanguageByKey(heroFetter.FettersDes));

            GameObject hero = Game.GetResourceManager().GetIconByKey(null, heroID
                                                                                , IconType.PlayerIcon
                                                                                , 10
                                                                                , IconSize.Thick);
            hero.transform.parent = iconPar.transform;
            hero.transform.localPosition = Vector3.zero;
            hero.transform.localScale = Vector3.one*0.5f;
            // The first FettersStar sprites are shown and the rest hidden; for example,
            // FettersStar 3 shows stars 1 to 3 and hides 4 to 7. Reposition then lays out only the
            // visible ones.
            for (int i = 0; i < starList.Count; i++)
            {
                if (i >= heroFetter.FettersStar)
                {
                    starList[i].gameObject.SetActive(false);
                }
                else
                {
                    starList[i].gameObject.SetActive(true);
                }
            }
            starPar.Reposition();
            fetterItemTrans.gameObject.SetActive(true);
            // The card is destroyed at the same moment the next step runs, so only one card is on
            // screen at a time.
            Destroy(fetterItemTrans, 2.3f);
            // Invoke finds the method by its name string, so renaming ShowFetterItemList would
            // silently stop the sequence.
            Invoke("ShowFetterItemList", 2.3f);
        }
    }
}
