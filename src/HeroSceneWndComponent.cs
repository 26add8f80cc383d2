/*
 * Runs a hero screen that shows either owned heroes or a second hero collection in one recycled
 * icon strip, and switches the right-hand panel between skill, equipment, artifact, detail and
 * talent tabs. TaskHeroAttribute and TaskDHeroAttribute are the entry points. Each one sorts its
 * source dictionary into a list, scrolls the strip so the chosen hero is in view, then selects
 * that hero, which fills the summary panel, the currency labels and the active tab. The fields
 * currentIndex, currentID, type and heroWndType tie later clicks and refresh calls back to that
 * sorted list, so the refresh methods rely on an entry call having run first. The skin section
 * builds a list of alternative hero ids, previews their models, shows a buy button from the
 * proxy's fashion data, and on close either sends a wear request or re-selects the hero.
 */
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;
using System;

public class HeroSceneWndComponent : MonoBehaviour {
    public GameObject camera3D;

    public UI_HeroSkill[] heroSkills;

    public GameObject mainHeroWnd;

    public UI_CurrentHeroInfo currentHeroInfo;

    public GameObject heroJobTipsBtn;

    public GameObject fettersBtn; //武将羁绊

    public UI_HeroDetailed heroDetailedWnd;

    public GameObject heroDetailedBtn;

    public GameObject heroMainWnd;

    public GameObject heroDetailWnd;

    public GameObject heroTypeBtn;

    public GameObject embattleBtn;

    public GameObject close;

    public PUIWrapContent wrapContent;

    public GameObject moveLimit;

    public GameObject moveFloors;

    public GameObject sliver;

    public GameObject diamond;

    public UISprite shade;

    /// <summary>
    /// Owned heroes in display order. A strip slot's index is a position in this list, and
    /// currentIndex points into it while heroWndType is Hero.
    /// </summary>
    private List<RecruitHero> sortHeroList = new List<RecruitHero>();
    /// <summary>
    /// The DRecruitHero counterpart of sortHeroList, ordered by SortDHero and indexed by
    /// currentIndex while heroWndType is Details.
    /// </summary>
    private List<DRecruitHero> sortDHeroList = new List<DRecruitHero>();
    private Dictionary<ulong, UIIconManager> heroItemUIS = new Dictionary<ulong, UIIconManager>();
    private Dictionary<ulong, RecruitHero> heroBaseInfoS = new Dictionary<ulong, RecruitHero>();
    private Dictionary<ulong, RecruitHero> heroDataS = new Dictionary<ulong, RecruitHero>();

    /// <summary>
    /// Uid of the selected hero. The skin code also compares skin ids against it, so a skin id
    /// equal to currentID means the hero's own base look.
    /// </summary>
    private ulong currentID;

    private int typeBtn;

    /// <summary>
    /// The active tab. SelectType and SelectDheroType write it, and the entry points set it before
    /// the first selection.
    /// </summary>
    public HeroType type;

    /// <summary>
    /// Position of the selected hero in whichever sorted list is current. The list-building methods
    /// overwrite it only when a Uid matches currentID, so with no match the previous value is kept.
    /// </summary>
    private int currentIndex;

    private RecruitHero currentHero;
    private DRecruitHero currentDHero;

    [HideInInspector]
    public bool heroWnd;

    /// <summary>
    /// Decides which list, which click handler and which tab switcher the shared handlers and the
    /// refresh methods use.
    /// </summary>
    public HeroSceneWnd.HeroWndType heroWndType = HeroSceneWnd.HeroWndType.Hero;

    private float moveTimeUI = 0.2f;

    public GameObject heroSkinPar;

    public GameObject heroMainPar;

    public GameObject skinBtn;

    public PUIWrapContent skinWrapContent;

    /// <summary>
    /// Hero id at index 0, followed by each distinct skin hero id linked to it; the skin strip
    /// shows one slot per entry.
    /// </summary>
    private List<int> skinHeroList = new List<int>();

    public HeroSkillWndComponent heroSkillwnd;

    public UI_HeroEquip heroEquip;

    public UI_HeroArtifactWnd heroArtifactWnd;

    public UI_HeroDetails heroDetailsWnd;
    public UI_HeroTalentWnd heroTalentWnd;

    public GameObject skillTypeBtn;

    public GameObject equipTypeBtn;

    public GameObject artifactBtn;

    public GameObject detailedBtn;

    public GameObject talentBtn;

    private int clickId;

    /// <summary>
    /// The skin that was worn when the skin list was built. On close it is compared with skinID to
    /// decide whether a wear request is needed.
    /// </summary>
    private int cSkinID;

    /// <summary>
    /// The skin currently previewed. It drives the checked frame in the skin strip and the buy
    /// button state.
    /// </summary>
    private int skinID;

    /// <summary>
    /// Listeners are wired once here, so the buttons must exist before Start runs.
    /// </summary>
    private void Start () {
        AddEventListener ();
    }

    private void Update () {

    }

    /// <summary>
    /// Entry for Hero mode. The int id is widened to ulong, and when it is not a key of HeroDataDic
    /// the player's mainRoleID is used instead, so the list search below looks for an owned Uid.
    /// </summary>
    public void TaskHeroAttribute (int currentID, int type) {
        heroWndType = HeroSceneWnd.HeroWndType.Hero;
        this.mainHeroWnd.gameObject.SetActive (true);
        this.currentID = (ulong) currentID;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
        if (heroProxy.HeroDataDic.ContainsKey ((ulong) currentID)) {
            this.currentID = (ulong) currentID;
        } else {
            this.currentID = playerProxy.mainRoleID;
        }

        //功能开启关闭
        if (playerProxy.level < int.Parse (DBStore.instance.getRoleBase (161).Value)) {
            artifactBtn.GetComponent<UI_TypeBtn> ().SetArrows (false);
        } else {
            artifactBtn.GetComponent<UI_TypeBtn> ().SetArrows (true);
        }

        ///****武将天赋 ***///

        talentBtn.GetComponent<UI_TypeBtn>().SetArrows(true);

        equipTypeBtn.GetComponent<UI_TypeBtn>().SetArrows(true); //装备强化 开始

        // Copies the dictionary values and sorts them with CommonDefine.SortHeroList. The strip
        // slots and every index-based lookup below depend on this order.
        sortHeroList = new List<RecruitHero> (heroProxy.HeroDataDic.Values);
        sortHeroList.Sort (CommonDefine.SortHeroList);

        // Must run before SelectHero, because it moves currentIndex to the position of currentID
        // in the freshly sorted list.
        NewShowHeroItem (sortHeroList);

        // Cast from int without a range check. A value with no case in SelectType changes type but
        // leaves the panels as they were.
        this.type = (HeroType) type;
        SelectHero (currentIndex, false);
        // Builds the skin list and shows or hides the skin button, using the hero's currently worn
        // SkinID as the starting skin.
        SelectHeroSkinList ((int) this.currentID, (int) heroProxy.GetRecruitHero (this.currentID).SkinID);

    }

    /// <summary>
    /// Orders heroes by the ItemSequence of their HeroDebris item, highest first. For example, with
    /// a at 5 and b at 2 the result is 2 - 5 = -3, so a sorts before b.
    /// </summary>
    private int SortDHero (DRecruitHero a, DRecruitHero b) {
        return DBStore.instance.getItem (b.HeroDebris.id).ItemSequence - DBStore.instance.getItem (a.HeroDebris.id).ItemSequence;
    }

    /// <summary>
    /// Entry for Details mode. Artifact and equipment arrows are switched off, and type is always
    /// forced to Detailed, so this mode opens on the details tab whatever tab was active before.
    /// </summary>
    public void TaskDHeroAttribute (ulong currentID) {
        heroWndType = HeroSceneWnd.HeroWndType.Details;
        this.currentID = currentID;

        artifactBtn.GetComponent<UI_TypeBtn> ().SetArrows (false);
        equipTypeBtn.GetComponent<UI_TypeBtn> ().SetArrows (false);
        ///****武将天赋 ***///
        talentBtn.GetComponent<UI_TypeBtn>().SetArrows(true);



        HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;

        // Values are copied out of DRecruitHeroDic before sorting, so the dictionary itself is not
        // reordered.
        sortDHeroList = new List<DRecruitHero> (heroProxy.DRecruitHeroDic.Values);
        sortDHeroList.Sort (new Comparison<DRecruitHero> (SortDHero));

        ShowDHeroItem (sortDHeroList);

        type = HeroType.Detailed;
        ShowDRecruitHero (currentIndex);
    }

    /// <summary>
    /// Reads silver and diamond from PlayerProxy into two labels. Both labels sit under a child
    /// named "Sliver" inside their own parent, and the "[b]" prefix is NGUI bold markup.
    /// </summary>
    private void ShowCurrency () {
        //更新货币类型
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
        UILabel sliverLb = PublicFunction.GetComponentByLocalPath<UILabel> (sliver.gameObject, "Sliver");
        UILabel diamondLb = PublicFunction.GetComponentByLocalPath<UILabel> (diamond.gameObject, "Sliver");

        sliverLb.text = string.Format ("[b]{0}", playerProxy.silver);
        diamondLb.text = string.Format ("[b]{0}", playerProxy.diamond);
    }

    private void MSGSliver (GameObject go) {
    }

    /**************** 英雄列表展示 *************************/

    private void NewShowHeroItem (List<RecruitHero> info) {

        // The last match wins. With no match, currentIndex keeps its old value and may then point
        // at a different hero.
        for (int i = 0; i < info.Count; i++) {
            if (info[i].Uid == currentID) {
                currentIndex = i;
            }
        }
        // Picks the first visible slot so the selected hero is in view. With 30 heroes and index
        // 25, lastIndex = 34 > 30 gives first = 20. With index 12, lastIndex = 21 gives first = 12. Any index of 9
        // or less gives first = 0.
        int lastIndex = currentIndex + 9;
        wrapContent.maxNum = info.Count;
        if (currentIndex > 9) {
            if (lastIndex > info.Count) {
                wrapContent.first = info.Count - 10;
            } else {
                wrapContent.first = currentIndex;
            }
        } else {
            wrapContent.first = 0;
        }
        // Callbacks are set before Reset so that the reset fills slots through InitHeroData and
        // routes clicks to MSGHeroItem.
        wrapContent.updateItemCallback = InitHeroData;
        wrapContent.clickCallback = MSGHeroItem;
        wrapContent.Reset (false);

        // Scrolling is switched on or off on each call, so entering a mode with a shorter or
        // longer list re-evaluates it.
        if (wrapContent.maxNum <= 9) {
            wrapContent.transform.parent.GetComponent<UIScrollView> ().enabled = false;
        } else {
            wrapContent.transform.parent.GetComponent<UIScrollView> ().enabled = true;
        }

    }



    /// <summary>
    /// Same windowing as NewShowHeroItem, applied to the D list. It swaps the shared wrapContent's
    /// callbacks to the D handlers, so the strip serves whichever mode was entered last.
    /// </summary>
    private void ShowDHeroItem (List<DRecruitHero> info) {
        for (int i = 0; i < info.Count; i++) {
            if (info[i].Uid == currentID) {
                currentIndex = i;
            }
        }

        int lastIndex = currentIndex + 9;
        wrapContent.maxNum = info.Count;
        if (currentIndex > 9) {
            if (lastIndex > info.Count) {
                wrapContent.first = info.Count - 10;
            } else {
                wrapContent.first = currentIndex;
            }
        } else {
            wrapContent.first = 0;
        }
        wrapContent.updateItemCallback = InitDHeroData;
        wrapContent.clickCallback = MSGDHeroItem;
        wrapContent.Reset (false);

        if (wrapContent.maxNum <= 9) {
            wrapContent.transform.parent.GetComponent<UIScrollView> ().enabled = false;
        } else {
            wrapContent.transform.parent.GetComponent<UIScrollView> ().enabled = true;
        }

    }

    /// <summary>
    /// Fills one recycled slot. The slot is renamed to its list index so that click handlers can
    /// read the index back from the icon's parent.
    /// </summary>
    private void InitHeroData (GameObject item, int index) {
        item.name = index.ToString ();
        Transform itemTr = item.GetComponent<Transform> ();

        GameObject iconBox = null;
        bool hasC = false;

        RecruitHero info = sortHeroList[index];

        // An existing "BtnIcon" child is reused. Otherwise the resource manager is called with a
        // null object, and the result is reparented under the slot below.
        for (int j = 0; j < itemTr.childCount; j++) {
            GameObject wnd = itemTr.GetChild (j).gameObject;
            if (wnd.name == "BtnIcon") {
                // The icon is keyed by SkinID, so the strip shows the skin the hero currently
                // wears.
                iconBox = Game.GetResourceManager ().GetIconByKey (wnd, (int) info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                hasC = true;
            }
        }
        if (!hasC) {
            iconBox = Game.GetResourceManager ().GetIconByKey (iconBox, (int) info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }

        // Calls on UIIconManager set level, frame, awake, arms, ids, star and the upgrade badge,
        // overwriting whatever a recycled slot showed for an earlier hero.
        iconBox.GetComponent<UIIconManager> ().SetPlayerIcon ((int) info.SkinID, CampProxy.mLastSelfRank);

        iconBox.transform.parent = item.transform;
        iconBox.transform.localPosition = Vector3.zero;

        iconBox.name = "BtnIcon";

        iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (false);
        iconBox.GetComponent<UIIconManager> ().SetNewHeroLv ((int) info.Level);
        iconBox.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int) info.EvolutionID);
        iconBox.GetComponent<UIIconManager> ().SetHeroAwake (info.HeroTalentData.AwakeLevel);
        iconBox.GetComponent<UIIconManager> ().SetArmsIcon ((int) info.Uid, info.GetHeroArms.GetLevel);
        iconBox.GetComponent<UIIconManager> ().uid = info.Uid;
        iconBox.GetComponent<UIIconManager> ().tid = info.HeroDB.HeroID;
        iconBox.GetComponent<UIIconManager> ().ShowIfBattle (false);
        iconBox.GetComponent<UIIconManager> ().SetStar ((int) info.Star, false);
        iconBox.GetComponent<UIIconManager> ().ShowUpgradeSp (info.IsShowHeroPrompt ());

        // The drag component is added only once, so that dragging an icon scrolls the strip
        // instead of being swallowed by the icon.
        if (iconBox.GetComponent<UIDragScrollView> () == null) {
            iconBox.AddComponent<UIDragScrollView> ();
        }

        // Slots are recycled, so both branches must set the frame and the scale: 0.9 for the
        // selected hero, 0.8 for the rest.
        if (index == currentIndex) {
            iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (true);
            iconBox.transform.localScale = Vector3.one * 0.9f;
        } else {
            iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (false);
            iconBox.transform.localScale = Vector3.one * 0.8f;
        }

        // The handler is bound to the icon, and MSGHeroItem parses the parent slot's name to find
        // the index.
        UIEventListener.Get (iconBox).onClick = MSGHeroItem;
    }

    /// <summary>
    /// D-mode slot filler. Its icon is keyed by HeroDB.HeroID rather than a skin, awake and arms
    /// level are fixed at 0, the star comes from StartStar, and every slot uses scale 0.8.
    /// </summary>
    private void InitDHeroData (GameObject item, int index) {
        item.name = index.ToString ();
        Transform itemTr = item.GetComponent<Transform> ();

        GameObject iconBox = null;
        bool hasC = false;

        DRecruitHero info = sortDHeroList[index];

        for (int j = 0; j < itemTr.childCount; j++) {
            GameObject wnd = itemTr.GetChild (j).gameObject;
            if (wnd.name == "BtnIcon") {
                iconBox = Game.GetResourceManager ().GetIconByKey (wnd, info.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
                hasC = true;
            }
        }

        if (!hasC) {
            iconBox = Game.GetResourceManager ().GetIconByKey (iconBox, info.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
        }

        iconBox.transform.parent = item.transform;
        iconBox.transform.localPosition = Vector3.zero;

        iconBox.name = "BtnIcon";
        iconBox.transform.localScale = Vector3.one * 0.8f;
        iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (false);

        iconBox.GetComponent<UIIconManager> ().SetNewHeroLv ((int) info.Level);
        iconBox.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int) info.EvolutionID);
        iconBox.GetComponent<UIIconManager> ().SetHeroAwake (0);
        iconBox.GetComponent<UIIconManager> ().SetArmsIcon ((int) info.Uid, 0);

        iconBox.GetComponent<UIIconManager> ().uid = info.Uid;
        iconBox.GetComponent<UIIconManager> ().tid = info.HeroDB.HeroID;
        iconBox.GetComponent<UIIconManager> ().ShowIfBattle (false);
        iconBox.GetComponent<UIIconManager> ().SetStar (info.HeroDB.StartStar, false);

        if (iconBox.GetComponent<UIDragScrollView> () == null) {
            iconBox.AddComponent<UIDragScrollView> ();
        }

        if (index == currentIndex) {
            iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (true);
        } else {
            iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (false);
        }

        UIEventListener.Get (iconBox).onClick = MSGDHeroItem;
    }

    /// <summary>
    /// Returns info.HeroUpStarBl unchanged.
    /// </summary>
    private bool IfUpgrade (RecruitHero info) {
        bool canUpgrade = false;
        if (info.HeroUpStarBl) {
            canUpgrade = true;
        }

        return canUpgrade;
    }

    /// <summary>
    /// Reads the hero at index. refreshBl chooses RefreshCurrentHero for an in-place update or
    /// SetCurrentHero for a first show, and the same flag tells SelectType whether to refresh or
    /// re-init the skill panel. Currency and tab prompt dots follow.
    /// </summary>
    private void SelectHero (int index, bool refreshBl = false) {
        currentHero = sortHeroList[index];
        if (refreshBl) {
            RefreshCurrentHero (currentHero);
        } else {
            SetCurrentHero (currentHero);
        }
        ShowCurrency ();
        SelectType (type, refreshBl);
        ShowTypeBtn ();
    }

    /// <summary>
    /// D-mode selection: summary panel, active tab, then currency. The tab prompt dots are left as
    /// they are.
    /// </summary>
    private void ShowDRecruitHero (int index) {
        currentDHero = sortDHeroList[index];
        ShowDHero (currentDHero);
        SelectDheroType (type);
        ShowCurrency ();
    }

    /// <summary>
    /// Re-selects the hero at currentIndex and passes refreshBl through to SelectHero.
    /// </summary>
    private void RefreshHero (int index, bool refreshBl = false) {
        RecruitHero info = sortHeroList[index];
        SelectHero (currentIndex, refreshBl);
    }

    /// <summary>
    /// Builds summary data for an update. For example, an exp of 450 of 1000 gives expRatio = 0.45 and the
    /// label "45%", while 999 of 1000 truncates to "99%". The float division does not throw when
    /// HeroExpMax is 0.
    /// </summary>
    private void RefreshCurrentHero (RecruitHero info) {
        CurrentHeroData heroData = new CurrentHeroData ();

        MountProxy mountProxy = Facade.Instance.RetrieveProxy (MountProxy.NAME) as MountProxy;

        float expRatio = ((float) info.HeroCurExp) / (float) info.HeroExpMax;

        heroData.expLab = ((int) (expRatio * 100)).ToString () + "%";
        heroData.expSpr = expRatio;

        heroData.fighting = info.MaxFight;
        heroData.grade = info.Grade;
        heroData.lv = (int) info.Level;
        heroData.moder = info.HeroDB.Model;

        // When no evolution-colour row exists, heroData.name stays unset. Otherwise a non-empty
        // Addition is appended as "Name +Addition" before colouring.
        HeroEvolutionColor dc = DBStore.instance.getHeroEvolutionColor (info.HeroEvolution.EvolutionLv);
        string strheroname = Game.GetLanguageByKey (info.NAMEID);

        if (dc != null) {
            if (!string.IsNullOrEmpty (dc.Addition)) {
                strheroname = string.Format ("{0} +{1}", strheroname, dc.Addition);
            }

            heroData.name = CommonDefine.NameColor (dc.Color, strheroname);
        }
        // The first entry of the jobIcon array is used as the profession sprite.
        heroData.profession = CommonDefine.jobIcon (info.HeroDB.Job) [0];
        heroData.star = info.Star;
        heroData.id = (int) info.SkinID;
        heroData.is_leader = false;
        heroData.curExp = info.HeroCurExp;
        heroData.curExpMax = info.HeroExpMax;

        currentHeroInfo.RefreshHeroData (heroData);
    }

    /// <summary>
    /// Same as RefreshCurrentHero, except that model and job come from the Hero row for SkinID so
    /// the model matches the worn skin. With no row it returns before SetHeroData, and the panel
    /// keeps its previous hero.
    /// </summary>
    private void SetCurrentHero (RecruitHero info) {
        CurrentHeroData heroData = new CurrentHeroData ();

        MountProxy mountProxy = Facade.Instance.RetrieveProxy (MountProxy.NAME) as MountProxy;
        float expRatio = ((float) info.HeroCurExp) / (float) info.HeroExpMax;

        heroData.expLab = ((int) (expRatio * 100)).ToString () + "%";
        heroData.expSpr = expRatio;
        heroData.fighting = info.MaxFight;
        heroData.grade = info.Grade;
        heroData.lv = (int) info.Level;
        Hero rcti = DBStore.instance.getHero ((int) info.SkinID);
        if (rcti == null) {
            return;
        }
        heroData.moder = rcti.Model;

        HeroEvolutionColor dc = DBStore.instance.getHeroEvolutionColor (info.HeroEvolution.EvolutionLv);
        string strheroname = Game.GetLanguageByKey (info.NAMEID);

        if (dc != null) {
            if (!string.IsNullOrEmpty (dc.Addition)) {
                strheroname = string.Format ("{0} +{1}", strheroname, dc.Addition);
            }

            heroData.name = CommonDefine.NameColor (dc.Color, strheroname);
        }
        heroData.profession = CommonDefine.jobIcon (rcti.Job) [0];
        heroData.star = info.Star;
        heroData.id = (int) info.Uid;
        heroData.is_leader = false;
        heroData.curExp = info.HeroCurExp;
        heroData.curExpMax = info.HeroExpMax;

        currentHeroInfo.SetHeroData (heroData);
    }

    /// <summary>
    /// D-mode update. The name is coloured with colour 0, the id is the Uid rather than a skin id,
    /// and a missing HeroDB returns without touching the panel.
    /// </summary>
    private void RefreshCurrentDHero (DRecruitHero info) {
        CurrentHeroData heroData = new CurrentHeroData ();

        heroData.grade = info.Grade;
        heroData.lv = (int) info.Level;
        Hero rcti = info.HeroDB;
        if (rcti == null) {
            return;
        }
        heroData.moder = rcti.Model;
        heroData.name = CommonDefine.NameColor (0, Game.GetLanguageByKey (info.NAMEID));
        heroData.profession = CommonDefine.jobIcon (rcti.Job) [0];
        heroData.star = info.Star;
        heroData.id = (int) info.Uid;
        heroData.is_leader = false;
        heroData.curExp = info.HeroCurExp;
        heroData.curExpMax = info.HeroExpMax;
        currentHeroInfo.RefreshDHero (heroData);
    }

    /// <summary>
    /// Builds the same data as RefreshCurrentDHero but hands it to ShowDHero, the first-show path
    /// of the panel.
    /// </summary>
    private void ShowDHero (DRecruitHero info) {
        CurrentHeroData heroData = new CurrentHeroData ();

        heroData.grade = info.Grade;
        heroData.lv = (int) info.Level;
        Hero rcti = info.HeroDB;
        if (rcti == null) {
            return;
        }
        heroData.moder = rcti.Model;
        heroData.name = CommonDefine.NameColor (0, Game.GetLanguageByKey (info.NAMEID));
        heroData.profession = CommonDefine.jobIcon (rcti.Job) [0];
        heroData.star = info.Star;
        heroData.id = (int) info.Uid;
        heroData.is_leader = false;
        heroData.curExp = info.HeroCurExp;
        heroData.curExpMax = info.HeroExpMax;

        currentHeroInfo.ShowDHero (heroData);
    }

    /// <summary>
    /// Resets to the skill tab. SelectType first re-inits the skill panel, SelectHero then runs it
    /// again with refreshBl, and RefreshCurrentHero rewrites the summary panel for the hero at
    /// currentIndex last.
    /// </summary>
    public void RefreshHeroAttribute (Dictionary<ulong, RecruitHero> infos, int typebtn, bool refreshBl = false) {
        type = HeroType.Skill;

        wrapContent.RefreshList ();

        Transform item = wrapContent.GetComponent<Transform> ();

        SelectType (type, false);
        SelectHero (currentIndex, refreshBl);

        RefreshCurrentHero (sortHeroList[currentIndex]);
    }

    /// <summary>
    /// Dispatches on heroWndType. Hero mode redraws the strip and refreshes the hero in place,
    /// while Details mode only updates the summary panel from sortDHeroList.
    /// </summary>
    public void RefreshHeroAttrubuteWnd () {
        if (heroWndType == HeroSceneWnd.HeroWndType.Hero) {
            wrapContent.RefreshList ();
            RefreshHero (currentIndex, true);
        }

        if (heroWndType == HeroSceneWnd.HeroWndType.Details) {
            currentDHero = sortDHeroList[currentIndex];
            RefreshCurrentDHero (currentDHero);
        }

    }

    /// <summary>
    /// Reloads the hero, then updates the single artifact icon at pos. The order matters because
    /// RefreshHero re-inits the artifact tab when it is active.
    /// </summary>
    public void RefreshHeroArtifactItem (int pos) {
        wrapContent.RefreshList ();
        RefreshHero (currentIndex, true);
        heroArtifactWnd.RefreshIcon (pos);
    }

    public void RefreshHeroArtifact () {
        wrapContent.RefreshList ();
        RefreshHero (currentIndex, true);
        heroArtifactWnd.RefreshIcon ();
    }

    /*********************** 主界面右半边   技能装备等 *******************************/

    private void AddEventListener () {
        // All tab buttons share MSGHeroTypeBtn, which reads the target tab from each button's
        // UI_TypeBtn.type.
        UIEventListener.Get (fettersBtn).onClick = MSGHeroFettersWnd;
        UIEventListener.Get (heroJobTipsBtn).onClick = MSGShowHeroJobTipsWnd;
        UIEventListener.Get (heroDetailedBtn).onClick = MSGShowHeroDetailedWnd;

        UIEventListener.Get (skillTypeBtn).onClick = MSGHeroTypeBtn;
        UIEventListener.Get (equipTypeBtn).onClick = MSGHeroTypeBtn;
        UIEventListener.Get (artifactBtn).onClick = MSGHeroTypeBtn;
        UIEventListener.Get (talentBtn).onClick = MSGHeroTypeBtn;
        UIEventListener.Get (detailedBtn).onClick = MSGHeroTypeBtn;
    }

    /// <summary>
    /// Opens the fetters window for currentID on the top UI layer.
    /// </summary>
    private void MSGHeroFettersWnd (GameObject go) {
        Game.GetUIManager ().OpenWnd (HeroFettersWnd.NAME, true, true, currentID, EUILayer.MaxLayer);
    }

    private void MSGShowHeroJobTipsWnd (GameObject go) {
        Game.GetAudioManager ().PlayUIAudio (1001, 0);
    }

    private void MSGShowHeroDetailedWnd (GameObject go) {
        Game.GetAudioManager ().PlayUIAudio (1001, 0);
        // The Uid of the hero at currentIndex is narrowed to int for the window argument.
        Game.GetUIManager ().OpenWnd (HeroDetailedWnd.NAME, true, false, (int)sortHeroList[currentIndex].Uid, EUILayer.MaxLayer);


    }

    /// <summary>
    /// Routes the tab click by mode. An object without UI_TypeBtn is ignored, and in Details mode
    /// the artifact and equipment types have no case in SelectDheroType, so nothing is shown for
    /// them.
    /// </summary>
    private void MSGHeroTypeBtn (GameObject go) {
        Game.GetAudioManager().PlayUIAudio(700038, 0);
        if (go.GetComponent<UI_TypeBtn> () != null) {
            if (heroWndType == HeroSceneWnd.HeroWndType.Details) {
                SelectDheroType (go.GetComponent<UI_TypeBtn> ().type);
            } else {
                SelectType (go.GetComponent<UI_TypeBtn> ().type);
            }
        }
    }

    /// <summary>
    /// Selected look: sprite "_Tap", depth 5, icon at y 57 scaled 1.1, label shown. Unselected
    /// look: "_Tap2", depth 3, icon at y 35 scaled 0.8, label hidden. MakePixelPerfect runs last so
    /// the widget resizes to the newly set sprite.
    /// </summary>
    private void SetEquipBtn (bool bl) {
        if (bl) {
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap";
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.depth = 5;
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one;
            equipTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 57, 0);
            equipTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 1.1f;
            equipTypeBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (true);
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
        } else {
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.depth = 3;
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one;
            equipTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 35, 0);
            equipTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 0.8f;
            equipTypeBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (false);
            equipTypeBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
        }
    }
    /// <summary>
    /// Same two looks as SetEquipBtn, except that the unselected background is also scaled to 0.9.
    /// </summary>
    private void SetDetailsBtn (bool bl) {
        if (bl) {
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap";
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.depth = 5;
            detailedBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 57, 0);
            detailedBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 1.1f;
            detailedBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (true);
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one;
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
        } else {
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.depth = 3;

            detailedBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 35, 0);
            detailedBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (false);
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one * 0.9f;
            detailedBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 0.8f;
            detailedBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
        }
    }

    /// <summary>
    /// Same two looks as SetDetailsBtn, including the 0.9 unselected background scale.
    /// </summary>
    private void SetTalentBtn(bool bl)
    {
        if (bl)
        {
            talentBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap";
            talentBtn.GetComponent<UI_TypeBtn>().bg.depth = 5;
            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 57, 0);
            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 1.1f;
            talentBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(true);
            talentBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            talentBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
        else
        {
            talentBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            talentBtn.GetComponent<UI_TypeBtn>().bg.depth = 3;

            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 35, 0);
            talentBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(false);
            talentBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one * 0.9f;
            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 0.8f;
            talentBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Same two looks as SetEquipBtn; the background stays at full scale in both states.
    /// </summary>
    private void SetSkillBtn (bool bl) {
        if (bl) {
            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap";
            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.depth = 5;

            skillTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 57, 0);
            skillTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 1.1f;
            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one;
            skillTypeBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (true);
            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
        } else {
            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.depth = 3;
            skillTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 35, 0);

            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one;
            skillTypeBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 0.8f;
            skillTypeBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (false);
            skillTypeBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
        }
    }

    /// <summary>
    /// Shows a red-dot prompt on each tab from the selected hero's own checks. The skill dot also
    /// needs the hero-skill system switch, and the detail tab has no prompt. currentHero must
    /// already be set.
    /// </summary>
    private void ShowTypeBtn () {
        UISprite skillSprite = PublicFunction.GetComponentByLocalPath<UISprite> (skillTypeBtn, "Prompt");
        UISprite equipSprite = PublicFunction.GetComponentByLocalPath<UISprite> (equipTypeBtn, "Prompt");
        UISprite artifactSprite = PublicFunction.GetComponentByLocalPath<UISprite> (artifactBtn, "Prompt");
        UISprite talentSprite = PublicFunction.GetComponentByLocalPath<UISprite>(talentBtn, "Prompt");
        talentSprite.gameObject.SetActive(currentHero.HeroAwakeUpgrade());
        skillSprite.gameObject.SetActive (currentHero.HeroSkillUpgrade () && CommonDefine.SytemBtnType (UpdateSytemType.UP_HERO_SKILL));
        equipSprite.gameObject.SetActive (currentHero.HeroEvolutionBl || currentHero.ShowHeroEquip ());
        artifactSprite.gameObject.SetActive (currentHero.IsArtifactEquip () || currentHero.IsArtifactPlate () || currentHero.IsArtifactStar ());
    }

    /// <summary>
    /// Same two looks as SetEquipBtn; here the label is toggled after MakePixelPerfect instead of
    /// before.
    /// </summary>
    private void SetArtifactBtn (bool bl) {
        if (bl) {
            artifactBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap";

            artifactBtn.GetComponent<UI_TypeBtn> ().bg.depth = 5;

            artifactBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one;
            artifactBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 57, 0);
            artifactBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 1.1f;
            artifactBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (true);
            artifactBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
        } else {
            artifactBtn.GetComponent<UI_TypeBtn> ().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            artifactBtn.GetComponent<UI_TypeBtn> ().bg.depth = 3;

            artifactBtn.GetComponent<UI_TypeBtn> ().icon.transform.localPosition = new Vector3 (0, 35, 0);
            artifactBtn.GetComponent<UI_TypeBtn> ().bg.transform.localScale = Vector3.one;
            artifactBtn.GetComponent<UI_TypeBtn> ().icon.transform.localScale = Vector3.one * 0.8f;
            artifactBtn.GetComponent<UI_TypeBtn> ().bg.MakePixelPerfect ();
            artifactBtn.GetComponent<UI_TypeBtn> ().lb.gameObject.SetActive (false);
        }
    }
    /// <summary>
    /// Each case hides the other four panels, shows one, fills it from currentHero and sets all
    /// five button looks. Upgrade, Exceed and Soul have no case, so for them only type changes.
    /// </summary>
    public void SelectType (HeroType sum, bool refreshBl = false) {
        type = sum;
        switch (sum) {
            case HeroType.Artifact:
                heroEquip.gameObject.SetActive (false);
                heroSkillwnd.gameObject.SetActive (false);
                heroArtifactWnd.gameObject.SetActive (true);
                heroDetailsWnd.gameObject.SetActive (false);
                heroTalentWnd.gameObject.SetActive(false);

                heroArtifactWnd.Init (currentHero);

                SetArtifactBtn (true);
                SetSkillBtn (false);
                SetEquipBtn (false);
                SetDetailsBtn (false);
                SetTalentBtn(false);
                break;
            case HeroType.Skill:
                heroArtifactWnd.gameObject.SetActive (false);
                heroEquip.gameObject.SetActive (false);
                heroSkillwnd.gameObject.SetActive (true);
                heroDetailsWnd.gameObject.SetActive (false);
                heroTalentWnd.gameObject.SetActive(false);
                // With refreshBl the open skill panel only reloads its list. Otherwise it is
                // re-initialised with the hero's Uid narrowed to int.
                if (refreshBl) {
                    heroSkillwnd.RefreshHeroSkill (currentHero.HeroSkillList);
                } else {
                    heroSkillwnd.InitHeroSkill (currentHero.HeroSkillList, (int) currentHero.Uid);
                }

                SetArtifactBtn (false);
                SetSkillBtn (true);
                SetDetailsBtn (false);
                SetEquipBtn (false);
                SetTalentBtn(false);
                break;
            case HeroType.Equip:
                // InitEquip runs before the panel is activated, unlike the other tabs, which
                // activate first.
                heroEquip.InitEquip (currentHero);
                heroArtifactWnd.gameObject.SetActive (false);
                heroSkillwnd.gameObject.SetActive (false);
                heroEquip.gameObject.SetActive (true);
                heroDetailsWnd.gameObject.SetActive (false);
                heroTalentWnd.gameObject.SetActive(false);

                SetArtifactBtn (false);
                SetSkillBtn (false);
                SetDetailsBtn (false);
                SetEquipBtn (true);
                SetTalentBtn(false);
                break;
            case HeroType.Detailed:
                heroArtifactWnd.gameObject.SetActive (false);
                heroSkillwnd.gameObject.SetActive (false);
                heroDetailsWnd.gameObject.SetActive (true);
                heroEquip.gameObject.SetActive (false);
                heroTalentWnd.gameObject.SetActive(false);

                heroDetailsWnd.Init (currentHero);

                SetArtifactBtn (false);
                SetSkillBtn (false);
                SetEquipBtn (false);
                SetDetailsBtn (true);
                SetTalentBtn(false);
                break;
            //武将天赋 
            case HeroType.Talent:
                heroArtifactWnd.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroDetailsWnd.gameObject.SetActive(false);
                heroEquip.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(true);

                heroTalentWnd.Init(currentHero);

                SetArtifactBtn(false);
                SetSkillBtn(false);
                SetEquipBtn(false);
                SetDetailsBtn(false);
                SetTalentBtn(true);
                break;
        }
    }

    /// <summary>
    /// D-mode tab switcher. Only Skill, Detailed and Talent have cases, and each fills its panel
    /// from currentDHero. Any other value changes type but leaves the panels as they were.
    /// </summary>
    private void SelectDheroType (HeroType sum) {
        type = sum;
        switch (sum) {
            case HeroType.Skill:
                heroArtifactWnd.gameObject.SetActive (false);
                heroEquip.gameObject.SetActive (false);
                heroSkillwnd.gameObject.SetActive (true);
                heroDetailsWnd.gameObject.SetActive (false);
                heroTalentWnd.gameObject.SetActive(false);

                heroSkillwnd.InitDHeroSkill (currentDHero.HeroSkillList, (int) currentDHero.Uid);

                SetArtifactBtn (false);
                SetSkillBtn (true);
                SetDetailsBtn (false);
                SetEquipBtn (false);
                SetTalentBtn(false);
                break;
            case HeroType.Detailed:
                heroArtifactWnd.gameObject.SetActive (false);
                heroSkillwnd.gameObject.SetActive (false);
                heroDetailsWnd.gameObject.SetActive (true);
                heroEquip.gameObject.SetActive (false);
                heroTalentWnd.gameObject.SetActive(false);
                heroDetailsWnd.InitDHero (currentDHero);

                SetArtifactBtn (false);
                SetSkillBtn (false);
                SetEquipBtn (false);
                SetDetailsBtn (true);
                SetTalentBtn(false);
                break;
            //武将天赋 
            case HeroType.Talent:
                heroArtifactWnd.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroDetailsWnd.gameObject.SetActive(false);
                heroEquip.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(true);

                heroTalentWnd.Init(currentDHero);

                SetArtifactBtn(false);
                SetSkillBtn(false);
                SetEquipBtn(false);
                SetDetailsBtn(false);
                SetTalentBtn(true);
                break;
        }
    }

    /************** 换皮肤 ***************/
    public void RefreshHeroSkin () {
        // Re-selects the current hero so a newly worn skin reaches the summary panel and the
        // strip, then rebuilds the skin list from the hero's SkinID as stored in sortHeroList.
        SelectHero (currentIndex, false);

        wrapContent.RefreshList ();
        currentHeroInfo.fight = 0;
        SelectHeroSkinList ((int) currentID, (int) sortHeroList[currentIndex].SkinID);
    }

    private void MSGHeroItem (GameObject go) {
        // The index comes from the slot name that InitHeroData set. Clicking the already selected
        // hero does nothing.
        int index = int.Parse (go.transform.parent.gameObject.name);
        if (index != currentIndex) {
            // currentIndex and currentID change before SelectHero and RefreshList, so the redrawn
            // slots move the checked frame to the new hero.
            currentIndex = index;
            currentID = sortHeroList[currentIndex].Uid;
            currentHeroInfo.fight = 0;

            SelectHero (currentIndex, false);
            wrapContent.RefreshList ();
            SelectHeroSkinList ((int) currentID, (int) sortHeroList[currentIndex].SkinID);
            // Any open fetter-activation window is closed, because it belonged to the previous
            // hero.
            Game.GetUIManager ().CloseWnd (ActivateHeroFetterWnd.NAME, false);
        }

    }

    /// <summary>
    /// D-mode click. It mirrors MSGHeroItem but has no skin list and leaves other windows open.
    /// </summary>
    private void MSGDHeroItem (GameObject go) {
        int index = int.Parse (go.transform.parent.gameObject.name);
        if (index != currentIndex) {
            currentIndex = index;
            currentID = sortDHeroList[currentIndex].Uid;
            currentHeroInfo.fight = 0;

            ShowDRecruitHero (currentIndex);

            wrapContent.RefreshList ();
        }

    }

    /******** 换皮肤界面 ************/

    private void SelectHeroSkinList (int heroID, int skinID) {
        // Both cSkinID and skinID start at the worn skin. The list starts with the hero id itself,
        // then adds each distinct SkinHeroID from HeroSkin rows whose HeroID matches. For example,
        // hero 7 with rows giving 70, 71 and 70 yields [7, 70, 71].
        cSkinID = skinID;
        this.skinID = skinID;
        skinHeroList = new List<int> ();
        skinHeroList.Add (heroID);

        foreach (KeyValuePair<int, HeroSkin> kp in DBStore.instance.HeroSkinDic ()) {
            if (kp.Value.HeroID == heroID) {
                if (!skinHeroList.Contains (kp.Value.SkinHeroID)) {
                    skinHeroList.Add (kp.Value.SkinHeroID);
                }
            }
        }

        // The skin button appears only when at least one alternative exists. Its click requests
        // fashion info for currentID as it stands at click time.
        if (skinHeroList.Count > 1) {
            skinBtn.SetActive (true);
            UIEventListener.Get (skinBtn).onClick = delegate (GameObject go) {
                HeroProxy.SendReqHeroFashionInfo ((uint) currentID);
            };
        } else {
            skinBtn.SetActive (false);
        }

    }

    /// <summary>
    /// Swaps the main panel for the skin panel and fills the skin strip from its first slot. The
    /// close handler is replaced on each call, and the worn skin is previewed at the end.
    /// </summary>
    public void ShowSkinHero () {
        heroMainPar.SetActive (false);
        heroSkinPar.SetActive (true);

        skinWrapContent.maxNum = skinHeroList.Count;
        skinWrapContent.first = 0;
        skinWrapContent.updateItemCallback = InitHeroSkinData;
        skinWrapContent.Reset (false);

        // The close handler reads skinID and cSkinID at click time, so it acts on the last skin
        // previewed.
        GameObject closeBtn = PublicFunction.GetComponentByLocalPath<Transform> (heroSkinPar, "CloseBtn").gameObject;
        UIEventListener.Get (closeBtn).onClick = delegate (GameObject go) {
            heroMainPar.SetActive (true);
            heroSkinPar.SetActive (false);
            HeroProxy heroProxy1 = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
            NGAckFashionBuyInfo info = heroProxy1.FashionBuyInfo;
            // On the base look, a wear request is sent only if it differs from the skin worn at
            // open; otherwise the hero is re-selected.
            if (skinID == (int) currentID) {
                if (skinID != cSkinID) {
                    HeroProxy.SendReqWearHeroFashion ((uint) currentID, (uint) skinID);
                } else {
                    RefreshHeroSkin ();
                }
            } else {
                // For any other skin, vecFashionHas is searched for it. When it is listed and the
                // skin changed, the wear request is sent; otherwise RefreshHeroSkin runs once. An
                // empty list also calls RefreshHeroSkin.
                if (info.vecFashionHas.Count > 0) {
                    bool owned = false;
                    for (int i = 0; i < info.vecFashionHas.Count; i++) {
                        if (info.vecFashionHas[i].dwFashionId == skinID) {
                            owned = true;
                        }
                    }
                    if (skinID != cSkinID && owned) {
                        HeroProxy.SendReqWearHeroFashion ((uint) currentID, (uint) skinID);
                    } else {
                        RefreshHeroSkin ();
                    }

                } else {
                    RefreshHeroSkin ();
                }
            }

        };

        MSGHeroSkin (skinID);
    }
    /// <summary>
    /// Redraws the buy button after the fashion data changes. A skin counts as owned when
    /// vecFashionHas lists it or when it is the base look, and then the button hides. A
    /// notification carrying a localised message is sent at the end either way.
    /// </summary>
    public void RefreshSkinHero () {
        skinWrapContent.RefreshList ();
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
        NGAckFashionBuyInfo info = heroProxy.FashionBuyInfo;
        bool isSkin = false;
        GameObject btn = PublicFunction.GetComponentByLocalPath<Transform> (heroSkinPar, "BuyBtn").gameObject;
        for (int i = 0; i < info.vecFashionHas.Count; i++) {
            if (info.vecFashionHas[i].dwFashionId == skinID) {
                isSkin = true;
            }
        }
        if (skinID == (int) currentID) {
            isSkin = true;
        }
        if (isSkin) {
            btn.SetActive (false);
        } else {
            // The price is the count of the first cost entry of the matching fashion info, or 0
            // when the cost list is empty. With no matching info the label keeps its old text.
            UILabel priceLabel = PublicFunction.GetComponentByLocalPath<UILabel> (btn, "Sum");
            sHeroFashionInfo fashionInfo = new sHeroFashionInfo ();
            for (int i = 0; i < info.vecHeroFashionInfo.Count; i++) {
                if (info.vecHeroFashionInfo[i].dwFashionHeroId == skinID) {
                    fashionInfo = info.vecHeroFashionInfo[i];
                    if (info.vecHeroFashionInfo[i].vecCost.Count > 0) {
                        priceLabel.text = string.Format ("[b]{0}", info.vecHeroFashionInfo[i].vecCost[0].count);
                    } else {
                        priceLabel.text = string.Format ("[b]{0}", 0);
                    }
                }
            }
            // The closure captures fashionInfo, so with no match the request carries the key of
            // the freshly constructed default object.
            UIEventListener.Get (btn).onClick = delegate (GameObject go) {
                HeroProxy.SendReqBuyHeroFashion ((uint) currentID, fashionInfo.dwPrimaryKey);
            };
            btn.SetActive (true);
        }
        Facade.Instance.SendNotification (1114117, Game.GetLanguageByKey ("HeroUI000086"));
    }
    /// <summary>
    /// Previews one skin. skinID is set first so that the RefreshList at the end moves the checked
    /// frame. The name and model come from the Hero row for that id.
    /// </summary>
    private void MSGHeroSkin (int skinID) {
        this.skinID = skinID;
        Hero skinHero = DBStore.instance.getHero (skinID);
        UILabel heroName = PublicFunction.GetComponentByLocalPath<UILabel> (heroSkinPar, "Name/Label");
        heroName.text = Game.GetLanguageByKey (skinHero.NameID);
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
        RecruitHero recruit = heroProxy.GetRecruitHero (currentID);
        NGAckFashionBuyInfo info = heroProxy.FashionBuyInfo;
        bool isSkin = false;
        GameObject btn = PublicFunction.GetComponentByLocalPath<Transform> (heroSkinPar, "BuyBtn").gameObject;
        currentHeroInfo.ShowSkinModel (skinID);
        for (int i = 0; i < info.vecFashionHas.Count; i++) {
            if (info.vecFashionHas[i].dwFashionId == skinID) {
                isSkin = true;
            }
        }
        // The base look never needs buying, so it is treated as owned.
        if (skinID == (int) currentID) {
            isSkin = true;
        }
        if (isSkin) {
            btn.SetActive (false);
        } else {
            UILabel priceLabel = PublicFunction.GetComponentByLocalPath<UILabel> (btn, "Sum");
            sHeroFashionInfo fashionInfo = new sHeroFashionInfo ();
            for (int i = 0; i < info.vecHeroFashionInfo.Count; i++) {
                if (info.vecHeroFashionInfo[i].dwFashionHeroId == skinID) {
                    fashionInfo = info.vecHeroFashionInfo[i];
                    if (info.vecHeroFashionInfo[i].vecCost.Count > 0) {
                        priceLabel.text = string.Format ("[b]{0}", info.vecHeroFashionInfo[i].vecCost[0].count);
                    } else {
                        priceLabel.text = string.Format ("[b]{0}", 0);
                    }
                }
            }
            UIEventListener.Get (btn).onClick = delegate (GameObject go) {
                HeroProxy.SendReqBuyHeroFashion ((uint) currentID, fashionInfo.dwPrimaryKey);
            };
            btn.SetActive (true);
        }
        skinWrapContent.RefreshList ();
    }

    /// <summary>
    /// Fills a skin slot. The icon is keyed by the Hero row's HeroID for this list entry, the scale
    /// is fixed at 0.8, and the checked frame marks the entry equal to skinID.
    /// </summary>
    private void InitHeroSkinData (GameObject item, int index) {
        item.name = index.ToString ();
        Transform itemTr = item.GetComponent<Transform> ();

        GameObject iconBox = null;
        bool hasC = false;

        int id = skinHeroList[index];
        Hero heroResource = DBStore.instance.getHero (id);

        for (int j = 0; j < itemTr.childCount; j++) {
            GameObject wnd = itemTr.GetChild (j).gameObject;
            if (wnd.name == "BtnIcon") {
                iconBox = Game.GetResourceManager ().GetIconByKey (wnd, heroResource.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
                hasC = true;
            }
        }
        if (!hasC) {
            iconBox = Game.GetResourceManager ().GetIconByKey (iconBox, heroResource.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        iconBox.GetComponent<UIIconManager> ().SetPlayerIcon (heroResource.HeroID, CampProxy.mLastSelfRank);
        iconBox.transform.parent = item.transform;
        iconBox.transform.localPosition = Vector3.zero;

        iconBox.name = "BtnIcon";
        iconBox.transform.localScale = Vector3.one * 0.8f;

        if (id == skinID) {
            iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (true);
        } else {
            iconBox.GetComponent<UIIconManager> ().ShowCheckedFrame (false);
        }
        // The lambda captures index, so a click previews whatever skinHeroList holds at that
        // position when it is clicked.
        UIEventListener.Get (iconBox).onClick = (GameObject go) => {
            MSGHeroSkin (skinHeroList[index]);
        };

    }

    /// <summary>
    /// Tab kinds stored in type and in each UI_TypeBtn. Upgrade, Exceed and Soul have no case in
    /// either tab switcher.
    /// </summary>
    public enum HeroType {
        Detailed = 0,
        Upgrade = 1,
        Exceed = 2,
        Soul = 3,
        Artifact = 4,
        Skill = 5,
        Equip = 6,
        Talent = 7
    }
}
