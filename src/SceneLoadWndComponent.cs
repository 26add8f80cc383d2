/*
 * Fills the scene-loading screen. It stops music and sizes one of two random full-screen
 * backgrounds to the UI root. It picks one hero from the loading-hero table, loads its portrait,
 * and shows a different tip from the loading-tip table on every timer tick. The portrait and its
 * background stay hidden until the texture callback finds the loading window still open.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SanGuo.DB;

public class SceneLoadWndComponent : MonoBehaviour
{

    public UISlider slider;
    public UILabel mLabel;
    public UITexture heroSpr;
    public UILabel heroName;
    public UILabel heroPositioning;
    public GameObject bg;
    /// <summary>
    /// Seconds between tip changes, passed to InvokeRepeating.
    /// </summary>
    public int TimeChange = 1;
    Dictionary<int, LoadingTips> LoadingTipDic = new Dictionary<int, LoadingTips>();
    List<LoadingTips> LoadingTiplist = new List<LoadingTips>();
    Dictionary<int, LoadingHero> LoadingHeroDic = new Dictionary<int, LoadingHero>();
    List<LoadingHero> LoadingHeroList = new List<LoadingHero>();
    /// <summary>
    /// Index of the tip shown last, which oneSecondRun tries not to repeat. It starts at -1 so the
    /// first pick is never rejected.
    /// </summary>
    int Ranold = -1;
    void Start()
    {
        Game.GetAudioManager().SetMusicStop();

        heroSpr.gameObject.SetActive(false);
        bg.SetActive(false);
        heroSpr.mainTexture = null;

        LoadingTipDic = DBStore.instance.LoadingTipsDic();
        foreach (LoadingTips lt in LoadingTipDic.Values)
        {
            LoadingTiplist.Add(lt);
        }
        LoadingHeroDic = DBStore.instance.LoadingHeroDic();
        foreach (LoadingHero lt in LoadingHeroDic.Values)
        {
            LoadingHeroList.Add(lt);
        }
        if (slider != null)
        { 
            slider.value = 0;
        }
        mLabel.text = null;
        // Calls oneSecondRun right away and then every TimeChange seconds until this component is
        // disabled or destroyed.
        InvokeRepeating("oneSecondRun", 0, TimeChange);

        UIAnchor mAnchor = PublicFunction.GetComponentByLocalPath<UIAnchor>(gameObject, "BG/Anchor");
        UISprite mTextureTip = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Anchor/SprTip");
        UISprite mSprTexture = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Anchor1/SprNPC");

        GameObject mTexture1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/AnchorBG/Texture1").gameObject;
        GameObject mTexture2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/AnchorBG/Texture2").gameObject;

        Vector2 uiRootSize = Game.GetUIRootSize();
        // The background is made slightly larger than the UI root. For example, a 1280x720 root
        // gives 1284x744.
        int Height = (int)uiRootSize.y + 24;
        int Width = (int)uiRootSize.x + 4;

        if (mTexture1 != null)
        {
            mTexture1.GetComponent<UITexture>().SetDimensions(Width, Height);
        }
        if (mTexture2 != null)
        {
            mTexture2.GetComponent<UITexture>().SetDimensions(Width, Height);
        }
        // The integer overload excludes the upper bound, so index is 0 or 1 and exactly one
        // background is shown.
        int index = UnityEngine.Random.Range(0, 2);
        if (index == 0)
        {
            mTexture1.SetActive(false);
            mTexture2.SetActive(true);
        }
        else if (index == 1)
        {
            mTexture1.SetActive(true);
            mTexture2.SetActive(false);
        }


        List<Advert> mSrcIconList = new List<Advert>();

        for (int i = 0; i < LoadingHeroList.Count; i++)
        {
            // Each loading hero's Rate is passed as its Weight. The first entry returned by
            // GetRandomList supplies the hero id.
            mSrcIconList.Add(new Advert()
            {
                id = LoadingHeroList[i].HeroID,
                Weight = LoadingHeroList[i].Rate
            });
        }
        int ss = PublicFunction.GetRandomList<Advert>(mSrcIconList, 1)[0].id;

        Hero hero = DBStore.instance.getHero(ss);

        if (hero != null)
        {
            ShowHeroIcon(hero.AngerIcon);
            heroName.text = Game.GetLanguageByKey(hero.NameID);
            heroPositioning.text = Game.GetLanguageByKey(hero.SpecialDesID);
        }
    }

    void ShowHeroIcon(string iconName)
    {
        Game.GetResourceManager().LoadTexture2D(iconName,
          new ResourceManager.ResLoadFinishDelegate(OnFinishHeroTexture2D), null);
    }

    void OnFinishHeroTexture2D(string key, UnityEngine.Object obj, object userData)
    {
        BaseWnd wnd = BaseWnd.GetWndByName(SceneLoadWnd.NAME);
        // If the window has closed before the texture arrives, nothing is shown. A null texture
        // still reveals the portrait object and its background.
        if (null != wnd && wnd.IsOpen())
        {
            if (null != obj)
            {
                heroSpr.mainTexture = (obj as Texture2D);
            }
            heroSpr.gameObject.SetActive(true);
            bg.SetActive(true);
        }
    }



    void Update()
    {

    }

    void oneSecondRun()
    {
        int index = UnityEngine.Random.Range(0, LoadingTiplist.Count);
        // Rerolls up to 10 times while the pick equals the previous tip. With a single tip, the
        // same tip is shown again after the retries.
        for (int i = 0; i < 10; i++)
        {
            if (Ranold == index)
            {
                index = UnityEngine.Random.Range(0, LoadingTiplist.Count);
                continue;
            }
            else
                break;
        }
        Ranold = index;
        mLabel.text = Game.GetLanguageByKey(LoadingTiplist[index].TipsDes);
    }
}
