/*
 * Builds a pre-battle panel from the data held in CampProxy.mBattleReady: labels, the guardian
 * icon, the recommended power, the try and cost line, and a wrap list of reward icons. Start hooks
 * every BoxCollider in the hierarchy, inactive ones included, to one click handler and then calls
 * InitData, so all widgets exist before they are filled. Icons made by SetPic are renamed
 * "BtnIcon" and get the same handler, which dispatches on the clicked object's name. For the
 * league carbon module, the fight button checks the player's gong against the cost and the
 * remaining tries before it enters the battle.
 */
using UnityEngine;
using System;
using SanGuo.DB;
using CALNEREN.Patterns;

public class HRSceneBattleReadyWndComponent:MonoBehaviour {
        public PUIWrapContent wrap;
         private CampProxy.BattleReady mBattleReady;


	/// <summary>
	/// Runs as a field initializer, so the proxy must already be registered with the Facade when
	/// this component is created.
	/// </summary>
	private CampProxy proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
	 void Start(){

		BoxCollider[]  colliders = this.gameObject.GetComponentsInChildren<BoxCollider>(true);

		foreach(BoxCollider collider in colliders)
		{	
			UIEventListener handler = UIEventListener.Get(collider.gameObject);			
			handler.onClick = DealClickUIButton;			
		}
		InitData();
	}





	void Update(){	

	}



	private void InitData(){
		mBattleReady = proxy.mBattleReady;


		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Tips").text = string.Format("[b]{0}", mBattleReady.Tips);
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Text").text = string.Format("[b]{0}", mBattleReady.Texts);
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Name").text = string.Format("[b]{0}", mBattleReady.GuardName);    

        // SetPic turns the icon's collider on, so it has to be turned off after the call; this
        // keeps the guardian icon from opening an item tip.
        SetPic(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/icon").gameObject, (int)mBattleReady.GuardId, 20, IconType.MonsterIcon).GetComponent<BoxCollider>().enabled=false;


        // A value of zero or less shows a localized text instead of a number.
        if (mBattleReady.RecommendedCombat > 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/fightNun").text = string.Format("[b]{0}", mBattleReady.RecommendedCombat);
        }
        else { 
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/fightNun").text =Game.GetLanguageByKey("GuildBossUI0030");
        }

		PlayerProxy player = (Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy);		
		PlayerBaseInfo mBaseInfo = player.playerBaseInfo;

        if (mBattleReady.Cost > 0)
        {
            // The coin icon comes from DBStore, keyed by CostSign.
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/power").spriteName = DBStore.instance.getCoin((int)mBattleReady.CostSign).CoinIcon;
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/power").enabled = true;
           if (mBattleReady.Sign == SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON)
            {
                // Gives the try index shown to the player, clamped to MaxNum. For example, with
                // MaxNum 3 and NowNum 1 it shows 3; with NowNum 0 it would be 4, so it shows 3.
                uint Num= mBattleReady.MaxNum - mBattleReady.NowNum + 1;
                if (Num >= mBattleReady.MaxNum)
                {
                    Num = mBattleReady.MaxNum;
                }
                // The cost is wrapped in NGUI colour markup: green when gong covers it, red
                // otherwise.
                if (mBaseInfo.gong >= mBattleReady.Cost)
                {                 
                   
                    PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/LessTime").text = string.Format (Game.GetLanguageByKey("GuildChapterUI0032"), Num , mBattleReady.MaxNum, string.Format ("[00FF00]{0}[-]", mBattleReady.Cost));
                }
                else {
                    PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/LessTime").text = string.Format(Game.GetLanguageByKey("GuildChapterUI0032"),  Num, mBattleReady.MaxNum, string.Format("[FF0000]{0}[-]", mBattleReady.Cost));
                }
            }
           else{
               PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/LessTime").text = string.Format(Game.GetLanguageByKey("GuildChapterUI0033"), mBattleReady.NowNum, mBattleReady.MaxNum, mBattleReady.Cost);
           }
		  
		} else {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/power").enabled = false;
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/LessTime").text = string.Format (Game.GetLanguageByKey("GuildChapterUI0034"), mBattleReady.NowNum, mBattleReady.MaxNum);
        }


        // InitItemData fills each list item by its index into giftList, and item clicks go to
        // DealClickUIButton.
        PublicFunction.SetPUIWrapContent(wrap, false, mBattleReady.giftList.Count, 4, DealClickUIButton, InitItemData);

	}



    private void InitItemData(GameObject item, int index) {
        UISprite spriteObject = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        // Item icons keep their collider enabled, so a click opens that item's tip.
        GameObject Larministry = SetPic(spriteObject.gameObject, mBattleReady.giftList[index], 20, IconType.ItemIcon);
        Larministry.GetComponent<BoxCollider>().enabled = true;
    }



    /// <summary>
    /// Reuses a child named "BtnIcon" if one exists; if several exist, the last one is used.
    /// Otherwise it passes null to GetIconByKey. The result is reparented under objs, reset to the
    /// local origin at unit scale, renamed "BtnIcon" so the click handler and later calls can find
    /// it, and wired to DealClickUIButton.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, IconType icon) {
        bool HavePic = false;      
        GameObject Larministry = null;
        Transform all = objs.transform;
        for (int i = 0; i < all.childCount; i++) {
            GameObject player = all.GetChild(i).gameObject ;		 	
            if (player.gameObject.name == "BtnIcon") {               
                Larministry = Game.GetResourceManager().GetIconByKey(player, id, icon, ph);
                HavePic = true;
            }
        }
        if (!HavePic) {
            Larministry = Game.GetResourceManager().GetIconByKey(Larministry, id, icon, ph);
            
        }
        Larministry.transform.parent = objs.transform;
        Larministry.transform.localPosition = new Vector3(0f, 0f, 0f);
        Larministry.transform.localScale = new Vector3(1f, 1f, 1f);
        Larministry.name = "BtnIcon";
        Larministry.GetComponent<BoxCollider>().enabled = true;
        UIEventListener handler = UIEventListener.Get(Larministry);
        handler.onClick = DealClickUIButton;	
        return Larministry;
    }


	
	
		




	/// <summary>
	/// Each branch is chosen by the clicked GameObject's name, so a renamed widget stops
	/// responding.
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)	
	{
		
		if (clickBtn.name.Equals("CloseBtn"))
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerBattleReadyWnd.NAME);			
		}
		else if (clickBtn.name.Equals("emBattleBtn")) {
			Game.GetAudioManager().PlayUIAudio(1001);
			
			// Opens the formation window on the main formation.
			EmbattleSceneWnd.OpenEmbattleData tmpData = new  EmbattleSceneWnd.OpenEmbattleData();
			tmpData.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
			Game.GetUIManager().OpenWnd (EmbattleSceneWnd.NAME,true,true,tmpData);			
		}
		else if (clickBtn.name.Equals("battleBtn"))
		{

			// 军团boss前战斗准备
			if (mBattleReady.Sign == SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON)
			{

				// If the player's gong is below the cost, only an error sound plays and the battle
				// is not started.
				if(!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GONG,(int)proxy.mBattleReady.Cost))
				{			
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}

				// Uses the same formula as InitData, but without clamping. NowNum 0 makes Num
				// exceed MaxNum, which counts as no tries left, so a notice is sent and the battle
				// is not started.
				uint Num= mBattleReady.MaxNum - mBattleReady.NowNum + 1;
				if (Num > mBattleReady.MaxNum)
				{
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("GuildChapterUI0035"));
					Game.GetAudioManager().PlayUIAudio(1002);				
					return;
				}
				else { 
					Game.GetAudioManager().PlayUIAudio(700005);
					PVEProxy pveProxy = (Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy);
					// The fight module is recorded on PVEProxy before entering the battle with
					// unPveID.
					pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON;					
					BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
					battleScene.EnterLeaguePveBattle(mBattleReady.unPveID);
				}
			}
		}
        else if (clickBtn.name.Equals("BtnIcon")){
            // The item id comes from the UIIconManager on the icon; no tip is shown when VIPProxy
            // is not registered.
            int id = clickBtn.GetComponent<UIIconManager>().tid;
            VIPProxy vp = (Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy);
            if (vp != null) {
                Game.GetAudioManager().PlayUIAudio(1001);
                vp.OpenTipById(id);                
            }

        }

	}

}
