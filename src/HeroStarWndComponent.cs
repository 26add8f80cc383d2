/*
 * Fills a hero panel from a hero id: InitHeroData caches the child widgets, reads the hero record
 * and its shard item, shows the icon, the localized name and the shard count, then wires the two
 * buttons. The icon arrives later through a load callback. InitObj must run before any Show
 * method, because those methods use the cached widgets.
 */
using UnityEngine;

public class HeroStarWndComponent :  MonoBehaviour {
    private UITexture heroIcon;
    private UILabel name;
    private UISlider starSlider;
    private UILabel starNum;
    private UISprite sliderSpr;
    private GameObject transitionBtn;
    private GameObject upStarBtn;

    private int heroID;

	// Use this for initialization
	 void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Finds each widget by its path under "MainWnd". Every later Show call relies on these
    /// references.
    /// </summary>
    void InitObj() 
    {
        heroIcon = PublicFunction.GetComponentByLocalPath<UITexture>(this.gameObject, "MainWnd/Icon");
        name = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainWnd/Name");
        starSlider = PublicFunction.GetComponentByLocalPath<UISlider>(this.gameObject, "MainWnd/StarSlider");
        starNum = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainWnd/StarNum");
        transitionBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainWnd/TransitionBtn").gameObject;
        upStarBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainWnd/UpStarBtn").gameObject;
    }

    /// <summary>
    /// If no record exists for the id, nothing is shown and the buttons stay unwired. A missing
    /// shard item only skips the count display.
    /// </summary>
    public void InitHeroData(int heroID) 
    {
        this.heroID = heroID;
        InitObj();
        SanGuo.DB.Hero hero = SanGuo.DB.DBStore.instance.getHero(heroID);
        if (hero != null)
        {
            SanGuo.DB.Item frag = SanGuo.DB.DBStore.instance.getItem(hero.Frag);

            ShowHeroIcon(hero.AngerIcon);
            ShowHeroName(hero.NameID);
            PlayerBagProxy bagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            if (frag != null)
            {
                // Compares the bag count of the hero's shard item against that item's
                // CombineCount.
                ShowStarNum(bagProxy.GetItemCountByID(hero.Frag), frag.CombineCount);
            }          
            AddEvent();
        }
        
    }

    void ShowHeroIcon(string iconName) 
    {   
        Game.GetResourceManager().LoadTexture2D(iconName, OnFinishHeroTexture2D, null);
    }


    

    /// <summary>
    /// Runs when the asynchronous texture load finishes. A null result leaves the current icon
    /// unchanged.
    /// </summary>
    void OnFinishHeroTexture2D(string key, Object obj, object userData)
    {
        if (obj != null)
            heroIcon.mainTexture = (obj as Texture2D);
    }

    void ShowHeroName(string name) 
    {
        this.name.text = Game.GetLanguageByKey(name);               
    }

    /// <summary>
    /// Example: with 12 held and 20 needed, the label reads "[b]12/20" in red, the bar uses the EXP
    /// sprite and the slider sits at 0.6. With 20 of 20, the label turns green, the bar uses the
    /// full sprite and the slider reaches 1.
    /// </summary>
    void ShowStarNum(int starCount,int maxStarCount)
    {
        starNum.text = string.Format("[b]{0}/{1}", starCount, maxStarCount);

        UISprite sliderSpr = PublicFunction.GetComponentByLocalPath<UISprite>(starSlider.gameObject, "Foreground");
        if (starCount >= maxStarCount)
        {
            starNum.color = UnityEngine.Color.green;
            sliderSpr.spriteName = "SG2_UI_BGeneral_Starfull";        
        }
        else
        {
            starNum.color = UnityEngine.Color.red;
            sliderSpr.spriteName = "SG2_UI_BGeneral_EXP";        
        }
       
        starSlider.value = starCount / (float)maxStarCount;
    }

    /// <summary>
    /// Assigning onClick with "=" replaces any earlier handler, so calling InitHeroData again does
    /// not stack handlers.
    /// </summary>
    void AddEvent() 
    {
        UIEventListener.Get(transitionBtn).onClick= MSGTransition;
        UIEventListener.Get(upStarBtn).onClick = MSGUpStar;
    }

    void MSGTransition(GameObject go) 
    {
    }

    void MSGUpStar(GameObject go) 
    {
    }
}
