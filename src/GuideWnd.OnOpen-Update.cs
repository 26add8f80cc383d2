/*
 * Runs the forced new-player guide steps and the main scene's optional guide hints. OnOpen caches
 * four child objects, and each HandleGuide* method picks its behaviour from
 * guideProxy.topForceGuideStep.curSubGuideID. For that step it shows either the bottom dialogue
 * tips or the hand pointer, and registers a callback that does the guided action and then calls
 * ToNextGuide(true). Every handled step first stores its ID in lastSubGuideID. Separately, Update
 * runs every frame while the main scene window is open. It shows or hides two non-forced hand
 * hints on that window, based on player level lists read from the database, but only when no
 * forced step is active and this window's own tips are hidden.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;


/// <summary>
/// 新手引导界面
/// </summary>
public partial class GuideWnd : BaseWnd
{
	/// <summary>
	/// Key under which this window is known, in the same way this code passes MainSceneWnd.NAME and
	/// AllHeroWnd.NAME to the UI manager and Facade.
	/// </summary>
	public static string NAME = "GuideWnd";

	/// <summary>
	/// 根GameObject赋值后一定要 调用本函数 获取到各组件
	/// </summary>
	protected override void	OnOpen(object transData)
	{
		// Runs before the lookups below, which need WndRootGameobject to be set already.
		base.OnOpen(transData);

		// Transform.Find returns null for a missing child, and reading .gameObject then throws, so
		// all four children must exist under the root with exactly these names.
		mGuideBottomTips = WndRootGameobject.transform.Find("UI_BottomTips").gameObject;
		mGuideHandTips = WndRootGameobject.transform.Find("UI_HandTips").gameObject;
		mGuideScreenCollider = WndRootGameobject.transform.Find("UI_ScreenCollider").gameObject;
        // Cached here but only switched off, by the closing steps 18 and 138.
        mGuidePVE = WndRootGameobject.transform.Find("UI_PVE").gameObject;
	}

	protected override void OnClose()
	{
		base.OnClose();

		// ShowBottomTips and HideBottomTips test mGuideBottomTips for null, so after close they
		// leave the widget alone; ShowBottomTips still plays the step's sound.
		mGuideBottomTips = null;
		mGuideHandTips = null;
	}

	/// <summary>
	/// Fills the bottom dialogue from the step and its Tips list, then shows it; callBack is handed
	/// to the widget, and every caller here passes force as ShowBG == 1.
	/// </summary>
	public void ShowBottomTips(GuideSubStep subGuideStep,UI_GuideBottomTips.ClickBGSpriteCallBack callBack = null,bool force = false)
	{
		// Read before the widget null check, so subGuideStep must be non-null even when the widget
		// is gone.
		List<string> tips = subGuideStep.Tips;

		if(mGuideBottomTips != null)
		{
			// Content is set before the object is activated, so the widget appears with this
			// step's text rather than the previous one.
			mGuideBottomTips.GetComponent<UI_GuideBottomTips>().SetContent(subGuideStep,tips,callBack,force);
			mGuideBottomTips.SetActive(true);
		}

		//给新手引导对话加上声音
		if(subGuideStep.Sound != 0)
		{
			// Sound 0 means no sound; any other value is passed on as the UI audio ID.
			Game.GetAudioManager().PlayUIAudio(subGuideStep.Sound );
		}

	}
	
	/// <summary>
	/// Only deactivates the widget; its last content is kept until the next SetContent.
	/// </summary>
	public void HideBottomTips()
	{
		if(mGuideBottomTips != null)
		{
			mGuideBottomTips.SetActive(false);
		}
	}

    /// <summary>
    /// PVE任务引导提示
    /// </summary>
    private void HidePVEGuideTips()
    {
        // Hides the main scene's level-based hand hint, but only while both of this window's
        // widgets are hidden; if either is showing, the hint is left as it is. Update calls this
        // when the level condition fails.
        if (!mGuideBottomTips.activeSelf && !mGuideHandTips.activeSelf)
        {
            MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            // The main scene component can be null, in which case there is nothing to hide.
            if (mainSceneWnd.mMainSceneWndComp != null)
            {
                mainSceneWnd.mMainSceneWndComp.uiGuideHandTips.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 日常任务引导提示
    /// </summary>
    private void HideTaskGuideTips()
    {
        // Same rule as HidePVEGuideTips, applied to the daily task hint (uiGuideTaskTips) instead
        // of uiGuideHandTips.
        if (!mGuideBottomTips.activeSelf && !mGuideHandTips.activeSelf)
        {
            MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (mainSceneWnd.mMainSceneWndComp != null)
            {
                mainSceneWnd.mMainSceneWndComp.uiGuideTaskTips.gameObject.SetActive(false);
            }
        }
    }
	#region 每一步引导处理

	/// <summary>
	/// 处理伙伴强化和伙伴洗炼引导
	/// </summary>
	/// <param name="guideProxy"></param>
	/// <param name="subGuideStep"></param>
	private void HandleGuideTianMing(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		// A null step does nothing; otherwise only the branch matching the current sub-guide ID
		// (41 to 47) runs, and an ID outside that range does nothing.
		if (subGuideStep != null)
		{
			//角色 进入麻衣s界面 点击地图的聊天按钮
			if (guideProxy.topForceGuideStep.curSubGuideID == 41)
			{
				// Set before the readiness check, so the flag is true even on a call where the
				// scene or window is not ready and nothing is shown; step 47 clears it.
				GuideProxy.inHeroGuide = true;
				if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&
					Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
				{
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					// lastSubGuideID is recorded and ClearAllWnd runs before the tips appear;
					// tapping the tips calls ToNextGuide(true).
					ClearAllWnd();
					// Only ShowBG equal to 1 gives force true; 0 or any other value gives false.
					ShowBottomTips(subGuideStep,() => { ToNextGuide(true); }, subGuideStep.ShowBG == 1 ? true : false);
				}
			}

			//提示玩家点击武将按钮 点击完 打开武将列表
			else if (guideProxy.topForceGuideStep.curSubGuideID == 42)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The hand is activated before SetSubGuideStep configures it. The arguments false,
				// Vector2.zero and true are the same in every hand step of this file, and the
				// lambda is the action run for the step.
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep,false,Vector2.zero,true,
					() =>
				   {
					   MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					   if (mainSceneWnd != null)
					   {
						   // The fixed hero ID 10020004 is turned into an index by SetHeroIndex,
						   // and that index is passed to AllHeroWnd as a string.
						   HeroProxy heroProxy_ = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
						   uint heroID = 10020004;
						   int heroIndex = heroProxy_.SetHeroIndex(heroID);
						   
                           Game.GetAudioManager().PlayUIAudio(1001);
						   if (heroProxy_ != null)
						   {
							   heroProxy_.SendReqHeroList();
						   }

						   Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, "" + heroIndex);                           
					   }

					   // Outside the null check, so the guide advances even when the main scene
					   // window is not found.
					   ToNextGuide(true);					   	                                                            
				   });
			}

			//提示选择诸葛村夫 选完打开英雄页面
            else if (guideProxy.topForceGuideStep.curSubGuideID == 43 && Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
			{
				// Reached only when AllHeroWnd is already open; otherwise ID 43 does nothing on
				// this call.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				
				HeroProxy heroProxy_ = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				uint heroID = 10020004;
				int index = heroProxy_.SetHeroIndex(heroID);
				// Places the hand on a grid of six per row, 120 apart across and 170 down, using
				// integer division, with the size fixed at 200,200. For example, index 7 gives x =
				// -300 + 1*120 = -180 and y = 170 - 1*170 = 0, so "-180,0,200,200"; index 0 gives
				// "-300,170,200,200". This overwrites the step object's value.
				subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200",(-300+index % 6 * 120),(170 - index / 6 * 170));
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep,false,Vector2.zero,true,
					() =>
					{
						AllHeroWnd window = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
						window.mAllHero.GuideHero();
						ToNextGuide(true);
					});
			}

			//提示选强化按钮
			else if (guideProxy.topForceGuideStep.curSubGuideID == 44)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
						if(heroSceneWnd != null)
						{
							// Switches the hero scene to its Equip tab before the guide moves on
							// to the equip steps.
							heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Equip, false);
						}
						ToNextGuide(true);
					});
			}
			
			//强化物品
			else if (guideProxy.topForceGuideStep.curSubGuideID == 45)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
						if (heroSceneWnd != null)
						{
							// The upgrade is started from the callback; the guide advances whether
							// or not HeroSceneWnd was found.
							heroSceneWnd.mHeroSceneWndComp.heroEquip.AutoEquipUpgrade(null);
						}
						ToNextGuide(true);
					});
			}

			//提示洗炼按钮
			else if (guideProxy.topForceGuideStep.curSubGuideID == 46 && Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
			{
				// Runs only while HeroSceneWnd is open.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
							   () =>
							   {
								   HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
								   if (heroSceneWnd != null)
								   {
									   heroSceneWnd.mHeroSceneWndComp.heroEquip.MSGHeroBreak(null);
									   // Unlike the other steps, ToNextGuide is inside the null
									   // check, so if HeroSceneWnd is not found this callback does
									   // not advance the guide.
									   ToNextGuide(true);
								   }
							   });
			}
			//洗炼成功完成引导 并增加经验和奖励
			else if (guideProxy.topForceGuideStep.curSubGuideID == 47)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ShowBottomTips(subGuideStep, () =>
				{
					// Records guide point 7 with the server, advances, and only then clears
					// inHeroGuide.
					GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
					if(gameServerProxy != null)
					{
						gameServerProxy.SendRecordGuidePoint(7);
					}
					ToNextGuide(true);
					GuideProxy.inHeroGuide = false;
				}, subGuideStep.ShowBG == 1 ? true : false);
			}
		}

	}



	/// <summary>
	/// 处理伙伴星级突破引导
	/// </summary>
	/// <param name="guideProxy"></param>
	/// <param name="subGuideStep"></param>
	private void HandleGuideHeroStar(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		// Follows the same sequence as HandleGuideTianMing, but for IDs 71 to 76, with the star
		// upgrade in place of the equip and break steps. It records guide point 13 at the end.
		if (subGuideStep != null)
		{
			//角色进入麻衣s界面 点击地图的聊天按钮
			if (guideProxy.topForceGuideStep.curSubGuideID == 71)
			{
				// As with step 41, the flag is set even when the scene check below fails; step 76
				// clears it.
				GuideProxy.inHeroGuide = true;
				
				if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&
					Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
				{
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd();
					ShowBottomTips(subGuideStep, () => { ToNextGuide(true); }, subGuideStep.ShowBG == 1 ? true : false);
				}
			}

			//提示玩家点击武将按钮 点击完 打开武将列表
			else if (guideProxy.topForceGuideStep.curSubGuideID == 72)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null)
						{
							HeroProxy heroProxy_ = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
							uint heroID = 10020004;
							int heroIndex = heroProxy_.SetHeroIndex(heroID);

                            Game.GetAudioManager().PlayUIAudio(1001);
							if (heroProxy_ != null)
							{
								heroProxy_.SendReqHeroList();
							}

							Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, "" + heroIndex);
						}
						
						ToNextGuide(true);
					});
			}

			//提示选择诸葛村夫 选完打开英雄页面
            else if (guideProxy.topForceGuideStep.curSubGuideID == 73 && Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
			{
				// Same grid placement as step 43: index 2 gives "-60,170,200,200".
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);

				HeroProxy heroProxy_ = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				uint heroID = 10020004;
				int index = heroProxy_.SetHeroIndex(heroID);
				subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", (-300 + index % 6 * 120), (170 - index / 6 * 170));
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						AllHeroWnd window = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
						window.mAllHero.GuideHero();
						ToNextGuide(true);
					});
			}

			//提示选星级突破按钮
			else if (guideProxy.topForceGuideStep.curSubGuideID == 74)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
						if (heroSceneWnd != null)
						{
							// Opens the star upgrade flow; the actual request is sent in step 75.
							heroSceneWnd.mHeroSceneWndComp.currentHeroInfo.MSGHeroStarUpgrade(null);
						}
						ToNextGuide(true);
					});
			}

			//星级突破
			else if (guideProxy.topForceGuideStep.curSubGuideID == 75)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
						if (heroSceneWnd != null)
						{
							//Tip界面变成了新手教学面板，导致突破按钮超出当前层级，从而导致无法收到点击事件
							//因此先将新手教学界面关闭之后再发起突破消息
							Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME);
							heroSceneWnd.mHeroSceneWndComp.currentHeroInfo.SendHeroStarUP();
						}

						ToNextGuide(true);
					});
			}
			//星级突破成功完成引导 并增加经验和奖励
			else if (guideProxy.topForceGuideStep.curSubGuideID == 76)
			{
				// Ends the star guide. The server point is recorded before advancing, and
				// inHeroGuide is cleared last.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ShowBottomTips(subGuideStep, () =>
				{
					GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
					if (gameServerProxy != null)
					{
						gameServerProxy.SendRecordGuidePoint(13);
					}
					ToNextGuide(true);
					GuideProxy.inHeroGuide = false;
				}, subGuideStep.ShowBG == 1 ? true : false);
			}
		}
	
	}


    /// <summary>
    /// 处理新手入门时前05关的引导
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    private void HandleGuidePVE01(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles IDs 11 to 18. Unlike the hero guides, step 11 folds the scene and window checks
        // into its own condition, so when they fail, none of the other branches match either.
        if (subGuideStep != null)
        {
            //角色进入主界面点击地图的聊天按钮
            if (guideProxy.topForceGuideStep.curSubGuideID == 11 && 
                Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&
                Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                ShowBottomTips(subGuideStep, () => { ToNextGuide(true); },subGuideStep.ShowBG == 1 ? true : false);
            }
            
            //提示玩家点击武将按钮 点击完 打开武将列表
            else if (guideProxy.topForceGuideStep.curSubGuideID == 12)
            {
				// Recorded at once, while the hand itself appears only after 0.2 seconds.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					    () =>
					    {
						    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						    if (mainSceneWnd != null)
						    {
							    HeroProxy heroProxy_ = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
							    uint heroID = 10020004;
							    int heroIndex = heroProxy_.SetHeroIndex(heroID);

                                Game.GetAudioManager().PlayUIAudio(1001);
							    if (heroProxy_ != null)
							    {
								    heroProxy_.SendReqHeroList();
							    }

							    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, "" + heroIndex);
						    }

						    ToNextGuide(true);							
					    });
                });
            }
            
            //提示选择诸葛村夫 选完打开英雄页面
            else if (guideProxy.topForceGuideStep.curSubGuideID == 13)
            {
                // No grid position is computed here, so the hand uses the step's stored
                // HandPosAndSize.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
                    () =>
                    {
                        AllHeroWnd window = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                        window.mAllHero.GuideHero();
                        ToNextGuide(true);
                    });
            }

            //提示选技能按钮
            else if (guideProxy.topForceGuideStep.curSubGuideID == 14)
            {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The screen collider is turned off before the hand is shown; this callback only
                // advances the guide.
                mGuideScreenCollider.SetActive(false);
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
								   () =>
								   {
                                       ToNextGuide(true);
                                   });
            }
            
            //技能升级
            else if (guideProxy.topForceGuideStep.curSubGuideID == 15)
            {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						ToNextGuide(true);
					});
            }
            
            //提示选强化按钮
            else if (guideProxy.topForceGuideStep.curSubGuideID == 16)
            {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // Steps 14 and 16 both turn the collider off; step 15 leaves it as step 14 left
                // it.
                mGuideScreenCollider.SetActive(false);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,                                   
                    () =>
                    {
                        HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        if(heroSceneWnd!= null)
                        {
                            heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Equip, false);
                        }
                        ToNextGuide(true);
                    });
            }
            
            //强化物品
            else if (guideProxy.topForceGuideStep.curSubGuideID == 17)
            {
				// Shows nothing; the guide advances on its own after 0.25 seconds.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(0.25f,() =>
				{
					ToNextGuide(true);
				});
            }

            //提示关闭
            else if (guideProxy.topForceGuideStep.curSubGuideID == 18)
            {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The PVE panel is hidden at once, while the server record (point 1) and the
                // advance happen after 0.2 seconds.
                mGuidePVE.SetActive(false);
                Game.GetTimeManager().TimeDelay(0.2f,() =>
				{
					GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;

                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint(1);
                    }

					TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
					if(taskProxy != null)
					{
						Debug.Log("gameServerProxy   +++   "+1);
					}

					ToNextGuide(true);
				});
            }
        }
    }

	/// <summary>
	/// 处理新手入门时前08关的引导
	/// </summary>
	/// <param name="guideProxy"></param>
	/// <param name="subGuideStep"></param>
	private void HandleGuidePVE08(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		// Handles IDs 131 to 138, which match steps 11 to 18 with two differences: step 137 shows
		// a hand that runs AutoEquipUpgrade instead of a timed skip, and step 136 does not touch
		// the screen collider.
		if (subGuideStep != null)
		{
		   //角色进入主界面点击地图的聊天按钮
			if (guideProxy.topForceGuideStep.curSubGuideID == 131 && 
				Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&
				Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ClearAllWnd();
				ShowBottomTips(subGuideStep, () => { ToNextGuide(true); },subGuideStep.ShowBG == 1 ? true : false);
			}
			
			//提示玩家点击武将按钮 点击完 打开武将列表
			else if (guideProxy.topForceGuideStep.curSubGuideID == 132)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay(0.2f, () =>
				{
					mGuideHandTips.SetActive(true);
					mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
						() =>
						{
							MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
							if (mainSceneWnd != null)
							{
								HeroProxy heroProxy_ = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
								uint heroID = 10020004;
								int heroIndex = heroProxy_.SetHeroIndex(heroID);
								// Here the audio manager is null-checked before playing sound
								// 1001.
								if (Game.GetAudioManager() != null)
									Game.GetAudioManager().PlayUIAudio(1001);

								if (heroProxy_ != null)
								{
									heroProxy_.SendReqHeroList();
								}

								Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, "" + heroIndex);
							}

							ToNextGuide(true);							
						});
				});
			}
			
			//提示选择诸葛村夫 选完打开英雄页面
			else if (guideProxy.topForceGuideStep.curSubGuideID == 133)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						AllHeroWnd window = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
						window.mAllHero.GuideHero();
						ToNextGuide(true);
					});
			}
			
			//提示选技能按钮
			else if (guideProxy.topForceGuideStep.curSubGuideID == 134)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
									 () =>
									 {
										 ToNextGuide(true);
									 });
			}
			
			//技能升级
			else if (guideProxy.topForceGuideStep.curSubGuideID == 135)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						ToNextGuide(true);
					});
			}
			
			//提示选强化按钮
			else if (guideProxy.topForceGuideStep.curSubGuideID == 136)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,                                   
					() =>
					{
						HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
						if (heroSceneWnd != null)
						{
							heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Equip, false);
						}
						ToNextGuide(true);
					});
			}
			
			//强化物品
			else if (guideProxy.topForceGuideStep.curSubGuideID == 137)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
					() =>
					{
						HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
						if (heroSceneWnd != null)
						{
							heroSceneWnd.mHeroSceneWndComp.heroEquip.AutoEquipUpgrade(null);
						}
						ToNextGuide(true);
					});
			}

			//提示关闭
			else if (guideProxy.topForceGuideStep.curSubGuideID == 138)
			{
				// Records the same guide point 1 as step 18.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuidePVE.SetActive(false);
				Game.GetTimeManager().TimeDelay(0.2f,() =>
				{
					GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;

					if (gameServerProxy != null)
					{
						gameServerProxy.SendRecordGuidePoint(1);
					}

					ToNextGuide(true);
				});
			}
		}
	}

	/// <summary>
	/// 处理关卡9的引导 (101126): each sub-step shows its tip and goes on when it is tapped.
	/// </summary>
	private void HandleGuidePVE09(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		// Every sub-step is handled alike, whatever its ID: the bottom tips are shown, and tapping
		// them advances.
		if (subGuideStep != null)
		{
			lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
			ShowBottomTips(subGuideStep, () => { ToNextGuide(true); }, subGuideStep.ShowBG == 1 ? true : false);
		}
	}

	#endregion
	/// <summary>
	/// 任务提示
	/// </summary>
	public override void Update()
	{
		// The guide proxy is fetched again on every frame, and all later checks here read its
		// current state.
		base.Update();

		GuideProxy guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;

		//主场景只要有一次打开  且此界面就要打开 参数都为null的情况
		if (Game.GetUIManager().JustWndOpenExceptTop(MainSceneWnd.NAME))
		{
			// The rest runs only when JustWndOpenExceptTop reports the main scene window.
			PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			List<int> ids1 = new List<int>();
			// Row 100's Value is split on commas into a list of player levels; if the row is
			// missing the list stays empty, Contains is false, and the hint is hidden.
			RoleBase roleBase = DBStore.instance.getRoleBase(100);
			if (roleBase != null)
			{
				CommonFunc.StringSplitListValue<int>(roleBase.Value, ids1, ',');
			}
			// 玩家等级在配置列表中时 就显示“快”按钮
			if (guideProxy.topForceGuideStep == null && guideProxy.TopHandAndTipsIsNull() && ids1.Contains(playerProxy.level))
			{
				// The hint is only shown while no forced step or hand/tips are active and both of
				// this window's own widgets are hidden.
				if (!mGuideBottomTips.activeSelf && !mGuideHandTips.activeSelf)
				{
					MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					// Skipped when the hint is already active, so this setup runs once per showing
					// instead of every frame.
					if (mainSceneWnd.mMainSceneWndComp != null && !mainSceneWnd.mMainSceneWndComp.uiGuideHandTips.gameObject.activeSelf)
					{
						// Sub-step 13 from the database supplies the hint content.
						GuideSubStep subGuideStep = DBStore.instance.getGuideSubStep(13);
						mainSceneWnd.mMainSceneWndComp.uiGuideHandTips.gameObject.SetActive(true);

						//如果伙伴种族拥有开启点击状态 则点击菜单按钮闪烁
						mainSceneWnd.GuideClickMenu2Btn(true);

						// SetNonForceSubGuideStep is given a null callback, so nothing advances
						// when the hint is used; SetMainSceneFightHand is then called on the same
						// component.
						mainSceneWnd.mMainSceneWndComp.uiGuideHandTips.GetComponent<UI_GuideHandTips>().SetNonForceSubGuideStep(subGuideStep, null);
						mainSceneWnd.mMainSceneWndComp.uiGuideHandTips.SetMainSceneFightHand();
					}
				}
			}
			else
			{
				// If the level condition fails, the hint is hidden, subject to HidePVEGuideTips's
				// own check that both widgets are hidden.
				HidePVEGuideTips();
			}


            // 只要有日常任务就显示“快”按钮
            List<int> ids = new List<int>();
            // Row 227 works the same way as row 100 but drives the task hint with sub-step 112;
            // the two checks are independent, so both hints can show at once.
            RoleBase roleBase2 = DBStore.instance.getRoleBase(227);
            if (roleBase2 != null)
            {
                CommonFunc.StringSplitListValue<int>(roleBase2.Value, ids, ',');
            }
            if (guideProxy.topForceGuideStep == null && guideProxy.TopHandAndTipsIsNull() && ids.Contains(playerProxy.level))
            {
                if (!mGuideBottomTips.activeSelf && !mGuideHandTips.activeSelf)
                {
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd.mMainSceneWndComp != null && !mainSceneWnd.mMainSceneWndComp.uiGuideTaskTips.gameObject.activeSelf)
                    {
                        GuideSubStep subGuideStep = DBStore.instance.getGuideSubStep(112);
                        mainSceneWnd.mMainSceneWndComp.uiGuideTaskTips.gameObject.SetActive(true);
                        mainSceneWnd.mMainSceneWndComp.uiGuideTaskTips.GetComponent<UI_GuideHandTips>().SetNonForceSubGuideStep(subGuideStep, null);
                        mainSceneWnd.mMainSceneWndComp.uiGuideTaskTips.SetMainSceneFightHand();
                    }
                }
            }
            else
            {
                // Hidden under the same rule as the level hint.
                HideTaskGuideTips();
            }
		}


	}

}
