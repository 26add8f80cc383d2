/*
 * Fills a player profile panel from a PlayerBaseInfo and wires its buttons. Start hooks the
 * avatar, logout, VIP and, when assigned, share clicks. ReFresh is called from outside with the
 * player's data and also reads HeroProxy, FBShareProxy, GuildProxy and the DB tables to fill the
 * labels, experience bar, camp flag, guild flag and avatar. The VIP red dot is set in ReFresh and
 * cleared each frame by Update once VIPProxy.VipGiftHaveSign turns false. The click handlers open
 * other windows through the UI manager, or reset static flags on other windows when the player
 * goes back to login.
 */
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using Battle;

public class RoleInfoWndComponent : MonoBehaviour {
    public UILabel id;
    public UILabel level;
    public UILabel name;
    public UILabel heroTotolCount;
    public UILabel heroUpLimit;
    public UILabel vip;
    public UISprite camp;
    public UILabel leagueName;
    public UISprite icon;
    public UISlider levelSlider;
    public GameObject vipBtn;
    public GameObject changeNameBtn;
    public UIButton redeemCodeBtn;
    public UIButton backLoginBtn;
    public GameObject expShopBtn;
    public GameObject expTip;
    public GameObject redeemCodeWnd;
    public GameObject changeIconWnd;
    public GameObject tipsWnd;
    public GameObject iconGreenDot;
    public GameObject shareBtn;
    /// <summary>
    /// Last info passed to ReFresh, kept so the rename check can compare its level against
    /// name_levelLimit.
    /// </summary>
    private PlayerBaseInfo playerBaseInfo;
    /// <summary>
    /// Minimum player level for renaming, parsed in each ReFresh from the RoleNameBase entry with
    /// key 7; it stays 0 if that value does not parse as an int.
    /// </summary>
    private int name_levelLimit;
    void Start () {
        // The back-to-login button starts hidden and nothing in this class shows it again, though
        // its click handler is still wired.
        backLoginBtn.gameObject.SetActive (false);
        UIEventListener.Get (icon.gameObject).onClick = OnclickChangeIconBtn;
        UIEventListener.Get (backLoginBtn.gameObject).onClick = OnClickBackLoginBtn;
        UIEventListener.Get (vipBtn).onClick = OnClickVipBtn;
        if (shareBtn != null)
            UIEventListener.Get (shareBtn).onClick = OnClickShareBtn;
    }

    void Update () {       
        // Update can only hide the VIP red dot, never show it; showing it is left to ReFresh,
        // which sets it from the same flag.
        if (!VIPProxy.VipGiftHaveSign) {
            var clearParent = vipBtn.transform.Find ("Sprite").gameObject;
            if (clearParent.activeSelf)
                clearParent.SetActive (VIPProxy.VipGiftHaveSign);
        }
    }
		
    public void ReFresh (PlayerBaseInfo info) {
        // The share button is hidden first and only shown again when the share proxy has share
        // info whose shareOpen is nonzero.
        if (shareBtn != null)
            shareBtn.SetActive (false);
        FBShareProxy fbShareProxy = Facade.Instance.RetrieveProxy (FBShareProxy.NAME) as FBShareProxy;
        if (shareBtn != null && fbShareProxy.ackShareInfo != null && fbShareProxy.ackShareInfo.shareOpen != 0)
            shareBtn.SetActive (true);
        HandelIconBtn ();
        levelSlider.showFGValue = 0.006f;
        playerBaseInfo = info;
        // The "[b]" prefix is NGUI's bold markup; the other labels use it too.
        id.text = "[b]" + info.userID.ToString ();
        level.text = "[b]" + info.level.ToString ();
        name.text = "[b]" + info.name;
        // When the flag is set, the stored name is replaced by a localized text rather than shown.
        if (info.isOrgimalName == true) {
            name.text = Game.GetLanguageByKey ("LoginUI0019");
        }
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
        // The label shows owned heroes over owned plus recruitable ones; for example 12 entries in
        // HeroDataDic and 8 in DRecruitHeroDic show "[b]12/20".
        int totalCount = heroProxy.HeroDataDic.Count + heroProxy.DRecruitHeroDic.Count;
        heroTotolCount.text = "[b]" + heroProxy.HeroDataDic.Count + "/" + totalCount.ToString ();        
        ShowCampPicture (info.campID);
        heroUpLimit.text = "[b]" + info.level.ToString ();
        vip.text = "[b]VIP " + info.vipLevel.ToString ();        
        // The bar fill is the fraction of this level's experience gained; for example 300 of 1200
        // gives 0.25 and the child label reads "300/1200".
        levelSlider.value = (float)info.curLevelExp / (float)info.curLevelExpMax;
        levelSlider.gameObject.GetComponentInChildren<UILabel> ().text = "[b]" + info.curLevelExp.ToString () + "/"+info.curLevelExpMax.ToString();              
        if (icon != null) {
            // playerPicID is looked up as a role avatar first and as a hero ID otherwise; if no
            // atlas is found for the icon key, the sprite keeps whatever it showed before.
            if (DBStore.instance.RoleAvatarDic().ContainsKey((int)info.playerPicID)) {
                RoleAvatar avatar = DBStore.instance.getRoleAvatar ((int)info.playerPicID);
                if (avatar != null) {
                    UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(avatar.Icon);
                    if (atlas != null) {
                        icon.atlas = atlas;
                        icon.spriteName = avatar.Icon;
                    }
                }
            }
            else {
                Hero hero = DBStore.instance.getHero ((int)info.playerPicID);
                if (hero != null) {
                    UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
                    if (atlas != null) {
                        icon.atlas = atlas;
                        icon.spriteName = hero.Icon;
                    }
                }
            }
        }
        RoleNameBase roleNameNode = DBStore.instance.getRoleNameBase (7);
        int.TryParse (roleNameNode.Value, out name_levelLimit);
        // Renaming is only wired once the level reaches the limit; below it, no handler is
        // attached by this call and the button sprite is drawn at half alpha.
        if (playerBaseInfo.level >= name_levelLimit) {
            // Plain assignment rather than += keeps repeated ReFresh calls from stacking the same
            // handler.
            UIEventListener.Get (changeNameBtn).onClick = OnclickChangeNameBtn;
            changeNameBtn.GetComponentInChildren<UISprite> ().alpha = 1f;
        } else
            changeNameBtn.GetComponentInChildren<UISprite> ().alpha = 0.5f;
        ShowLeaguePicture (info.leagueID);

        if (VIPProxy.IsOpenCDKey) {
            redeemCodeBtn.gameObject.SetActive (true);
            UIEventListener.Get (redeemCodeBtn.gameObject).onClick = OnclickRedeemCodeBtn;
        } else {
            redeemCodeBtn.gameObject.SetActive (false);
        }

        // The child named "Sprite" under the VIP button is the red dot that Update also clears.
        GameObject vipRedDot = vipBtn.transform.Find ("Sprite").gameObject;
        vipRedDot.SetActive (VIPProxy.VipGiftHaveSign);
    }
    public void HandelIconBtn () {
        iconGreenDot.SetActive (MainSceneWnd.IsShowGreenDot);
    }
    private void ShowLeaguePicture (int leagueID) {
        // A leagueID of 0 means no guild: a localized text and the "bg" child are shown instead of
        // the flag. For any other ID, the name and flag come from GuildProxy.lobbyGuildInfo, not
        // from leagueID itself.
        if (leagueID == 0) {
            leagueName.text = Game.GetLanguageByKey ("IngameUI0024");
            leagueName.transform.Find ("Sprite").gameObject.SetActive (false);
            leagueName.transform.Find ("bg").gameObject.SetActive (true);
        } else {
            leagueName.transform.Find ("Sprite").gameObject.SetActive (true);
            leagueName.transform.Find ("bg").gameObject.SetActive (false);
            GuildProxy guildProxy = Facade.Instance.RetrieveProxy (GuildProxy.NAME) as GuildProxy;
            if (guildProxy != null) {
                ShowleagueName (guildProxy.lobbyGuildInfo);
            }
        }
    }

    /// <summary>
    /// Camp IDs 1 to 4 each pick a flag sprite; any other value hides the camp sprite.
    /// </summary>
    private void ShowCampPicture (int campID) {
        switch (campID) {
            case 1:            
                camp.gameObject.SetActive (true);
                camp.spriteName = "SG_UI_BCAMP_Flag_wei";
            break;
            case 2:           
                camp.gameObject.SetActive (true);
                camp.spriteName = "SG_UI_BCAMP_Flag_shu";
            break;
            case 3:          
                camp.gameObject.SetActive (true);
                camp.spriteName = "SG_UI_BCAMP_Flag_wu";
            break;
            case 4:            
                camp.gameObject.SetActive (true);
                camp.spriteName = "SG_UI_BCAMP_Flag_qun";
            break;
            default:
                camp.gameObject.SetActive (false);
            break;
        }
    }
    public void ShowleagueName (GuildLobbyData info) {
        // Nothing is changed unless the lobby data has a server entry with a nonzero id, so the
        // label keeps its previous text otherwise.
        if (info != null && info.serverInfo != null && info.serverInfo.id != 0) {
            leagueName.text = "[b]" + info.serverInfo.name.ToString ();          
            ShowIconSprite ((int)info.serverInfo.leagueFlag.shape);
        }
    }
    private void ShowIconSprite (int index) {
        // This local is the guild flag sprite under leagueName, not the avatar field of the same
        // name.
        UISprite icon = leagueName.transform.Find ("Sprite").gameObject.GetComponent<UISprite> ();
        // Flag shapes are zero-based and sprite names one-based with three digits: shape 0 gives
        // "Flag001", shape 11 gives "Flag012".
        icon.spriteName = string.Format ("Flag{0:000}", index + 1);
    }
    public void ShowChangeIconWnd () {
        changeIconWnd.SetActive (true);
        changeIconWnd.GetComponent<ChangeIconWndComponent> ().ShowIconList (true);
    }
    void OnclickChangeNameBtn (GameObject obj) {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager ().OpenWnd (ChangeNameWnd.NAME, true, false, false, EUILayer.MaxLayer);
    }
    void OnclickRedeemCodeBtn (GameObject obj) {
        Game.GetAudioManager().PlayUIAudio(1001);
        redeemCodeWnd.SetActive (true);
    }
    void OnclickChangeIconBtn (GameObject obj) {
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroProxy.SendReqFashionIcon ();
        // The green dot is cleared on the first avatar click only; the cleared state is saved
        // through the main scene mediator, and the dot is then hidden here.
        if (MainSceneWnd.IsShowGreenDot) {
            MainSceneWnd.IsShowGreenDot = false;
            MainSceneWnd mainSceneWndMediator = Facade.Instance.RetrieveMediator (MainSceneWnd.NAME) as MainSceneWnd;
            mainSceneWndMediator.saveLocalData ();
            HandelIconBtn ();
        }
    }
    void OnClickBackLoginBtn (GameObject obj) {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Leaving asks for confirmation first; HandleTwoSure runs only when the player confirms.
        ErrorCodeWnd.OpenSecondaryConfirmation (Game.GetLanguageByKey ("IngameUI0037"), HandleTwoSure, null, null);
    }
    void OnClickVipBtn (GameObject obj) {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The recharge sign is cleared before the VIP window opens.
        VIPProxy.mPanelRechargeSign = false;
        Game.GetUIManager ().OpenWnd (PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    void OnClickShareBtn (GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager ().OpenWnd (FBShareWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// After asking the server proxy to go back to the lobby, this resets static flags held by the
    /// recruit, talent card, magical box, main scene and city classes back to the values set here.
    /// </summary>
    void HandleTwoSure () {
        HeroRecruitProxy.haveActiveRecruitInfo = false;
        GameServerProxy netWork = Facade.Instance.RetrieveProxy (GameServerProxy.NAME) as GameServerProxy;
        netWork.BackToLobby ();
        MainSceneWnd.IsOpenAct = true;
        MajorCityClick.isRunOnce = true;
        HeroRecruitWnd.IsHaveOpenHeroRecruit = false;
        HeroRecruitWnd.IsShowDot = false;
        TalentChooseCardWnd.IsHaveOpenTalentChooseCard = false;
        TalentChooseCardWnd.IsShowDot = false;
        MagicalBoxWnd.IsHaveOpenMagicalBox = false;
        MagicalBoxWnd.IsShowDot = false;        
    }   
}
