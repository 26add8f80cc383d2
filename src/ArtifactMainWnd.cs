/*
 * Drives the artifact panel for one recruited hero: a row of equipped-artifact icons, a detail
 * area for the selected artifact, and buttons to replace, remove, strengthen, star up, wash or
 * open the switch window. SetArtifactBase loads the hero's artifacts into a map keyed by wear
 * position, selects the one at the requested position and fills the icon row. Selecting an
 * artifact caches it in equipBase and mPos, then redraws the name, level, stars and property
 * blocks, asks the parent UI_ArtifactWnd to refresh, and enables or greys out each upgrade button.
 * Opening an upgrade sub-window hides the bottom buttons and records the mode in type. When that
 * upgrade later turns out to be maxed, the buttons come back and the window's TweenPosition plays
 * in reverse.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class ArtifactMainWnd : MonoBehaviour
{
    #region Public Properties

    public PUIWrapContent heroIconPWC;
    public UILabel name;
    public UILabel level;
    public UISprite[] star;
    public GameObject disPar;
    public UIScrollView scrPan;
    public GameObject disItem;

    public UILabel artifactType;
    public GameObject artifactDesc;

    public GameObject replaceBtn;
    public GameObject dischargeBtn;

    public Transform icon;


    /// <summary>
    /// Which upgrade sub-window is open. SelectBtn uses it to dim the matching button, and
    /// SetArtifactJurisdiction clears it back to none when that upgrade can no longer advance.
    /// </summary>
    private ArtifactType type = ArtifactType.none;
    public GameObject starBtn;
    public GameObject intensifyBtn;
    public GameObject washBtn;

    public GameObject inheritEqupBtn;
    /// <summary>
    /// The artifact currently shown; SelectArtifact sets it, and RefreshArtifact, MSGDischarge and
    /// MSGOpenArtifactSwitchWnd read it.
    /// </summary>
    private ArtifactProxy.EquipBase equipBase;
    /// <summary>
    /// Wear position of the selected artifact; InitAtrifactItem compares each icon's position
    /// against it to decide which one is drawn as checked.
    /// </summary>
    private int mPos;

    public UISprite scrSpriteBG;
    public Transform basisProperty;
    public Transform propertyItem;
    public Transform addProperty;
    public Transform addSkill;
    public Transform exclusiveSkill;
    /// <summary>
    /// Running vertical cursor for the detail blocks: ShowArtifactDis starts it at orV3.y and moves
    /// it down after each property block.
    /// </summary>
    private float h = 0;
    private Vector3 orV3 = new Vector3(0, 190, 0);
    private Vector3 liftV3 = new Vector3(0, 30, 0);
    private Vector3 propertyV3 = new Vector3(0, 25, 0);

    /// <summary>
    /// Detail blocks instantiated by ShowArtifactDis; this object owns them and destroys them at
    /// the start of the next redraw.
    /// </summary>
    private List<GameObject> labelList = new List<GameObject>();
    /// <summary>
    /// Hero artifacts keyed by wear position, so two artifacts reporting the same position collapse
    /// into one entry.
    /// </summary>
    private Dictionary<int, ArtifactProxy.EquipBase> heroArtifactDic = new Dictionary<int, ArtifactProxy.EquipBase>();
    /// <summary>
    /// Values of heroArtifactDic sorted by wear position; a wrap-content item index is an index
    /// into this list.
    /// </summary>
    private List<ArtifactProxy.EquipBase> heroArtifactList = new List<ArtifactProxy.EquipBase>();
    private RecruitHero heroInfo = new RecruitHero();
    /// <summary>
    /// Level label colour captured on a normal redraw, and restored at the end of the level-up
    /// tween.
    /// </summary>
    private Color mOriLevelColor = Color.white;

    public enum ArtifactType
    {
        none,
        intensif,
        star,
        wash
    }

    #endregion

    void Start()
    {
        // Only these three handlers are fixed here; the upgrade buttons get their handlers each
        // time SetArtifactJurisdiction runs, because those depend on the selected artifact.
        UIEventListener.Get(replaceBtn).onClick = MSGReplace;
        UIEventListener.Get(dischargeBtn).onClick = MSGDischarge;
        UIEventListener.Get(inheritEqupBtn).onClick = MSGOpenArtifactSwitchWnd;
        replaceBtn.gameObject.SetActive(true);
        dischargeBtn.gameObject.SetActive(true);
        inheritEqupBtn.gameObject.SetActive(true);
    }

    void Update()
    {

    }

    public void ShowLevelUpAnim()
    {
        ((INotifier)Facade.Instance).SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("EquipLevelUpSuccess"));
        // curSelectItemObj is set only once InitAtrifactItem has drawn the selected icon, so the
        // effect plays only after the icon row exists; the success message is sent in every case.
        if (icon != null && curSelectItemObj != null)
        {
            UISpriteAnimation sa = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(this.icon.gameObject, "Effect/Sprite");
            sa.gameObject.SetActive(true);
            if (!sa.isPlaying)
            {
                sa.PlayUIEff();
            }
        }
    }

    /// <summary>
    /// Entry point for showing a hero: pos is the wear slot to select, and the two flags are passed
    /// through to SelectArtifact to run the level-up label tween and to the parent's star refresh.
    /// </summary>
    public void SetArtifactBase(int heroId, int pos, bool isLevelUp = false, bool isStarUp = false)
    {
        this.mPos = pos;
        gameObject.SetActive(true);
        HeroProxy heroProxy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
        heroInfo = heroProxy.GetRecruitHero((ulong)heroId);
        // Rebuilt from scratch each call, so artifacts the hero no longer wears drop out; an
        // existing key is overwritten, which means the last artifact seen for a position wins.
        heroArtifactDic = new Dictionary<int, ArtifactProxy.EquipBase>();
        foreach (var hero in heroProxy.GetRecruitHero((ulong)heroId).ArtifactBaseDic)
        {
            if (heroArtifactDic.ContainsKey((int)hero.Value.ServerEquipInfo.dwWearPosition))
            {
                heroArtifactDic[(int)hero.Value.ServerEquipInfo.dwWearPosition] = hero.Value;
            }
            else
            {
                heroArtifactDic.Add((int)hero.Value.ServerEquipInfo.dwWearPosition, hero.Value);
            }
        }
        // If nothing is worn at pos, no selection is made and the previous equipBase stays cached,
        // but the icon row is still rebuilt.
        if (heroArtifactDic.ContainsKey(pos))
        {
            SelectArtifact(heroArtifactDic[pos].ServerEquipInfo.qwEquipId, isLevelUp: isLevelUp, isStarUp: isStarUp);
        }
        ShoArtifactIcon();
    }
    /// <summary>
    /// Redraws from the cached equipBase without the level-up animation, so a selection must have
    /// happened first or the name lookup has no artifact to read.
    /// </summary>
    public void RefreshArtifact()
    {
        ShowArtifactName(equipBase);
        ShowArtifactDis(equipBase);
        ShoArtifactIcon();
    }

    /// <summary>
    /// For strengthen, wash and star, decides whether the next step exists. If it does not, the
    /// button is dimmed to 0.3, the sub-window is hidden and the click only shows a message.
    /// isRelics is true only on the icon-click path; there it also restores full colour on buttons
    /// that can still advance.
    /// </summary>
    private void SetArtifactJurisdiction(ArtifactProxy.EquipBase equipBase, bool isRelics)
    {
        //强化
        ArtifactStrengthen artifactStrengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(equipBase.Artifact.StrengthenId, (int)equipBase.ServerEquipInfo.dwStrength + 1);
        // A missing row for strength + 1 means the current strength is the last one in the table,
        // i.e. strengthening is maxed.
        if (artifactStrengthen == null)
        {
            SetStarUpBtnColor(0.3f, this.intensifyBtn);
            transform.parent.GetComponent<UI_ArtifactWnd>().intensifyWnd.gameObject.SetActive(false);
            UIEventListener.Get(intensifyBtn).onClick = delegate(GameObject go)
            {
                ((INotifier)Facade.Instance).SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("Des0xDD0c"));
            };
            // Closing the open strengthen mode here brings back the bottom buttons and slides the
            // panel back, which keeps type and the layout in step.
            if (type == ArtifactType.intensif)
            {
                replaceBtn.gameObject.SetActive(true);
                dischargeBtn.gameObject.SetActive(true);
                inheritEqupBtn.gameObject.SetActive(true);
                GetComponent<TweenPosition>().PlayReverse();
                type = ArtifactType.none;
            }
        }
        else
        {
            if (isRelics)
            {
                SetStarUpBtnColor(1.0f, this.intensifyBtn);
            }
            UIEventListener.Get(intensifyBtn).onClick = MSGIntensifyWnd;
        }

        //培养
        bool isTop = true;
        // isTop stays true only when every wash cap is met. It turns false if the steel list is
        // empty, or if a steel entry with a cap's id has a count below that cap. For example, caps
        // {(1,100),(2,50)} and steel {(1,100),(2,40)} give false because 40 < 50. An id with no
        // matching steel entry leaves isTop unchanged.
        if (equipBase.Artifact.WashMax.Count > 0)
        {
            for (int i = 0; i < equipBase.Artifact.WashMax.Count; i++)
            {
                if (equipBase.ServerEquipInfo.vecSteelInfo.Count > 0)
                {
                    for (int j = 0; j < equipBase.ServerEquipInfo.vecSteelInfo.Count; j++)
                    {
                        if (equipBase.ServerEquipInfo.vecSteelInfo[j].dwId == equipBase.Artifact.WashMax[i].id && equipBase.ServerEquipInfo.vecSteelInfo[j].dwCount < equipBase.Artifact.WashMax[i].count)
                        {
                            isTop = false;
                        }
                    }
                }
                else
                {
                    isTop = false;
                }
            }
        }
        if (!isTop)
        {
            if (isRelics)
            {
                SetStarUpBtnColor(1.0f, this.washBtn);
            }
            UIEventListener.Get(washBtn).onClick = MSGWashWnd;
        }
        else
        {
            SetStarUpBtnColor(0.3f, this.washBtn);
            transform.parent.GetComponent<UI_ArtifactWnd>().washWnd.gameObject.SetActive(false);
            UIEventListener.Get(washBtn).onClick = delegate(GameObject go)
            {
                ((INotifier)Facade.Instance).SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("Des0xDD33"));
            };
            if (type == ArtifactType.wash)
            {
                replaceBtn.gameObject.SetActive(true);
                dischargeBtn.gameObject.SetActive(true);
                inheritEqupBtn.gameObject.SetActive(true);
                GetComponent<TweenPosition>().PlayReverse();
                type = ArtifactType.none;
            }
        }

        // Same check as strengthening, using the next star level; a null row means the star level
        // is already at its last entry.
        ArtifactStar artifactStar = DBStore.instance.getArtifactStarbyTypeAndStar(equipBase.Artifact.StarId, (int)equipBase.ServerEquipInfo.dwStar + 1);
        if (artifactStar == null)
        {
            SetStarUpBtnColor(0.3f, this.starBtn);
            transform.parent.GetComponent<UI_ArtifactWnd>().starWnd.gameObject.SetActive(false);            
            UIEventListener.Get(starBtn).onClick = delegate(GameObject go)
            {
                ((INotifier)Facade.Instance).SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("Des0xDD13"));
            };
            if (type == ArtifactType.star)
            {
                replaceBtn.gameObject.SetActive(true);
                dischargeBtn.gameObject.SetActive(true);
                inheritEqupBtn.gameObject.SetActive(true);
                GetComponent<TweenPosition>().PlayReverse();
                type = ArtifactType.none;
            }
        }
        else
        {
            if (isRelics)
            {
                SetStarUpBtnColor(1.0f, this.starBtn);
            }
            UIEventListener.Get(starBtn).onClick = MSGStarWnd;
        }
        // Child "Sprite" of each button is shown according to the artifact's star-up and
        // strengthen flags.
        UISprite starSprite = PublicFunction.GetComponentByLocalPath<UISprite>(this.starBtn, "Sprite");
        UISprite intensifySprite = PublicFunction.GetComponentByLocalPath<UISprite>(this.intensifyBtn, "Sprite");

        starSprite.gameObject.SetActive(equipBase.ISStarBool);
        intensifySprite.gameObject.SetActive(equipBase.ISIntensifyBool);
    }

    /// <summary>
    /// value == 1 paints the button's own widget white, any other value paints it black. Every
    /// child widget gets alpha = value, and child labels keep an outline only at full alpha, so 0.3
    /// gives a dark, faded button with flat text.
    /// </summary>
    private void SetStarUpBtnColor(float value, GameObject btn)
    {
        if (value == 1)
        {
            if (btn.GetComponent<UIWidget>() != null)
            {
                btn.GetComponent<UIWidget>().color = Color.white;
            }
        }
        else
        {
            if (btn.GetComponent<UIWidget>() != null)
            {
                btn.GetComponent<UIWidget>().color = Color.black;
            }
        }
        // Only direct children are touched; deeper descendants keep their current alpha.
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject go = btn.transform.GetChild(i).gameObject;
            if (go.GetComponent<UIWidget>() != null)
            {
                go.GetComponent<UIWidget>().alpha = value;
                if (go.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    }
                    else
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Used by SelectBtn to mark the active upgrade button. Unlike SetStarUpBtnColor it sets the
    /// root widget's alpha rather than its colour, and it requires the root to have a UIWidget.
    /// </summary>
    private void SetStarUpBtnAlpha(float value, GameObject btn)
    {
        btn.GetComponent<UIWidget>().alpha = value;
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject go = btn.transform.GetChild(i).gameObject;
            if (go.GetComponent<UIWidget>() != null && go.GetComponent<UILabel>() == false)
            {
                go.GetComponent<UIWidget>().alpha = value;
                if (go.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    }
                    else
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks the id up in the hero's artifacts; an unknown id does nothing at all. The redraw order
    /// matters: mPos is updated before the parent refresh, and the buttons are decided last, so
    /// SetArtifactJurisdiction can close a mode the new artifact cannot use.
    /// </summary>
    private void SelectArtifact(ulong atrifactID, bool isLevelUp = false, bool isStarUp = false, bool isRelics = false)
    {
        if (heroInfo.ArtifactBaseDic.ContainsKey(atrifactID))
        {
            equipBase = heroInfo.ArtifactBaseDic[atrifactID];
            starBtn.gameObject.SetActive(true);
            intensifyBtn.gameObject.SetActive(true);
            //培养解锁
            if (equipBase.Artifact.WashId1.Count > 0)
            {
                PlayerProxy p = (Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy);
                if (p.level >= int.Parse(DBStore.instance.getRoleBase(163).Value))
                {
                    this.washBtn.SetActive(true);
                }
                else
                {
                    this.washBtn.SetActive(false);
                }
            }
            else
            {
                this.washBtn.SetActive(false);
            }

            this.mPos = (int)equipBase.ServerEquipInfo.dwWearPosition;
            ShowArtifactName(equipBase, isLevelUp);
            ShowArtifactDis(equipBase);
            transform.parent.GetComponent<UI_ArtifactWnd>().RefreshArtifact(atrifactID, isStarUp);
            SetArtifactJurisdiction(equipBase, isRelics);
        }
    }

    private void ShowArtifactData()
    {
    }
    /// <summary>
    /// 生成不同品质的神兵模型
    /// </summary>
    private void ShoArtifactIcon()
    {
        // The list is rebuilt from the map each time and sorted so icon order follows wear
        // position regardless of dictionary order.
        heroArtifactList = new List<ArtifactProxy.EquipBase>(heroArtifactDic.Values);
        heroArtifactList.Sort(SortEquip);
        heroIconPWC.maxNum = heroArtifactList.Count;
        heroIconPWC.first = 0;
        heroIconPWC.updateItemCallback = InitAtrifactItem;
        heroIconPWC.clickCallback = MSGArtifactIcon;
        // Reset redraws the items through InitAtrifactItem, which is where curSelectItemObj gets
        // set. Dragging is turned off on the parent scroll view afterwards.
        heroIconPWC.Reset();
        heroIconPWC.transform.parent.GetComponent<UIScrollView>().enabled = false;

    }
    /// <summary>
    /// 排序
    /// </summary>
    private int SortEquip(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {
        // Ascending by wear position: positions 3 and 1 give 2, so the artifact at position 1
        // sorts first.
        return (int)(a.ServerEquipInfo.dwWearPosition - b.ServerEquipInfo.dwWearPosition);
    }

    /// <summary>
    /// Called by the wrap content for each visible slot. The item is named with its index so
    /// MSGArtifactIcon can parse the index back out of the clicked object's name.
    /// </summary>
    private void InitAtrifactItem(GameObject item, int index)
    {
        item.name = index.ToString();
        Transform iconParent = PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item, "IconPar");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
        GameObject modelObj = null;
        bool isInit = false;
        ArtifactProxy.EquipBase newEquipInfo = heroArtifactList[index];
        // Reuses an existing child named "BtnIcon" as the target for the icon lookup; otherwise
        // modelObj is still null when the icon is requested.
        for (int i = 0; i < iconParent.childCount; i++)
        {
            GameObject child = iconParent.transform.GetChild(i).gameObject;
            if (child.name.Equals("BtnIcon"))
            {
                modelObj = Game.GetResourceManager().GetIconByKey(child, newEquipInfo.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);
                isInit = true;
            }
        }
        if (isInit == false)
        {
            modelObj = Game.GetResourceManager().GetIconByKey(modelObj, newEquipInfo.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);
        }
        modelObj.name = "BtnIcon";
        modelObj.transform.parent = iconParent.transform;
        modelObj.transform.localPosition = Vector3.zero;
        modelObj.GetComponent<UIIconManager>().SetNewHeroLv(newEquipInfo.Strengthen.Level);
        modelObj.GetComponent<UIIconManager>().SetStar(newEquipInfo.Star.Star, true);
        // The selected artifact's icon is drawn at 0.8 scale with a checked frame, and the others
        // at 0.7 without one. After a click, RefreshList runs this again with the new mPos so the
        // frame moves.
        if (newEquipInfo.ServerEquipInfo.dwWearPosition == mPos)
        {
            modelObj.transform.localScale = Vector3.one * 0.8f;
            modelObj.GetComponent<UIIconManager>().ShowCheckedFrame(true);
            this.curSelectItemObj = item;
        }
        else
        {
            modelObj.transform.localScale = Vector3.one * 0.7f;
            modelObj.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        }
        // The upgrade marker shows when either star-up or strengthen is available.
        modelObj.GetComponent<UIIconManager>().ShowUpgradeSp(newEquipInfo.ISStarBool || newEquipInfo.ISIntensifyBool);
        modelObj.GetComponent<BoxCollider>().enabled = false;
    }
    /// <summary>
    /// Fills the name (coloured by item quality), slot type, large icon, career icons, level text
    /// and stars. With isLevelUp set, the level label is animated instead of being updated
    /// directly.
    /// </summary>
    private void ShowArtifactName(ArtifactProxy.EquipBase info, bool isLevelUp = false)
    {
        Item item = DBStore.instance.getItem(info.Artifact.Id);
        name.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
        artifactType.text = Game.GetLanguageByKey(DBStore.instance.getArtifactSlot(info.Artifact.Type).NameLang);
        string modelName = string.Empty;
        GameObject objIcon = null;
        // An existing child whose name contains "iconBtn" is passed to the icon lookup so the
        // large icon is reused; it is renamed to exactly "iconBtn" below.
        foreach (Transform tran in icon)
        {
            if (tran.name.Contains("iconBtn"))
            {
                objIcon = tran.gameObject;
            }
        }
        objIcon = Game.GetResourceManager().GetIconByKey(objIcon, info.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);
        objIcon.transform.parent = icon;
        objIcon.transform.localScale = Vector3.one * 0.8f;
        objIcon.transform.localPosition = Vector3.zero;
        objIcon.name = "iconBtn";

        // Five career sprite slots under artifactDesc, all hidden first. Only the first five
        // careers get an icon; any beyond that are ignored.
        List<UISprite> type = new List<UISprite>{
             PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "1"),
             PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "2"),
             PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "3"),
             PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "4"),
             PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "5")};
        for (int i = 0; i < type.Count; i++)
        {
            type[i].gameObject.SetActive(false);
        }
        if (info.Artifact.Career.Count > 0)
        {
            for (int i = 0; i < info.Artifact.Career.Count; i++)
            {
                if (i < type.Count)
                {
                    type[i].spriteName = CommonDefine.jobIcon(info.Artifact.Career[i])[1];
                    type[i].gameObject.SetActive(true);
                }
            }
        }

        // The tween scales the label up to 1.4 over 0.2 s. On the first finish (count 0) it writes
        // the new level in the highlight colour and plays back down after a 0.1 s delay. On the
        // second finish it restores mOriLevelColor. count is captured per call, so each animation
        // keeps its own counter.
        if (isLevelUp)
        {
            TweenScale ts = level.GetComponent<TweenScale>();
            if (ts != null)
            {
                ts.ResetToBeginning();
            }
            else
            {
                ts = level.gameObject.AddComponent<TweenScale>();
            }
            ts.duration = 0.2f;
            ts.to = Vector3.one * 1.4f;
            level.color = new Color(mOriLevelColor.r, mOriLevelColor.g, mOriLevelColor.b, 1f);
            int count = 0;
            ts.SetOnFinished(new EventDelegate(
                delegate()
                {
                    level.text = Game.GetLanguageByKey("EquipUI000053", info.ServerEquipInfo.dwStrength);
                    if (count == 0)
                    {
                        level.color = new Color32(88, 180, 0, 255);
                    }
                    else
                    {
                        level.color = new Color(mOriLevelColor.r, mOriLevelColor.g, mOriLevelColor.b, 1f);
                    }
                    ts.delay = 0.1f;
                    if (count == 0)
                    {
                        ts.PlayReverse();
                    }
                    count++;
                }
            ));
            ts.PlayForward();
        }
        else
        {
            // Only the non-animated path captures the label colour, so the restore after a
            // level-up uses the colour from the last normal redraw.
            mOriLevelColor = new Color(level.color.r, level.color.g, level.color.b, 1f);
            level.text = Game.GetLanguageByKey("EquipUI000053", info.ServerEquipInfo.dwStrength);
        }
        ShowArtifactStar((int)info.ServerEquipInfo.dwStar);
    }

    /// <summary>
    /// With more stars than slots, every slot is shown and the overflow count marks the first slots
    /// with the Star5 sprite. For example, 5 slots and 7 stars give c = 2: two Star5 followed by
    /// three plain stars. Otherwise the first starNum slots are filled and the rest get StarB; that
    /// branch does not change which slots are active.
    /// </summary>
    private void ShowArtifactStar(int starNum)
    {
        bool xing50 = false;
        int c = 0;
        if (starNum > star.Length)
        {
            c = starNum - star.Length;
        }

        if (c != 0)
        {
            for (int i = 0; i < star.Length; i++)
            {
                star[i].spriteName = "SG_UI_ACustomsPass_Star";
                star[i].gameObject.SetActive(true);
                if (i < c)
                {
                    star[i].spriteName = "SG_UI_ACustomsPass_Star5";
                }
            }
        }
        else
        {
            for (int j = 0; j < star.Length; j++)
            {
                if (j < starNum)
                {
                    star[j].spriteName = "SG_UI_ACustomsPass_Star";
                }
                else
                {
                    star[j].spriteName = "SG_UI_ACustomsPass_StarB";
                }
            }
        }
    }

    private void ShowArtifactDis(ArtifactProxy.EquipBase info)
    {
        // Destroys the blocks from the previous artifact so repeated selections do not stack
        // copies under disPar.
        if (labelList.Count > 0)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                Destroy(labelList[i]);
            }
            labelList.Clear();
        }
        // Blocks are laid out top-down from y = orV3.y. Each property block is followed by a gap
        // of one row plus 5 units.
        h = orV3.y;
        int rowCount = 0;

        if (info.InitialProperty.Count > 0)
        {
            GameObject bPropertyPar = GameObject.Instantiate(this.basisProperty.gameObject) as GameObject;
            bPropertyPar.SetActive(true);
            Transform propertyPar = PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(bPropertyPar,
                "PropertyPar");
            UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(bPropertyPar, "BG");
            bPropertyPar.transform.parent = disPar.transform;
            bPropertyPar.transform.localScale = Vector3.one;
            bPropertyPar.transform.localPosition = new Vector3(0, h);
            // Zero values and the Fight entry are skipped, so rowCount counts only the rows
            // actually drawn.
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> property in info.InitialProperty)
            {
                //属性

                if (property.Value != 0 && property.Key != CommonDefine.HeroProperty.Fight)
                {

                    GameObject go = GameObject.Instantiate(this.propertyItem.gameObject) as GameObject;
                    go.SetActive(true);

                    UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go,
                        "PropertyName");
                    UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go, "PropertyValue");
                    name.text =
                        Game.GetLanguageByKey(
                            CommonDefine.PropertyType((int)property.Key).name);
                    name.color = new Color32(109, 74, 42, 255);
                    value.text = string.Format("[b]{0}", property.Value);
                    go.transform.parent = propertyPar;
                    go.transform.localPosition = new Vector3(0, 5f - 30f * rowCount, 0);
                    go.transform.localScale = Vector3.one;
                    rowCount++;
                }
            }
            // Rows sit 30 units apart starting at y = 5, and the background is 32 units per row.
            // With 3 rows the background is 230 by 96, and h drops by 32 * 4 + 5 = 133, so from
            // 190 the next block starts at 57.
            bg.SetDimensions(230, 32 * rowCount);
            labelList.Add(bPropertyPar);
            h -= 32 * (rowCount + 1) + 5;
        }

        // Second block: one row per steel entry, each showing its id's property name and count,
        // laid out with the same spacing as the first block.
        if (info.ServerEquipInfo.vecSteelInfo.Count > 0)
        {
            GameObject aPropertyPar = GameObject.Instantiate(this.addProperty.gameObject) as GameObject;
            aPropertyPar.SetActive(true);
            Transform propertyPar = PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(aPropertyPar,
                "PropertyPar");
            UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(aPropertyPar, "BG");
            aPropertyPar.transform.parent = disPar.transform;
            aPropertyPar.transform.localScale = Vector3.one;
            aPropertyPar.transform.localPosition = new Vector3(0, h, 0);
            rowCount = 0;
            for (int j = 0; j < info.ServerEquipInfo.vecSteelInfo.Count; j++)
            {
                GameObject go = GameObject.Instantiate(this.propertyItem.gameObject) as GameObject;
                go.SetActive(true);

                UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go,
                    "PropertyName");
                UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go, "PropertyValue");
                name.text =
                    Game.GetLanguageByKey(
                        CommonDefine.PropertyType((int)info.ServerEquipInfo.vecSteelInfo[j].dwId).name);
                value.text = string.Format("[b]{0}", (int)info.ServerEquipInfo.vecSteelInfo[j].dwCount);
                go.transform.parent = propertyPar;
                name.color = new Color32(109, 74, 42, 255);
                go.transform.localPosition = new Vector3(0, 5f - 30f * rowCount, 0);
                go.transform.localScale = Vector3.one;
                rowCount++;
            }
            bg.SetDimensions(230, 32 * rowCount);
            labelList.Add(aPropertyPar);
            h -= 32 * (rowCount + 1) + 5;
        }

        // Skill blocks are placed at the current h and do not move it. Only the first skill id in
        // the star data is shown, and only if the skill table has that entry.
        if (info.Star != null)
        {
            if (info.Star.SkillId.Count > 0)
            {
                Skill skill = DBStore.instance.getSkill(info.Star.SkillId[0]);
                if (skill != null)
                {
                    GameObject go = GameObject.Instantiate(this.addSkill.gameObject);
                    go.gameObject.SetActive(true);
                    go.transform.parent = disPar.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = new Vector3(0, h);
                    UILabel skillName = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
                    UILabel desc = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Desc");

                    skillName.text = string.Format("[b]{0} {1}{2}", Game.GetLanguageByKey(skill.NameID), Game.GetLanguageByKey("Upgrade000002"), skill.SkillLevel);
                    desc.text = Game.GetLanguageByKey(skill.DescID);
                    labelList.Add(go);
                }
            }
            if (info.Star.SpeSkillId != 0)
            {
                Skill skill02 = DBStore.instance.getSkill(info.Star.SpeSkillId);
                if (skill02 != null)
                {
                    GameObject go = GameObject.Instantiate(this.exclusiveSkill.gameObject);
                    UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
                    go.gameObject.SetActive(true);
                    go.transform.parent = disPar.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = new Vector3(0, h);
                    UILabel desc = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Desc");
                    desc.text = Game.GetLanguageByKey(skill02.DescID);
                    labelList.Add(go);
                }
            }
        }
    }


    /// <summary>
    /// Instantiates disItem with a localized label, placed at h - addH, and moves h down by the
    /// label height plus addH. For example, a label height of 20 with the default addH of 10 places
    /// it at h - 10 and lowers h by 30.
    /// </summary>
    private GameObject LeftName(string name, int addH = 10, bool isSpeSkill = false)
    {
        GameObject go = GameObject.Instantiate(this.disItem);
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(go, "LeftName");
        label.text = Game.GetLanguageByKey(name);
        label.gameObject.SetActive(true);
        go.name = label.height.ToString();
        go.SetActive(true);
        go.transform.parent = disPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, h - addH, 0);
        h = h - (label.height + addH);
        if (isSpeSkill)
        {
            label.color = new Color32(255, 117, 0, 255);
        }
        else
        {
            label.color = new Color32(80, 57, 44, 255);
        }
        return go;
    }

    /// <summary>
    /// Same cursor rule as LeftName with a fixed 5-unit gap: placed at h - 5, and h drops by the
    /// name label's height plus 5. Steel rows get a different name colour.
    /// </summary>
    private GameObject ArtifactProperty(int propertyID, string propertyName, int propertyValue, bool isSteel = false)
    {
        GameObject go = GameObject.Instantiate(this.disItem);
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "PropertyName");
        UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go, "PropertyValue");
        name.text = propertyName;
        value.text = string.Format("[b]{0}", propertyValue);
        name.gameObject.SetActive(true);
        value.gameObject.SetActive(true);
        go.name = name.height.ToString();
        go.transform.parent = disPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, h - 5, 0);
        h = h - (name.height + 5);
        go.SetActive(true);
        if (isSteel)
        {
            name.color = new Color32(193, 66, 0, 255);
        }
        else
        {
            name.color = new Color32(80, 57, 44, 255);
        }
        return go;
    }

    private void MSGReplace(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0f);
        transform.parent.GetComponent<UI_ArtifactWnd>().MainMove(true);
        // Moves the parent's main panel, then opens SelectArtifactWnd with one comma-separated
        // string: hero uid, wear position, then the constants 3 and 0.
        Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, false, string.Format("{0},{1},{2},{3}", heroInfo.Uid, mPos, 3, 0));
    }

    private void MSGDischarge(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Sends a wear request for the selected artifact at its current position with byWearFlag
        // 2. No local state changes here; the view is left as it is.
        ArtifactProxy.SendReqWearEquip(new NGReqWearEquip()
        {
            qwEquipId = this.equipBase.ServerEquipInfo.qwEquipId,
            dwHeroId = (uint)this.heroInfo.Uid,
            dwPostion = (uint)this.mPos,
            byWearFlag = 2,
        });
    }

    /// <summary>
    /// The bottom buttons are hidden while a sub-window is open. They come back only through
    /// SetArtifactJurisdiction when the open upgrade becomes unavailable.
    /// </summary>
    public void MSGIntensifyWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        transform.parent.GetComponent<UI_ArtifactWnd>().SetIntensifyWnd();
        replaceBtn.gameObject.SetActive(false);
        dischargeBtn.gameObject.SetActive(false);
        inheritEqupBtn.gameObject.SetActive(false);
        type = ArtifactType.intensif;
        SelectBtn(type);
    }

    public void MSGStarWnd(GameObject go)
    {
        // The star window is gated by the player level check for this system; when it fails, the
        // message is filled in with role-base row 162's value.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_STAR))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            transform.parent.GetComponent<UI_ArtifactWnd>().SetUpgradeStar();
            replaceBtn.gameObject.SetActive(false);
            dischargeBtn.gameObject.SetActive(false);
            inheritEqupBtn.gameObject.SetActive(false);
            type = ArtifactType.star;
            SelectBtn(type);
        }
        else
        {
            ((INotifier)Facade.Instance).SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("EquipAdd141001", DBStore.instance.getRoleBase(162).Value));
        }
    }

    private void MSGOpenArtifactSwitchWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Passes the selected artifact's equip id, so equipBase must already be set.
        Game.GetUIManager().OpenWnd(ArtifactSwitchWnd.NAME, true, false, equipBase.ServerEquipInfo.qwEquipId);
    }

    /// <summary>
    /// Resets all three upgrade buttons to full alpha, then dims the one for the active mode to
    /// 0.6; none leaves them all at full alpha.
    /// </summary>
    private void SelectBtn(ArtifactType type)
    {
        SetStarUpBtnAlpha(1, intensifyBtn);
        SetStarUpBtnAlpha(1, starBtn);
        SetStarUpBtnAlpha(1, washBtn);
        switch (type)
        {
            case ArtifactType.intensif:
                SetStarUpBtnAlpha(0.6f, intensifyBtn);
                break;
            case ArtifactType.star:
                SetStarUpBtnAlpha(0.6f, starBtn);
                break;
            case ArtifactType.wash:
                SetStarUpBtnAlpha(0.6f, washBtn);
                break;
            default:
                break;
        }

    }
    private void MSGWashWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        transform.parent.GetComponent<UI_ArtifactWnd>().SetWash();
        replaceBtn.gameObject.SetActive(false);
        dischargeBtn.gameObject.SetActive(false);
        inheritEqupBtn.gameObject.SetActive(false);
        type = ArtifactType.wash;
        SelectBtn(type);
    }

    /// <summary>
    /// Makes ReSizeScr a one-shot: the clip region and offset are applied only on the first call.
    /// </summary>
    private bool hasResizeScr = false;
    private void ReSizeScr()
    {
        if (!hasResizeScr)
        {
            hasResizeScr = true;
            scrPan.gameObject.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 404, 380);
            scrPan.transform.parent.transform.localPosition = new Vector3(0, -25, 0);
            scrPan.ResetPosition();
        }
    }

    private GameObject curSelectItemObj;
    /// <summary>
    /// A name that does not parse leaves index at 0, selecting the first artifact. SelectBtn runs
    /// after the selection because SetStarUpBtnColor resets alpha to 1 on available buttons, which
    /// would otherwise undo the active-mode dimming.
    /// </summary>
    private void MSGArtifactIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700013, 0f);
        int index = 0;
        int.TryParse(go.name, out index);
        SelectArtifact(heroArtifactList[index].ServerEquipInfo.qwEquipId, isRelics: true);
        SelectBtn(type);
        // Redraws the icons so the checked frame and scale follow the new mPos.
        heroIconPWC.RefreshList();
    }
}
