/*
 * Controls the world map window. ShowPVEWorldMap receives the map data and proxy and puts the map
 * hierarchy on the PVEMap layer. It hands itself to PVEWorldMapMoveComponent through ShowMap,
 * then, for each region title, works out from player level how many chapters are open, whether a
 * reward box is waiting, and whether the model is lit or locked. During input the move component
 * calls back CheckMouseEnter, CheckMouseExit and OnClickState; OnClickState reads the mPveMapInfo
 * stored by ShowPVEWorldMap, so that call must come first. The return button goes back to the main
 * scene, loading it behind a fade when needed.
 */
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class StateWndComponentEx : MonoBehaviour
{
    public UIButton returnBtn;

    PVEProxy proxy = null;
    int mGoToMapID;
    PVEUIWndComponent mPVEUIWndComp = null;
    Dictionary<int, PVEProxy.ChapterInfo> mMuChaptersInfo;

    public PVEWorldMapMoveComponent pveWorldMapMoveComp;

    public Transform[] stateTitleLabels;
    public MajorDoorplate majorDoorplate;

    public MajorSelectObjectEx majorSelectObject;
    /// <summary>
    /// Ensures majorSelectObject.Init runs once, whichever of Start or ShowPVEWorldMap gets there
    /// first.
    /// </summary>
    bool hasInitMajorDoorplate = false;

    public void ChangeToState(int index)
    {
    }

    // Use this for initialization
    void Start()
    {
        if (returnBtn != null)
        {
            UIEventListener.Get(returnBtn.gameObject).onClick = OnClickReturnBtn;
        }

        ChangeToState(mGoToMapID);
        InitMajorDoorplate();
    }

    void InitMajorDoorplate()
    {
        if(!hasInitMajorDoorplate)
        {
            // Any TweenRotation on the select object is enabled before Init.
            if(majorSelectObject.gameObject.GetComponent<TweenRotation>()!= null)
                majorSelectObject.gameObject.GetComponent<TweenRotation>().enabled = true;
            majorSelectObject.Init(majorDoorplate);
            hasInitMajorDoorplate = true;
        }
    }
    //点击种类
    public void CheckMouseEnter(string name)
    {
        majorSelectObject.CheckMouseEnter(name);
    }

    public void CheckMouseExit()
    {
        majorSelectObject.CheckMouseExit();
    }

    /// <summary>
    /// Returns true as soon as any chapter of the region has a box in OPEN state, and false for a
    /// region with no chapters. It needs proxy to have been set by ShowPVEWorldMap.
    /// </summary>
    bool HasPrizeBox(PVEProxy.PVEMapInfo pveMapInfo)
    {
        foreach (int chapterId in pveMapInfo.levelChpaterDic.Values)
        {
            List<PVEProxy.ChapterPrizeBox> chapterPrizebox = proxy.GetPrizeBoxByChapterID(chapterId);
            for (int i = 0; i < chapterPrizebox.Count;i++ )
            {
                if (chapterPrizebox[i].openSate == PVEProxy.ChapterPrizeBox.OpenSate.OPEN)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /**
     * 显示完整的地图
     * **/
    Dictionary<int, PVEProxy.PVEMapInfo> mPveMapInfo;
    public void ShowPVEWorldMap(PVEUIWndComponent pveUIWndComp, PVEProxy proxy, Dictionary<int, PVEProxy.PVEMapInfo> pveMapInfo)
    {
        InitMajorDoorplate();

        this.proxy = proxy;
        mPVEUIWndComp = pveUIWndComp;
        mPveMapInfo = pveMapInfo;

        pveWorldMapMoveComp.gameObject.layer = LayerMask.NameToLayer("PVEMap");
        // Without includeInactive, only active transforms (including the root) are returned, so
        // inactive children keep their old layer.
        Transform[] pt = pveWorldMapMoveComp.GetComponentsInChildren<Transform>();
        if (pt != null)
        {
            for (int i = 0; i < pt.Length; i++)
            {
                Transform tf = pt[i];
                tf.gameObject.layer = LayerMask.NameToLayer("PVEMap");
            }
        }

        pveWorldMapMoveComp.ShowMap(this);

        //跳转大关校验
        Transform lockTarget = null;

        if (stateTitleLabels != null)
        {
            // Title i matches map key i+1 and doorplate index i, so title 0 shows map 1. Titles
            // whose key is missing are left untouched.
            for (int i = 0; i < stateTitleLabels.Length; i++)
            {
                if (pveMapInfo.ContainsKey(i + 1))
                {
                    PVEProxy.PVEMapInfo pveMap = pveMapInfo[i + 1];
                    UISprite lv1 = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[i].gameObject, "LV1");
                    UISprite lv2 = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[i].gameObject, "LV2");
                    UISprite lv3 = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[i].gameObject, "LV3");
                    UISprite tips = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[i].gameObject, "TipsIcon");
                    PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    int openChapterCount = 0;
                    // Counts chapters whose OpenLv is at or below the player level. Chapters at
                    // 10, 20 and 30 with the player at level 25 give 2, which shows two LV
                    // sprites.
                    foreach (int chapterId in pveMap.levelChpaterDic.Values)
                    {
                        Chapter chapterData = ((DBStore)DBStore.instance).getChapter(chapterId);
                        if (chapterData.OpenLv <= playerProxy.level)
                        {
                            openChapterCount++;
                        }
                    }

                    if (HasPrizeBox(pveMap))
                    {
                        tips.gameObject.SetActive(true);
                        // The shake is added only when none is running, so repeated calls do not
                        // stack tweens; the loop resets the tip's rotation through OnFinishShake.
                        if (tips.GetComponent<iTween>() == null)
                        {
                            Hashtable hash = new Hashtable();
                            hash.Add("amount", new Vector3(0, 0, 15));
                            hash.Add("time", 0.6f);
                            hash.Add("delay", 1.5f);
                            hash.Add("oncomplete", "OnFinishShake");
                            hash.Add("oncompletetarget", this.gameObject);
                            hash.Add("oncompleteparams", tips.gameObject);
                            hash.Add("looptype", iTween.LoopType.loop);
                            iTween.ShakeRotation(tips.gameObject, hash);
                        }
                    }
                    else
                    {
                        tips.gameObject.SetActive(false);
                    }

                    Transform modelTransfrom = majorDoorplate.m_modelTransforms[i];
                    Transform cloudTransfrom = majorDoorplate.m_cloudTransforms[i];
                    if (modelTransfrom != null)
                    {
                        if (modelTransfrom != null)
                            Destroy(modelTransfrom.gameObject.GetComponent<iTween>());

                        // A region with no open chapter hides its title, disables selection, sets
                        // the shader's _L to -0.15 (open regions get 0), and keeps its cloud.
                        if (openChapterCount == 0)
                        {
                            stateTitleLabels[i].gameObject.SetActive(false);
                            modelTransfrom.GetComponent<MajorShowSelectedEx>().enabled = false;
                            if (modelTransfrom.GetComponent<Renderer>() != null)
                            {
                                modelTransfrom.GetComponent<Renderer>().material.SetFloat("_L", -0.15f);
                            }
                            if (lockTarget == null)
                            {
                                lockTarget = majorDoorplate.m_modelTransforms[i - 1];
                            }
                        }
                        else
                        {
                            stateTitleLabels[i].gameObject.SetActive(true);
                            modelTransfrom.GetComponent<MajorShowSelectedEx>().enabled = true;
                            if (modelTransfrom.GetComponent<Renderer>() != null)
                            {
                                modelTransfrom.GetComponent<Renderer>().material.SetFloat("_L", 0);
                            }
                            // Only open regions hide their cloud.
                            cloudTransfrom.gameObject.SetActive(false);
                        }
                    }

                    // The size and half scale are reapplied on every call.
                    lv1.SetDimensions(86, 102);
                    lv2.SetDimensions(86, 102);
                    lv3.SetDimensions(86, 102);

                    lv1.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    lv2.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    lv3.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                    // The count picks the layout: 1 sprite centred, 2 at x ±27, or 3 at -55, 0 and
                    // 55, all at y -30. Counts above 3 match no case and leave the sprites' active
                    // state and position as they were.
                    switch (openChapterCount)
                    {
                        case 0:
                            lv1.gameObject.SetActive(false);
                            lv2.gameObject.SetActive(false);
                            lv3.gameObject.SetActive(false);
                            break;
                        case 1:
                            lv1.gameObject.SetActive(true);
                            lv2.gameObject.SetActive(false);
                            lv3.gameObject.SetActive(false);
                            lv1.transform.localPosition = new Vector3(0, -30, 0);
                            break;
                        case 2:
                            lv1.gameObject.SetActive(true);
                            lv2.gameObject.SetActive(true);
                            lv3.gameObject.SetActive(false);
                            lv1.transform.localPosition = new Vector3(-27, -30, 0);
                            lv2.transform.localPosition = new Vector3(27, -30, 0);
                            break;
                        case 3:
                            lv1.gameObject.SetActive(true);
                            lv2.gameObject.SetActive(true);
                            lv3.gameObject.SetActive(true);
                            lv1.transform.localPosition = new Vector3(-55, -30, 0);
                            lv2.transform.localPosition = new Vector3(0, -30, 0);
                            lv3.transform.localPosition = new Vector3(55, -30, 0);
                            break;
                    }
                }
            }
        }

        //跳转大关校验
        if (lockTarget != null && lockTarget.gameObject.GetComponent<iTween>() == null)
        {
            Hashtable hash = new Hashtable();
            hash.Add("from", 0f);
            hash.Add("to", 0.3f);
            hash.Add("time", 1f);
            hash.Add("delay", 0f);
            hash.Add("light", true);
            hash.Add("onupdate", "onLightUpdate");
            hash.Add("looptype", iTween.LoopType.pingPong);
            iTween.ValueTo(lockTarget.gameObject, hash);
        }
    }

    public void onLightUpdate(float delta)
    {
    }

    public void OnFinishShake(GameObject go)
    {
        // Receives the tip through oncompleteparams and clears its rotation after each shake pass.
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    public void OnClickState(GameObject obj)
    {
        Debug.Log("OnClickState  name = " + obj.name);
        string name = obj.name;
        int mapId = 0;
        // A name that is not numeric leaves mapId at 0, which normally matches no entry.
        int.TryParse(name, out mapId);
        int levelId = 1;
        if (mPveMapInfo.ContainsKey(mapId))
        {
            PVEProxy.PVEMapInfo pveMap = mPveMapInfo[mapId];
            if (pveMap.levelChpaterDic.Count == 0)
            {
                // The indexer needs an entry for key 1. When the region has no chapter entries, a
                // passing level check only posts the StateMapNotOpen text; otherwise it opens the
                // region's chapter points.
                if (pveMap.levelChapterInfoDic[levelId] != null)
                {
                    SanGuo.DB.Chapter chapter = pveMap.levelChapterInfoDic[levelId];
                    if (ErrorCodeWnd.PlayerInfoCheck(
                                         PlayerProxy.RoleAttrType.RA_LEVEL,
                                         chapter.OpenLv,
                                         false))
                    {
                        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("StateMapNotOpen"));
                        Game.GetAudioManager().PlayUIAudio(1002);
                    }
                }
            }
            else
            {
                if (pveMap.levelChapterInfoDic[levelId] != null)
                {
                    SanGuo.DB.Chapter chapter = pveMap.levelChapterInfoDic[levelId];
                    if (ErrorCodeWnd.PlayerInfoCheck(
                                         PlayerProxy.RoleAttrType.RA_LEVEL,
                                         chapter.OpenLv,
                                         false))
                    {
                        mPVEUIWndComp.ShowPVEChapterPoints(mapId);
                        Game.GetAudioManager().PlayUIAudio(1001);
                    }
                }
            }
        }
    }

    public void FadeInSceneLoadingEnd()
    {
        // Fade-in callback: switches to the main scene, then swaps the PVE window for the main
        // scene window on MaxLayer.
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().CloseWnd(PVEUIWnd.NAME);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    public void OnClickReturnBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);

        // If the main scene is not loaded yet, the switch goes through a loading fade with
        // FadeInSceneLoadingEnd as its callback; otherwise the windows are swapped at once.
        if (!Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
        {
            Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else
        {
            Game.GetUIManager().CloseWnd(PVEUIWnd.NAME);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        }
    }

    public void FixedUpdate()
    {
        if(stateTitleLabels != null && majorDoorplate != null)
        {
            // Refreshes the doorplates every physics step from the title transforms.
            majorDoorplate.ShowDoorplateUpdate(stateTitleLabels);
        }
    }
}
