/*
 * Runs the hero rebirth dialog. Init must be called with a hero id: it finds the child widgets,
 * shows the cost either as a gold amount or as a held item count, and wires the rebirth button for
 * the affordable or the unaffordable case. The affordable path checks artifact bag room and the
 * hero's recyclable items before asking for confirmation. MSGRebirth then sends a treasure request
 * if the hero wears a treasure, followed by the rebirth request. Update keeps the button disabled
 * while the countdown in time is positive.
 */
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
/// <summary>
/// 重生界面
/// </summary>
public class UI_HeroRebirthWnd : MonoBehaviour
{
    private UILabel desc;

	private UISprite rebirthBtn;
    private UILabel rebirthLabel;

	private UILabel goldNum;
    private UISprite goldspr;

    private UILabel gratis;

    private UISprite close;
    private UISprite bg;

    int heroID;

    /// <summary>
    /// Countdown in seconds; Update lowers it by the frame time each frame.
    /// </summary>
    double time;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (time >= 0)
        {
            ShowTime(time);
            time -= Time.deltaTime;
        }
        else
        {
            ShowTime(0);
        }
    }
    /// <summary>
    /// 添加时间显示
    /// </summary>
    /// <param name="time"></param>
    void ShowTime(double time)
    {
        // A positive time dims the button to half alpha, shows the whole seconds (3.7 shows 3) and
        // disables its collider so it can't be clicked; otherwise the normal label and the
        // collider come back.
        if (time > 0)
        {
            rebirthBtn.GetComponent<UISprite>().alpha = 0.5f;
            rebirthLabel.text = string.Format("[b]{0}", (int)time);
            rebirthBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            rebirthBtn.GetComponent<UISprite>().alpha = 1;
            rebirthLabel.text = Game.GetLanguageByKey("Retire0005");
            rebirthBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }

    void InitObj()
    {
        // Widgets are found by fixed child paths, so renaming children in the prefab breaks these
        // lookups; Init calls this before it uses any of them.
        desc = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Desc");
        rebirthBtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"RebirthBtn");
        rebirthLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "RebirthBtn/Label");
        goldspr = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "GoldSpr");
        gratis = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Gratis");
        goldNum = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Gold");
        close = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/Close");
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/BG");
        // Both the close button and the background close the window through the UI manager.
        UIEventListener.Get(close.gameObject).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonCanc);
            Game.GetUIManager().CloseWnd(HeroRebirthWnd.NAME,force: false);
        };

        UIEventListener.Get(bg.gameObject).onClick = (GameObject go) =>
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonCanc);
            Game.GetUIManager().CloseWnd(HeroRebirthWnd.NAME,force: false);
        };
    }

    public void Init(int heroid)
    {
        HeroProxy proxy = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        heroID = heroid;
        InitObj();
        desc.text = Game.GetLanguageByKey("Retire0001");
        // The cost comes from role-base entry 237 and the rebirth item id from entry 243; both are
        // parsed as integers.
        int gold=int.Parse(((DBStore)DBStore.instance).getRoleBase(237).Value);
        Hero hero=((DBStore)DBStore.instance).getHero(heroid);
        goldNum.text = string.Format("[b]{0}", gold);
        goldNum.gameObject.SetActive(true);
        gratis.gameObject.SetActive(false);
        goldspr.gameObject.SetActive(true);
        // The affordable branch runs when either the coin check for this cost or the bag check for
        // one of the entry 243 item passes. The item check is then repeated to choose between
        // showing the item with its bag count or the gold icon with the amount.
        if (ErrorCodeWnd.PlayerInfoCoin(1, gold, true) || ErrorCodeWnd.playerBagCheckJudge(int.Parse(((DBStore)DBStore.instance).getRoleBase(243).Value), 1))
        {
            goldNum.color = new Color32(112, 79, 47, 255);
            if (ErrorCodeWnd.playerBagCheckJudge(int.Parse(((DBStore)DBStore.instance).getRoleBase(243).Value), 1))
            {
                PlayerBagProxy bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
                goldspr.spriteName = "Icon40000733s";
                goldNum.text = string.Format("[b]{0}", bagProxy.GetItemCountByID(int.Parse(((DBStore)DBStore.instance).getRoleBase(243).Value)));
            }
            else
            {
                goldspr.spriteName = ((DBStore)DBStore.instance).getCoin(1).CoinIcon;
                goldNum.text = string.Format("[b]{0}", gold);
            }
            goldspr.MakePixelPerfect();
            goldspr.transform.localScale = Vector3.one * 0.7f;
            // Everything is checked again on click, so the prompt reflects the state at that
            // moment rather than when the window opened.
            UIEventListener.Get(rebirthBtn.gameObject).onClick = (GameObject go) => 
            {
                int artifactCount = proxy.GetRecruitHero((ulong)heroID).ArtifactBaseDic.Count;
                ArtifactProxy artifact = (ArtifactProxy)Facade.Instance.RetrieveProxy(ArtifactProxy.NAME);
                // The hero's artifacts must fit in the artifact bag. For example, 48 in the bag
                // plus 3 on the hero is 51, which exceeds a maximum of 50 and shows the
                // Artifact00143 notice instead.
                if(artifact.BagArtufactDic.Count + artifactCount <= artifact.bagMaxContainsCount){
                // AllRecycleItem fills the list read next; an empty list means there is nothing to
                // recycle and shows Retire0004.
                proxy.GetRecruitHero((ulong)heroID).AllRecycleItem();
                if (proxy.GetRecruitHero((ulong)heroID).GetAllRecycleItem.Count > 0)
                {
                    // The confirmation text mentions the item when the item check passes and the
                    // gold cost otherwise; either way, confirming calls MSGRebirth.
                    if (ErrorCodeWnd.playerBagCheckJudge(int.Parse(((DBStore)DBStore.instance).getRoleBase(243).Value), 1))
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Retire0006", Game.GetLanguageByKey(hero.NameID)), MSGRebirth);
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Retire0003", gold, Game.GetLanguageByKey(hero.NameID)), MSGRebirth);
                    }
                }else{
                    Facade.Instance.SendNotification(NotificationName.MSG_NOTITE_NOTIFICAION,string.Format(Game.GetLanguageByKey("Retire0004")));
                }
                }else{
                    Facade.Instance.SendNotification(NotificationName.MSG_NOTITE_NOTIFICAION, string.Format(Game.GetLanguageByKey("Artifact00143")));
                }
            };
        }
        else
        {
            goldspr.spriteName = ((DBStore)DBStore.instance).getCoin(1).CoinIcon;
            goldspr.MakePixelPerfect();
            goldspr.transform.localScale = Vector3.one * 0.7f;
            goldNum.text = string.Format("[b]{0}", gold);
            // Unaffordable case: the cost is drawn in a different color, and the button only calls
            // PlayerInfoCoin with false, never opening the confirmation.
            goldNum.color = new Color32(193, 20, 17, 255);
            UIEventListener.Get(rebirthBtn.gameObject).onClick = (GameObject go) =>
            {
                ErrorCodeWnd.PlayerInfoCoin(1, gold, false);
            };
        }
    }

    void MSGRebirth()
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonClick);
        HeroProxy proxy = ((HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME));
        RecruitHero recruitHero = proxy.GetRecruitHero((ulong)heroID);
        // If the hero wears a treasure, a wear request with type 2 is sent for it before the
        // rebirth request.
        if (recruitHero.GetHeroTreasure != null)
        {
            TreasureProxy treasureProxy = (TreasureProxy)Facade.Instance.RetrieveProxy(TreasureProxy.NAME);
            NGReqWearCimelia req = new NGReqWearCimelia();
            req.commuuid = recruitHero.GetHeroTreasure.GetTreasureUID;
            req.heroid = (uint)heroID;
            req.type = 2;
            treasureProxy.SendReqWearCimelia(req);
        }
        proxy.SendReqHeroRebirth((uint)heroID);
    }
}
