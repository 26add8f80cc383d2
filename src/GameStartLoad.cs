/*
 * Mediator that runs the startup sequence: notifications open the loading scene, load all atlases,
 * finish delayed data and load three battle config sets. When all three battle loads report back,
 * it posts STARTLOAD_VERSIONUPDATE_COM. Update waits 1.5 seconds, then walks a chain of one-shot
 * flags, from version complete to resources loaded, scene prepared and login enabled. Each flag is
 * cleared in the frame it is acted on. In local-play mode a fight report file is replayed instead
 * of opening login.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class GameStartLoad :Mediator
{
    public static string NAME = "GameStartLoad";

	private bool mEnableLogin = false;
    private bool mResLoadEnd = false;
    private bool mVersionUpdateComplated = false;
    private bool mSerListLoadSuccess = false;

    private float mGameStartTime = 0.0f;

    /// <summary>
    /// Counts finished battle config loads and is compared with 3, the number of Load calls made in
    /// STARTGAME_LOADBATTLEDATA.
    /// </summary>
    private int mBattleResLoadCount = 0;

    private List<int> mListNotification = new List<int>()
    {
        MessageID.STARTGAME_LOAD_RESOURCE,
        MessageID.STARTGAME_LOAD_ALLATLAS,
        MessageID.DELAY_LOAD_DATA_END,
        MessageID.STARTLOAD_VERSIONUPDATE_COM,
        MessageID.STARTGAME_LOADBATTLEDATA,
    };

    public void Start()
    {
        // Flags are cleared before preloading begins; mGameStartTime is not reset here.
        Reset();
        //开始一个加载流程
        Game.GetResourceManager().PreLoad();
    }

    void Reset()
    {
        mEnableLogin = false;

        mVersionUpdateComplated = false;

        mResLoadEnd = false;
    }

    public void OpenLoadingScene()
    {
        if (Game.GetScenesManager() != null)
        {
            Game.GetScenesManager().Init(Game.GetScenesManager().gameObject);

            Game.GetScenesManager().EnterLoadingScene(true);
        }
    }

    bool ScenePrepare()
    {
        // Local play replays the report file beside the data path, while normal play arms the
        // login step for the next Update; the method returns true in both cases.
        if (Game.Instance().playLocal)
            PostLoad(Application.dataPath + "/FightReportData.bytes");
		else
			mEnableLogin = true;

		return true;
    }

    void LoadGameRes()
    {
        mResLoadEnd = true;
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);


        switch (notification.ID) {
            case MessageID.STARTGAME_LOAD_RESOURCE:
                {
                    OpenLoadingScene();
                }
                break;
            case MessageID.STARTGAME_LOAD_ALLATLAS:
                {
                    SDKProxy.SetSplashProgress(0.4F);
                    Game.GetResourceManager().LoadAllAtlas();
                }
                break;

            case MessageID.DELAY_LOAD_DATA_END:
                {
                    Game.GetResourceManager().AfterLoad();
                    SDKProxy.SetSplashProgress(0.8F);
                }

                break;

            case MessageID.STARTLOAD_VERSIONUPDATE_COM:
                {

                    mVersionUpdateComplated = true;
                }
                break;
            case MessageID.STARTGAME_LOADBATTLEDATA:
                {
                    // Reset before the loads so a repeated notification counts from zero; adding a
                    // fourth Load also means changing the 3 below.
                    mBattleResLoadCount = 0;
                    Battle.ActorEffectCfgMgr.Instance.Load(onBattleResLoadFinish, null);
                    Battle.FlyWordCfgMgr.Instance.Load(onBattleResLoadFinish, null);
                    Battle.BattleCameraCfgMgr.Instance.Load(onBattleResLoadFinish, null);
                }
                break;
        }

    }

    void onBattleResLoadFinish(object userData)
    {
        mBattleResLoadCount++;
        // Equality means the notification is posted only when the third load finishes.
        if (mBattleResLoadCount == 3)
        {
            SendNotification(MessageID.STARTLOAD_VERSIONUPDATE_COM);
        }
    }

    public void Update()
    {
        // For the first 1.5 seconds Update only adds up time, and flags set in that period wait
        // until it has passed.
        if (mGameStartTime < 1.5f)
        {
            mGameStartTime += Time.deltaTime;
            return;
        }

        // The steps run in order within one frame, so version completion can lead to the login
        // window opening in that same Update.
        if (mVersionUpdateComplated == true)
        {
            LoadGameRes();

            mVersionUpdateComplated = false;
        }

		//	 单机版登录
		if(mResLoadEnd)
		{
			mResLoadEnd = false;

			ScenePrepare();
		}

		if(mEnableLogin)
		{
			mEnableLogin = false;

			// On platforms other than Android and iPhone the preload window is closed here.
			if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
				Game.GetUIManager().CloseWnd(PreResLoadWnd.NAME);
			
			Game.GetSDKProxy().showSplashFinsh = true;
			Game.GetScenesManager().SetCurScene( "Lobby", Game.GetScenesManager().GetLoginScene() );
			Game.GetUIManager().OpenWnd(LoginWnd.NAME, true, false, null, EUILayer.MaxLayer);

			Game.GetUIManager().OpenTopWnds();
			SDKProxy.SetSplashProgress(1.0F);
			SDKProxy.HideSplashScreen();
		}
    }

    public bool PostLoad(string fightReportPath)
    {
        // Replays the given fight report in the battle scene and always returns true.
        BattleScene battleSence = Game.GetScenesManager().GetBattleScene();
        battleSence.RePlayWithLoaclData(fightReportPath);
        return true;
    }



}
