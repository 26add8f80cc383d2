/*
 * Drives the reveal screen for one high-quality hero, rendered by a camera into a full-screen
 * texture. ShowPurPleInfo resolves the hero, fills the labels and portrait, and places a cloned
 * model that either tweens in at once or, for quality 1 and 2, after a short effect. When the
 * tween finishes, HandleInfo shows the stars, sounds and labels and starts the CheckTime polling.
 * CheckTime tears the screen down after the idle timeout or a tap, then hands control back to the
 * single or ten-draw window, or to the main scene for combines. Taps are ignored for two seconds
 * after each reveal starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Lives under a HeroRecruitWndComponent, whose one-draw and ten-draw windows it reactivates when
/// the reveal ends.
/// </summary>
public class ShowPurpleHeroInfo : MonoBehaviour
{
    private GameObject oneWnd;
    private GameObject tenWnd;
    private ShowOneHeroWndComponent oneCom;
    public GameObject model;
    public GameObject flyStar;
    public GameObject effect;
    public UITexture texture;
    public Camera camera;
    public UILabel name;
    public UILabel isHave;
    public UILabel congratulation;
    public UISprite job;
    public UISprite armsIcon;
    public UITexture heroSpr;
    public UILabel heroPositioning;
    public UILabel heroAngerAgainst_Name;
    public UISprite HeroAngerAgainst_Icon;
    public UILabel HeroAngerAgainst_skill;
    public GameObject heroPositioningObj;
    public GameObject heroAngerAgainstObj;

    public GameObject effects;
    public UISprite light;

    /// <summary>
    /// Set by a tap; the next CheckTime call then runs the teardown.
    /// </summary>
    private bool isOver;
    private bool isForceClose;
    private List<Hero> heroNameList = new List<Hero>();
    /// <summary>
    /// True when the hero came from combining rather than recruiting; picks both the portrait
    /// timing and where teardown returns to.
    /// </summary>
    private bool isCombine;
    /// <summary>
    /// Draw count passed in by the caller; teardown only handles 10 and 1, other values return to
    /// neither window.
    /// </summary>
    private int isoneTen;
    /// <summary>
    /// Copy of the server status; its meaning for the "already owned" label flips between recruit
    /// and combine (see HandleInfo).
    /// </summary>
    private int isFra;
    private Hero heroInfo = new Hero();
    private HeroRecruitWndComponent mainWndComp;
    // Use this for initialization
    void Start()
    {
        // Requires a HeroRecruitWndComponent on an ancestor; without one, Start throws on the next
        // line.
        mainWndComp = gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        tenWnd = mainWndComp.ten;
        oneWnd = mainWndComp.one;
        oneCom = oneWnd.GetComponent<ShowOneHeroWndComponent>();
        GameObject go = PublicFunction.FindChildByNameInTager(gameObject, "Texture");
        // Tapping the full-screen render texture is the skip gesture.
        UIEventListener.Get(go).onClick += OnClickPurpleHero;
    }

    void Update()
    {
        // isTime is only switched on by CheckTime once the model's animation stops, so the
        // 300-second auto-close counts from idle, not from opening.
        if (isTime)
        {
            time += Time.deltaTime;
            CheckTime();
        }
    }

    /// <summary>
    /// Builds the cached list once, holding only heroes with a non-empty AngerIcon; only these get
    /// the portrait and special-skill panel.
    /// </summary>
    void InitHeroNameList()
    {
        if (heroNameList.Count == 0)
        {
            List<Hero> allHeroes = new List<Hero>(DBStore.instance.HeroDic().Values);
            for (int i = 0; i < allHeroes.Count; i++)
            {
                if (!string.IsNullOrEmpty(allHeroes[i].AngerIcon))
                {
                    heroNameList.Add(allHeroes[i]);
                }
            }
        }
    }

    /// <summary>
    /// Created once and reused until teardown destroys it, after which the next reveal clones a
    /// fresh one.
    /// </summary>
    GameObject modelClone;
    float time = 0;
    bool isTime;
    IEnumerator PlayHeroSpr()
    {
        // The 0.01-second wait defers the portrait by about a frame for combined heroes; the
        // recruit path runs the same steps inline.
        yield return new WaitForSeconds(0.01f);
        heroSpr.gameObject.SetActive(true);
        heroSpr.GetComponent<TweenScale>().PlayForward();
        effects.SetActive(true);
        effects.GetComponent<PFixParticle>().mInitFlag = false;
        StartCoroutine(PlayHeroEffects());
    }
    /// <summary>
    /// Clears the particle init flag a second time 0.5 seconds after the first.
    /// </summary>
    IEnumerator PlayHeroEffects()
    {
        yield return new WaitForSeconds(0.50f);
        effects.GetComponent<PFixParticle>().mInitFlag = false;
    }
    public void ShowPurPleInfo(NGTRecruitHero info,bool iscombine = false,int oneTen = 1)
    {
        Game.GetAudioManager().PlayUIAudio(1006, 0);
        Game.GetUIManager().OpenWnd(ActivateHeroFetterWnd.NAME, false, false, (object)info.tid, EUILayer.MaxLayer);
        Vector2 uisize = Game.GetUIManager().GetUIRootSize();
        // The rect is sized to the UI root; the fixed vertical offset is applied as given.
        texture.SetRect(-uisize.x / 2, -uisize.y / 2 - 6755, uisize.x, uisize.y);
        RenderTexture tex = new RenderTexture((int)uisize.x, (int)uisize.y,
                                            24);
        tex.name = "PurpleRecruit";
        texture.mainTexture = tex;
        // The camera renders into the same texture the UITexture shows, so the 3D model appears
        // inside the NGUI layer.
        camera.targetTexture = tex;
        List<Rising> rising = new List<Rising>(DBStore.instance.RisingDic().Values);
        int ts = 0;
        ts = Game.GetTimeManager().serverRemainTime();
        flyStar.SetActive(false);
        light.gameObject.SetActive(false);
        effect.SetActive(false);
        // Only the effect and its direct children are moved to the Player layer; deeper
        // descendants keep theirs.
        effect.gameObject.layer = LayerMask.NameToLayer("Player");
        for (int i = 0, max = effect.transform.childCount; i < max; i++)
        {
            effect.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("Player");
        }
        // Resets the per-reveal flags so a previous tap or close cannot carry over into this one.
        isOver = false;
        isForceClose = false;
        isoneTen = oneTen;
        isCombine = iscombine;
        isFra = info.status;

        // The clone copies the template's local transform and is parented under "purpleItem"; the
        // template itself stays hidden.
        if (modelClone == null)
        {
            modelClone = NGUITools.AddChild(PublicFunction.FindChildByNameInTager(gameObject, "purpleItem"), model);
            modelClone.transform.localRotation = model.transform.localRotation;
            modelClone.transform.localScale = model.transform.localScale;
            modelClone.transform.localPosition = model.transform.localPosition;
        }
        model.SetActive(false);
        modelClone.SetActive(false);
        // With status 1 and type 1, tid is an item id and the shown hero is that item's
        // CombineResult; otherwise tid is the hero id itself.
        if (info.status == 1 && info.type == 1)
        {
            Item item = DBStore.instance.getItem((int)info.tid);
            Hero temp = DBStore.instance.getHero(item.CombineResult);
            heroInfo = temp;
        }
        else
        {
            Hero temp = DBStore.instance.getHero((int)info.tid);
            heroInfo = temp;
        }

        if (heroInfo == null)
        {
            Debug.Log(string.Format(">>>>>>>>>>>>>>>{0}", info.tid));
        }
        if (heroInfo != null)
        {
            name.text = "[b]" + Game.GetLanguageByKey(heroInfo.NameID);
            job.spriteName = CommonDefine.jobIcon(heroInfo.Job)[1];
            //获取开启兵器功能等级
            PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The unlock level comes from RoleBase row 238; if its Value fails to parse, value
            // stays 0 and the icon shows at any level.
            RoleBase roleBase = DBStore.instance.getRoleBase(238);
            int value = 0;
            int.TryParse(roleBase.Value,out value);
            if (pp.level >= value)
            {
                HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                // Defaults to arms level 1 when the player has no recruited copy of this hero yet;
                // if no Arms row matches, the icon keeps its previous state.
                int level = 1;
                if (heroProxy.GetRecruitHero(info.tid) != null)
                    level = heroProxy.GetRecruitHero(info.tid).GetHeroArms.GetLevel;
                Arms arms = DBStore.instance.getArmsbyTypeAndLevel(heroInfo.ArmType, level);
                if (arms != null && armsIcon != null)
                {
                    armsIcon.spriteName = arms.ArmIcon;
                    armsIcon.gameObject.SetActive(true);
                }
            }
            else
            {
                armsIcon.gameObject.SetActive(false);
            }

            //check hero is in way
            if (heroNameList.Count == 0)
            {
                InitHeroNameList();
            }
            // Uses list membership, so only heroes from the AngerIcon filter reach this branch;
            // the others get no portrait or skill panel.
            if (heroNameList.Contains(heroInfo))
            {
                // Cleared before the asynchronous load so a failed load shows nothing rather than
                // the previous hero's portrait.
                heroSpr.mainTexture = null;
                ShowHeroIcon(heroInfo.AngerIcon);
                curHeroGift = null;
                // If several gifts have GiftType 2, the last one in GiftID wins; if none do, the
                // skill labels keep their earlier text.
                foreach (int curGiftID in heroInfo.GiftID)
                {
                    HeroGift curGifte = DBStore.instance.getHeroGift(curGiftID);
                    if (curGifte.GiftType == 2)
                    {
                        curHeroGift = curGifte;
                    }
                }
                if (curHeroGift != null)
                {
                    heroAngerAgainst_Name.text = Game.GetLanguageByKey(curHeroGift.SkillName);
                    HeroGiftSkill skillName = DBStore.instance.getHeroGiftSkill(curHeroGift.GiftSkillID);
                    // The skill's Effect values become the format arguments of the localized
                    // description.
                    object[] skillValue = skillName.Effect.ToArray();
                    HeroAngerAgainst_skill.text = Game.GetLanguageByKey(skillName.SkillDesc, skillValue);

                    if (!string.IsNullOrEmpty(curHeroGift.Icon))
                    {
                        heroAngerAgainstObj.gameObject.SetActive(true);
                        UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(curHeroGift.Icon);
                        if (atlas != null)
                        {
                            HeroAngerAgainst_Icon.atlas = atlas;
                        }
                        HeroAngerAgainst_Icon.spriteName = curHeroGift.Icon;
                    }
                    else
                    {
                        heroAngerAgainstObj.gameObject.SetActive(false);
                    }
                }
                // The positioning text comes from the row found by heroInfo.HeroID, which may
                // differ from the displayed row.
                Hero levelTwoHero = DBStore.instance.getHero(heroInfo.HeroID);
                if (levelTwoHero != null)
                {
                    if (string.IsNullOrEmpty(levelTwoHero.SpecialDesID))
                    {
                        heroPositioningObj.gameObject.SetActive(false);
                    }
                    else
                    {
                        heroPositioningObj.gameObject.SetActive(true);
                        heroPositioning.text = Game.GetLanguageByKey(levelTwoHero.SpecialDesID);
                    }
                }
                if (iscombine)
                {
                    StartCoroutine(PlayHeroSpr());
                }
                else
                {
                    heroSpr.gameObject.SetActive(true);
                    heroSpr.GetComponent<TweenScale>().PlayForward();
                    effects.SetActive(true);
                    effects.GetComponent<PFixParticle>().mInitFlag = false;
                    StartCoroutine(PlayHeroEffects());
                }
            }
            // Quality 3 gets its own light colors; qualities 1 and 2 share one pair; any other
            // quality leaves the colors as they were.
            switch (heroInfo.Quality)
            {
                case 3:
                    light.color = new Color(80 / 255.0f, 239 / 255.0f, 0.992f);
                    PublicFunction.FindChildByNameInTager(light.gameObject, "light").GetComponent<UISprite>().color = new Color(10 / 255.0f, 74 / 255.0f, 137 / 255.0f);
                    break;
                case 2:
                     light.color = new Color(1f, 0.169f, 0.953f);
                    PublicFunction.FindChildByNameInTager(light.gameObject, "light").GetComponent<UISprite>().color = new Color(0.218f, 0.067f, 0.588f);
                    break;
                case 1:
                     light.color = new Color(1f, 0.169f, 0.953f);
                     PublicFunction.FindChildByNameInTager(light.gameObject,"light").GetComponent<UISprite>().color = new Color(0.218f, 0.067f, 0.588f);
                    break;
                default:
                    break;
            }
            // Quality 1 and 2 play the effect first and reveal the model 0.4 seconds later; other
            // qualities show the model and start its tween at once.
            if (heroInfo.Quality == 2 || heroInfo.Quality == 1)
            {
                effect.SetActive(true);
                Invoke("ShowOnEffect", 0.4f);
            }
            else
            {
                modelClone.SetActive(true);
                modelClone.GetComponent<HeroModelInfo>().ShowHeroModelInfo(heroInfo, 0);
                AddTween();
            }
        }
        // Taps are blocked until openSkeepBtn re-enables them two seconds later.
        isSkeep = false;
        StartCoroutine(openSkeepBtn());
    }
    private HeroGift curHeroGift;
    bool isSkeep = false;
    IEnumerator openSkeepBtn()
    {
        yield return new WaitForSeconds(2f);
        isSkeep = true;
    }

    void ShowHeroIcon(string iconName)
    {
        Game.GetResourceManager().LoadTexture2D(iconName, OnFinishHeroTexture2D);
    }

    /// <summary>
    /// Callback for the asynchronous texture load; a null result leaves the portrait cleared.
    /// </summary>
    void OnFinishHeroTexture2D(string key, Object asset, object userData)
    {
        if (asset != null)
        {
            heroSpr.mainTexture = asset as Texture2D;
        }
    }


    void ShowOnEffect()
    {
        // Drops any other pending ShowOnEffect call, so overlapping reveals bring the model in
        // only once.
        CancelInvoke("ShowOnEffect");
        modelClone.SetActive(true);
        modelClone.GetComponent<HeroModelInfo>().ShowHeroModelInfo(heroInfo, 0);
        AddTween();
    }

    private void AddTween()
    {
        // The tween is added once per clone, so its settings and callback are fixed at the first
        // reveal that clone sees.
        if (modelClone.GetComponent<TweenPosition>() == null)
        {
            TweenPosition tp = modelClone.AddComponent<TweenPosition>();
            // The curve runs from (0,0) with slope 0 to (1,1) with slope 2, so the model starts
            // slowly and speeds up toward the end.
            Keyframe[] keyFs = new Keyframe[2];
            keyFs[0] = new Keyframe(0.0f, 0.0f);
            keyFs[0].inTangent = 0.0f;
            keyFs[0].outTangent = 0.0f;

            keyFs[1] = new Keyframe(1.0f, 1.0f);
            keyFs[1].inTangent = 2.0f;
            keyFs[1].outTangent = 2.0f;
            tp.animationCurve = new AnimationCurve(keyFs);
            // Over 0.5 seconds the model moves from z -500 to -1300 and from y 70 to 40.
            tp.from = new Vector3(0f, 70, -500);
            tp.to = new Vector3(0f, 40, -1300);

            tp.duration = 0.5f;
            tp.ignoreTimeScale = false;
            // HandleInfo is hooked up by name, so renaming that method silently breaks the
            // reveal's second stage.
            EventDelegate ed = new EventDelegate();
            ed.target = this;
            ed.methodName = "HandleInfo";
            tp.onFinished.Add(ed);
        }
    }
    /// <summary>
    /// Runs when the model tween finishes, showing everything held back until the model has
    /// arrived.
    /// </summary>
    private void HandleInfo()
    {
        SetObjActive(true);

        // Both branches start the CheckTime polling, which drives the timeout and tap close.
        if (heroInfo.Quality == 3)
        {
            light.gameObject.SetActive(true);
            flyStar.SetActive(true);
            flyStar.GetComponent<FlyStarAnimComponent>().Show(heroInfo.StartStar);
            congratulation.gameObject.SetActive(true);
            congratulation.text = "[b]" + Game.GetLanguageByKey("RecruitUI00000013");
            InvokeRepeating("CheckTime", 0, 0.03f);
        }
        else
        {
            light.gameObject.SetActive(true);
            // Plays the SpeIdle clip only when the model has a "Mesh" child whose Animation holds
            // that clip.
            if (modelClone != null && modelClone.GetComponent<HeroModelInfo>().heroObj.transform.Find("Mesh") != null)
            {
                Animation anim = modelClone.GetComponent<HeroModelInfo>().heroObj.transform.Find("Mesh").GetComponent<Animation>();
                if (anim.GetClip("SpeIdle") != null)
                {
                    anim.CrossFade("SpeIdle");
                }
            }
            // Delay drives the loop and the same index reads ModelSoundID, so both lists must be
            // at least as long as Delay.
            if (heroInfo.Delay.Count > 0)
            {
                for (int i = 0; i < heroInfo.Delay.Count; i++)
                {
                    Game.GetAudioManager().PlayUIAudio(heroInfo.ModelSoundID[i], heroInfo.Delay[i]);
                }

            }
            NGUITools.SetActive(flyStar, true);
            flyStar.GetComponent<FlyStarAnimComponent>().Show(heroInfo.StartStar);
            // Polls every 0.03 seconds to switch to Idle after the special animation ends and to
            // run teardown when due.
            InvokeRepeating("CheckTime", 0, 0.03f);
        }

        // For recruits, status 0 hides the conversion label; for combines, status 1 hides it, and
        // both show only ConvertItem[0].
        if (!isCombine)
        {
            if (isFra == 0)
            {
                isHave.gameObject.SetActive(false);
            }
            else
            {
                isHave.gameObject.SetActive(true);
                Item temp = DBStore.instance.getItem(heroInfo.ConvertItem[0].id);
                isHave.text = "[b]" + string.Format(Game.GetLanguageByKey("RecruitUI00000001"), heroInfo.ConvertItem[0].count.ToString(), Game.GetLanguageByKey(temp.ItemName));
            }
        }
        else
        {
            congratulation.gameObject.SetActive(true);
            if (isFra == 1)
            {
                isHave.gameObject.SetActive(false);
            }
            else
            {
                isHave.gameObject.SetActive(true);
                Item temp = DBStore.instance.getItem(heroInfo.ConvertItem[0].id);
                isHave.text = "[b]" + string.Format(Game.GetLanguageByKey("RecruitUI00000042"), heroInfo.ConvertItem[0].count.ToString(), Game.GetLanguageByKey(temp.ItemName));
            }
            congratulation.text = "[b]" + Game.GetLanguageByKey("RecruitUI00000013");
        }
    }
    /// <summary>
    /// Only the name label is toggled here.
    /// </summary>
    private void SetObjActive(bool isActive)
    {
        name.gameObject.SetActive(isActive);
    }

    private void CheckTime()
    {
        // Once the mesh animation has stopped, this starts the Update timer and loops Idle; it
        // repeats on every later call while the model is idle.
        if (modelClone != null && modelClone.GetComponent<HeroModelInfo>().heroObj.transform.Find("Mesh") != null && !modelClone.GetComponent<HeroModelInfo>().heroObj.transform.Find("Mesh").GetComponent<Animation>().isPlaying)
        {
            isTime = true;
            modelClone.GetComponent<HeroModelInfo>().heroObj.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
        // time only grows while isTime is set, so with an idle model the screen auto-closes after
        // about 300 seconds, or at once after a tap.
        if (time > 300 || isForceClose)
        {
            DestroyImmediate(modelClone);
            heroSpr.GetComponent<TweenScale>().ResetToBeginning();
            heroSpr.gameObject.SetActive(false);
            heroSpr.mainTexture = null;
            effects.SetActive(false);
            modelClone = null;
            // Releases the destroyed model and the loaded portrait before control goes back to the
            // caller.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            SetObjActive(false);
            isHave.gameObject.SetActive(false);
            gameObject.SetActive(false);
            // Reactivates the parent of the recruit window's close button, which stays hidden
            // while the reveal is shown.
            transform.parent.GetComponent<HeroRecruitWndComponent>().closeBtn.transform.parent.gameObject.SetActive(true);
            for (int i = 0; i < flyStar.transform.childCount;i++ )
            {
                NGUITools.SetActive(flyStar.transform.GetChild(i).gameObject, false);
            }
            // Ten-draw results continue with the next card; a single draw goes back to its detail
            // window; combines return to the main scene.
            if (!isCombine)
            {
                if (isoneTen == 10)
                {
                    tenWnd.SetActive(true);
                    gameObject.SetActive(false);
                    tenWnd.GetComponent<ShowTenHeroWndComponent>().ContiniuShowCard();
                }
                else if (isoneTen == 1)
                {
                    oneWnd.SetActive(true);
                    oneCom.ShowDetail();
                    DestroyImmediate(modelClone);
                    SetObjActive(false);
                    gameObject.SetActive(false);
                }
            }
            else
            {
                // Reopens the main scene root only when it exists and is currently inactive.
                Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME,false);
                MainSceneWnd mainWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainWnd != null && !mainWnd.WndRootGameobject.activeInHierarchy) {
                    mainWnd.WndRootGameobject.SetActive(true);
                }
            }
            // Stops the polling and clears the timer so the next reveal starts from zero.
            CancelInvoke("CheckTime");
            time = 0;
            isTime = false;
            // The listener is a static hook on ErrorCodeWnd, called with its stored data whenever
            // the reveal closes.
            if (ErrorCodeWnd.OnClickPurpleHeroListener != null)
            {
                ErrorCodeWnd.OnClickPurpleHeroListener(ErrorCodeWnd.OnClickPurpleHeroListenerData);  
            }
             Game.GetUIManager().CloseWnd(ActivateHeroFetterWnd.NAME, false);   
        }

    }

    /// <summary>
    /// Handles the skip tap; it is ignored during the first two seconds and then accepted only once
    /// per reveal.
    /// </summary>
    void OnClickPurpleHero(GameObject obj)
    {
        if(!isSkeep)
            return;
        isSkeep = false;
        Game.GetAudioManager().SetUIAudioStop();
        heroSpr.GetComponent<TweenScale>().ResetToBeginning();
        heroSpr.gameObject.SetActive(false);
        heroSpr.mainTexture = null;
        effects.SetActive(false);
        string str = Game.GetLanguageByKey(ActivateHeroFetterWnd.NAME);
        // Recruits only set the flag and let CheckTime do the teardown and return; combines also
        // close the recruit window and notify the listener at once.
        if (!isCombine)
        {
            isForceClose = true;
        }
        else
        {
            isForceClose = true;
            Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME, false);
            MainSceneWnd mainWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (mainWnd != null && !mainWnd.WndRootGameobject.activeInHierarchy) {
                mainWnd.WndRootGameobject.SetActive(true);
            }
            // Stops the idle timer; isForceClose still makes the next CheckTime call run teardown.
            isTime = false;
            if (ErrorCodeWnd.OnClickPurpleHeroListener != null)
            {
                ErrorCodeWnd.OnClickPurpleHeroListener(ErrorCodeWnd.OnClickPurpleHeroListenerData);
            }
        }
    }
}
