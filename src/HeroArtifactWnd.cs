/*
 * Window wrapper for the artifact screen. OnOpen parses "heroUID,artifactIndex" from transData and
 * initialises the UI_ArtifactWnd component. HandleNotification maps artifact notifications onto
 * that component's refresh methods. OnRefresh reloads the hero list before redrawing the artifact
 * view. mAtrifacrWnd is only assigned in OnOpen, so the notification cases that call it and the
 * artifact redraw in OnRefresh depend on OnOpen having run first.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class HeroArtifactWnd : BaseWnd
{
    public static string NAME = "HeroArtifactWnd";
    public UI_ArtifactWnd mAtrifacrWnd = null;

    /// <summary>
    /// 监听消息队列
    /// </summary>
    private List<int> mListNotification = new List<int> { CEvent.Open_Artifact, CEvent.ARTIFACT_CONSTRENGTH_NTY, CEvent.ARTIFACT_STARUP_NTY,
        CEvent.ARTIFACT_WASH_RSP_SUCC, CEvent.ARTIFACT_RETIER_NTY, CEvent.ARTIFACT_SETWASH_RSP, CEvent.ARTIFACT_CHANGELOOK_NTY,
        CEvent.Refresh_Battle_Point, CEvent.ARTIFACT_INITATTR_RSP, CEvent.ARTIFACT_ACTIVATE_X_NTY, CEvent.Artifact_CONSTRENGTH_CRIT_INTENSIFY_NTY };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    /// <summary>
    /// Base handling runs first for every notification. Cases with an empty body do nothing more
    /// here. The strengthen, crit-strengthen, star-up, wash and attribute-init notifications each
    /// redraw the matching part of mAtrifacrWnd.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case CEvent.Open_Artifact /*开启神器*/:
                {
                    break;
                }
            case CEvent.ARTIFACT_CONSTRENGTH_NTY:      // 强化返回，用于初始化强化属性显示的List
                {
                    mAtrifacrWnd.RefreshIntensify();
                    break;
            }
            case CEvent.ARTIFACT_STARUP_NTY:    // 升星返回，用于初始化界面当前属性值和下一星属性值
                {
                    mAtrifacrWnd.RefreshStar();
                    break;
                }
            case CEvent.ARTIFACT_WASH_RSP_SUCC:  // 幻化响应成功
                {
                    mAtrifacrWnd.RefreshWash();
                    break;
                }
            case CEvent.ARTIFACT_RETIER_NTY:  // 神器阶数
                {
                    break;
                }
            case CEvent.ARTIFACT_SETWASH_RSP:  // 神器幻化设置
                {
                    break;
                }
            case CEvent.ARTIFACT_CHANGELOOK_NTY:  // 切换外观
                {
                    break;
                }
            case CEvent.Refresh_Battle_Point:   // 更新总战力
                {
                    break;
                }
            case CEvent.ARTIFACT_INITATTR_RSP:   // 属性初始化
                {
                    // Attribute initialisation redraws the same wash view as a successful wash.
                    mAtrifacrWnd.RefreshWash();
                    break;
                }
            case CEvent.ARTIFACT_ACTIVATE_X_NTY: // 技能开启
                {
                    break;
                }
            case CEvent.Artifact_CONSTRENGTH_CRIT_INTENSIFY_NTY: // 强化成功后的属性联动
                {
                    // 重新加载强化tab
                    mAtrifacrWnd.RefreshIntensify();

                    break;
                }
        }
    }





    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mAtrifacrWnd = WndRootGameobject.GetComponent<UI_ArtifactWnd>();
        if (mAtrifacrWnd != null && transData != null)
        {
            // Example: "7,2" gives hero 7 and artifact 2, and "7" leaves the index at 0. A
            // non-numeric part also yields 0, since a failed TryParse writes 0.
            string[] param = transData.ToString().Split(',');

            int heroUID = 0;
            int artifactIndex = 0;

            if (param.Length > 0)
            {
                int.TryParse(param[0], out heroUID);

                if (param.Length > 1)
                {
                    int.TryParse(param[1], out artifactIndex);
                }
            }
            // The root is activated before Init, so the component initialises while its GameObject
            // is active.
            WndRootGameobject.SetActive(true);
            mAtrifacrWnd.Init(heroUID, artifactIndex);
        }
    }


    public override void OnRefresh()
    {
        base.OnRefresh();
        // The hero list is refreshed on every refresh, whether or not the window root exists.
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;   //获取英雄代理类
        heroProxy.RefreshHeroList();
        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if (mAtrifacrWnd != null)
            {
				// The artifact view is only redrawn while the current scene is the main scene;
				// elsewhere the root is just reactivated.
				if(Game.GetScenesManager().CurrentScene.SceneName == MainScene.NAME){
             		mAtrifacrWnd.RefreshArtifact();
				}
            }
        }
    }
}
