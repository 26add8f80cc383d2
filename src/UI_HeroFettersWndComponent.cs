/*
 * Lists a recruited hero's bonds in a wrapped scroll list and shows the selected bond's
 * description and effects. Init looks the hero up, copies its bond dictionary values into
 * fettersList, shows the first bond and configures the wrap list. The list then calls
 * ShowFettersItem to fill each visible row and MSGFetters when a row is clicked. Rows are named by
 * their list index so a click maps back to its bond, and fettersID records which row gets the
 * selected background.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class UI_HeroFettersWndComponent : MonoBehaviour {

    /// <summary>
    /// Snapshot of the hero's bond values in dictionary enumeration order; row indices refer to
    /// positions in this list.
    /// </summary>
    private List<HeroFetters> fettersList = new List<HeroFetters>();
    public UILabel fetterDes;
    public UILabel fetterProperty;
    public PUIWrapContent warp;

    private int fettersID;
    public GameObject closeBtn;
    void Start() {
        UIEventListener.Get(closeBtn).onClick = MSGClose;
    }

    void Update() {
    }

    /// <summary>
    /// heroID is cast to ulong for the lookup. An unknown hero leaves the previous list, labels and
    /// wrap settings untouched.
    /// </summary>
    public void Init(int heroID) {
        HeroProxy pro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero hero = pro.GetRecruitHero((ulong)heroID);
        if (hero != null) {
            fettersList = new List<HeroFetters>(hero.HeroFettersDic.Values);
            if (fettersList.Count > 0) {
                ShowFetters(fettersList[0]);
            }
            InitFetters();
        }
    }

    private void InitFetters() {
        warp.maxNum = fettersList.Count;
        warp.first = 0;
        warp.updateItemCallback = ShowFettersItem;
        warp.clickCallback = MSGFetters;
        warp.Reset();
        // Scrolling is switched off when there are three or fewer bonds.
        if (warp.maxNum <= 3) {
            warp.transform.parent.GetComponent<UIScrollView>().enabled = false;
        } else {
            warp.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    void ShowFettersItem(GameObject item, int index) {

        UISprite star_1 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/1");
        UISprite star_2 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/2");
        UISprite star_3 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/3");
        UISprite star_4 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/4");
        UISprite star_5 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/5");
        UISprite star_6 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/6");
        Transform star = PublicFunction.GetComponentByLocalPath<Transform>(item, "Star");
        List<UISprite> starObj = new List<UISprite>() { star_1, star_2, star_3, star_4, star_5, star_6 };

        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
        UISprite lockObj = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Lock");

        HeroFetters hf = fettersList[index];

        // Naming the row by its index lets MSGFetters parse the bond position back out of the
        // clicked object.
        item.name = index.ToString();
        nameLabel.text = Game.GetLanguageByKey(hf.HeroFettersDB.FettersNam);
        SetStar(starObj, hf.FettersStar, 15);
        for (int i = 0; i < starObj.Count; i++) {

            if (i >= hf.FettersStar) {
                starObj[i].gameObject.SetActive(false);
            } else {
                starObj[i].gameObject.SetActive(true);
            }
        }

        // The selected bond gets Rbar3, others get Rbar. A locked bond then overrides this with
        // Rbar2 and hides its stars in favour of the lock icon.
        if (fettersID == hf.FettersID) {
            BG.spriteName = "SG2_UI_BGeneral_Rbar3";
        } else {
            BG.spriteName = "SG2_UI_BGeneral_Rbar";
        }

        if (hf.OpenFetter) {
            lockObj.gameObject.SetActive(false);
            star.gameObject.SetActive(true);
        } else {
            star.gameObject.SetActive(false);
            lockObj.gameObject.SetActive(true);
            BG.spriteName = "SG2_UI_BGeneral_Rbar2";
        }

    }

    void ShowFetters(HeroFetters fetters) {
        fettersID = fetters.FettersID;
        fetterDes.text = Game.GetLanguageByKey(fetters.HeroFettersDB.FettersDes);
        string des = string.Empty;
        // Pairs each EffectDes key with the Effect at the same index and formats the localized
        // text with that value. Keys without a matching effect are skipped, and the pieces are
        // joined with no separator.
        if (fetters.HeroFettersDB.EffectDes.Count > 0) {
            for (int j = 0; j < fetters.HeroFettersDB.EffectDes.Count; j++) {
                if (fetters.HeroFettersDB.Effect.Count > 0 && j < fetters.HeroFettersDB.Effect.Count) {
                    des = string.Format("[b]{0}{1}", des,
                        Game.GetLanguageByKey(fetters.HeroFettersDB.EffectDes[j], fetters.HeroFettersDB.Effect[j]));
                }
            }
        }
        fetterProperty.text = string.Format("[b]{0}", des);
    }

    /// <summary>
    /// Runs only for 1 to starObj.Count stars and always places all six sprites. The step is half
    /// of (sprite width times x scale plus w): width 30, scale 1 and w 15 give 22.5. An odd count
    /// of 3 starts at -(1 * 22.5) = -22.5, so the positions are -22.5, 0 and 22.5. An even count of
    /// 2 starts half a step in, at -(22.5 * 1) + 11.25 = -11.25.
    /// </summary>
    private void SetStar(List<UISprite> starObj, int starSum, int w) {
        if (starSum > 0 && starSum <= starObj.Count) {

            if (starSum % 2 != 0) {
                float X = 0f;
                if (starSum != 1) {
                    X = -((starSum - 1) / 2 * (starObj[0].width * starObj[0].transform.localScale.x + w) / 2f);
                }
                for (int i = 0; i < starObj.Count; i++) {

                    starObj[i].transform.localPosition = new Vector3(X + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2f) * i, 0);
                }
            } else {
                float X = -((starObj[0].width * starObj[0].transform.localScale.x + w) / 2f * (float)starSum / 2f) + (starObj[0].width * starObj[0].transform.localScale.x + w) / 2f / 2f;
                for (int i = 0; i < starObj.Count; i++) {

                    starObj[i].transform.localPosition = new Vector3(X + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2f) * i, 0);
                }
            }

        }
    }

    /// <summary>
    /// The parsed row name indexes fettersList; the list is refreshed so the selected background
    /// moves to the clicked row.
    /// </summary>
    void MSGFetters(GameObject go) {
        int index = int.Parse(go.name);
        HeroFetters hf = fettersList[index];
        ShowFetters(hf);
        warp.RefreshList();
    }
    void MSGClose(GameObject go) {
        Game.GetUIManager().CloseWnd(HeroFettersWnd.NAME);
    }
}
