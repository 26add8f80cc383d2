/*
 * Runs the entry to the guild city battle scene. Start flies m_majorSelectObject along
 * CameraPath_39 and, meanwhile, loads the player's hero model and stands it on the gate tower.
 * When the flight ends, adjustComplete sets LegionWarScene.mBol to 3 and asks the top loading
 * window to fade in, passing ToLegionSceneFadeInSceneLoadingEnd as the callback. That callback
 * switches to MajorMoveCamera3 and opens the city battle window. The remaining methods build a
 * hero, an optional mount and a ground shadow under modelPar1 from a loaded asset dictionary; the
 * hero comes first because the mount reparents it.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using System.Linq;
using Battle;
using System.Collections;
using UnityEngine;
public class LegionCameraMove : MonoBehaviour {

    /*帮会主场景下载完毕后镜头方位不一样配置*/
    public GameObject m_majorSelectObject;
    /*帮会主场景下载完毕后镜头移动的时间*/
    public float m_time;
    private Camera m_mainCamera;
    private GameObject modelPar1;
    private GameObject heroModel1;
    private GameObject mountModel1;
    /// <summary>
    /// Ppose:初始化
    /// </summary>
    public void Start()
    {
        GameObject obj = m_majorSelectObject.gameObject;
        Vector2 v = Game.GetUIRootSize();
        MainSceneWndComponent.TweenColbol = false;
        Hashtable ht = new Hashtable();
        ht.Add("time", m_time);
        ht.Add("path", iTweenPath.GetPath("CameraPath_39"));
        ht.Add("islocal", true);
        ht.Add("oncomplete", "adjustComplete");
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(obj, ht);
        ht.Clear();

        // Called right after the tween starts, so the model is requested while the camera is still
        // flying.
        CloneModel1();
        
    }

    /// <summary>
    /// Ppose:帮会入场移动镜头结束执行的方法
    /// </summary>
    private void adjustComplete()
    {
        Debug.Log("Move Over!");
        GameObject go = GameObject.Find("AllCameras");

        if (go != null)
        {
            LegionWarScene.mBol = 3;
            // The camera switch and the battle window wait until the loading screen's fade-in
            // finishes and invokes the delegate passed here.
            Facade.Instance.SendNotification(ModuleId.TOPLOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(ToLegionSceneFadeInSceneLoadingEnd));
        }
        else
        {
            Debug.LogWarning("AllCameras is null !!");
        }
    }

    /// <summary>
    /// Ppose:开屏动画执行完毕刷新帮会npc的头顶UI
    /// </summary>
    public void ToLegionSceneFadeInSceneLoadingEnd()
    {
        Facade.Instance.SendNotification(ModuleId.BUILDMODELCHAT);
        GameObject allCameras = GameObject.Find("AllCameras");
        if (allCameras != null)
        {
            // All three cameras sit under AllCameras; afterwards only MajorMoveCamera3 stays
            // active.
            GameObject camera1 = PublicFunction.GetComponentByLocalPath<Transform>(allCameras.gameObject, "MajorMoveCamera1").gameObject;
            camera1.gameObject.SetActive(false);
            GameObject camera2 = PublicFunction.GetComponentByLocalPath<Transform>(allCameras.gameObject, "MajorMoveCamera2").gameObject;
            camera2.gameObject.SetActive(false);
            GameObject camera3 = PublicFunction.GetComponentByLocalPath<Transform>(allCameras.gameObject, "MajorMoveCamera3").gameObject;
            camera3.gameObject.SetActive(true);
            Game.GetUIManager().OpenWnd(PlayerLegionCityBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);

        }
    }



    /// <summary>
    /// Ppose:构造头顶的模型和战斗数据
    /// </summary>
    private void CloneModel1()
    {
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string modelKey;

        // The player's picture id is looked up first in the role avatar table and, if absent
        // there, in the hero table. The Model field found is the resource key to load.
        if (Game.GetDBDataLoader().RoleAvatarDic().ContainsKey((int)proxy.playerBaseInfo.playerPicID))
        {
            modelKey = Game.GetDBDataLoader().RoleAvatarDic()[(int)proxy.playerBaseInfo.playerPicID].Model;
        }
        else
        {
            modelKey = Game.GetDBDataLoader().HeroDic()[(int)proxy.playerBaseInfo.playerPicID].Model;
        }

        // SetHeroModel receives the resource loaded for this key.
        Game.GetResourceManager().LoadResByKey(modelKey, SetHeroModel);

    }


    #region 武将模型
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {

        // The model is mounted under this object's child GateTowerPatrol_right/3, which places it
        // on the gate tower.
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "GateTowerPatrol_right/3").gameObject;
        if (heroModel1 == null)
        {
            Debug.LogWarning("heroModel1 == null");
            return;
        }
        if (obj != null)
        {
            GameObject g = (GameObject)Instantiate(obj);
            float scale = g.transform.localScale.x;
            g.transform.parent = heroModel1.transform;
            // The instance's own transform is reset so that it takes the mount point's position,
            // rotation and scale.
            g.transform.localEulerAngles = new Vector3(0, 0, 0);
            g.transform.localScale = new Vector3(1, 1, 1);
            g.transform.localPosition = new Vector3(0, 0, 0);
            Animation anim = PublicFunction.GetComponentByLocalPath<Animation>(g.gameObject, "Mesh");
            // CrossFade starts Run and PlayQueued queues another Run after it. Setting clip makes
            // Run the default when the animation is played without a name.
            anim.CrossFade("Run");
            anim.PlayQueued("Run");
            anim.clip = anim.GetClip("Run");
        }

    }
    /// <summary>
    /// Ppose:头顶模型资源下载完毕后挂载在模型点模型下
    /// </summary>
    /// <param name="objDic">模型</param>
    /// <param name="userData"></param>
    private void OnAssetListLoadFinish1(Dictionary<string, UnityEngine.Object> objDic, object userData)
    {
        Dictionary<int, UnityEngine.Object> heroandmountDic = new Dictionary<int,UnityEngine.Object>();
        bool bol = false;
        // Splits the assets by key: the asset whose key contains userData's text goes to slot 0 as
        // the hero, and any other goes to slot 1 as the mount. Each slot holds only one asset,
        // because a second Add with the same int key throws. Slot 0 must be filled, or the lookup
        // below throws.
        foreach(KeyValuePair<string,UnityEngine.Object> kp in objDic)
        {
            if (kp.Key.Contains(userData.ToString()))
            {
                heroandmountDic .Add(0,kp.Value);
            }
            else
            {
                heroandmountDic.Add(1, kp.Value);
            }
        }
         CreateHeroModel1(userData.ToString(),heroandmountDic [0]);

         // The mount is built after the hero because CreateMountModel1 reparents heroModel1 onto
         // it.
         if (heroandmountDic .Count>1)
        {
            CreateMountModel1(userData.ToString(), heroandmountDic[1]);
        }


    }

    /// <summary>
    /// Ppose:创建头顶武将模型
    /// </summary>
    /// <param name="key"></param>
    /// <param name="obj"></param>
    /// <param name="userData"></param>
    private void CreateHeroModel1(string key, UnityEngine.Object obj, object userData = null)
    {
        List<GameObject> children = new List<GameObject>();
        // GetComponentsInChildren returns modelPar1's own transform first. Starting at index 1
        // therefore clears every earlier model under it while keeping the parent.
        foreach (Transform t in modelPar1.gameObject.GetComponentsInChildren<Transform>())
        {
            children.Add(t.gameObject);
        }
        for (int i = 1; i < children.Count; i++)
        {
            if (children.Count > 1)
            {
                DestroyImmediate(children[i]);
            }
        }
        var go = (GameObject)Instantiate(obj);
        // The prefab's world scale on x becomes the uniform local scale under modelPar1.
        float scale = go.transform.lossyScale.x;


        float newScale = scale;
        go.transform.parent = modelPar1.transform;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localPosition = Vector3.zero;

        go.transform.localScale = new Vector3(newScale, newScale, newScale);
        heroModel1 = go;

        //创建脚底光圈
        Game.GetResourceManager().LoadResByKey("ActorShadow", CreateHeroShadow1);

    }
    /// <summary>
    /// Ppose:创建头顶坐骑模型(默认是武将，等再次初始化顾问资源才换成坐骑做武将的父节点)
    /// </summary>
    /// <param name="key"></param>
    /// <param name="obj"></param>
    /// <param name="userData"></param>
    private void CreateMountModel1(string key, UnityEngine.Object obj, object userData = null)
    {
        var go = (GameObject)Instantiate(obj);
        float scale = go.transform.localScale.x;
        float newScale = 1f;

        go.transform.parent = modelPar1.transform;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localPosition = Vector3.zero;
        mountModel1 = go;
        // The hero is reparented to the mount's actorMeshPosPoint and its local pose is zeroed, so
        // it follows the mount.
        heroModel1.transform.parent = mountModel1.GetComponent<MountCfg>().actorMeshPosPoint;
        heroModel1.transform.localPosition = Util.zeroVec3;
        heroModel1.transform.localRotation = Util.indentityQuaternion;
        go.transform.localScale = new Vector3(newScale, newScale, newScale);

        // Hero and mount must each have a child named Mesh with an Animation; both get the same
        // Run setup as in SetHeroModel.
        Animation anim = heroModel1.transform.Find("Mesh").GetComponent<Animation>();
        Animation anim1 = mountModel1.transform.Find("Mesh").GetComponent<Animation>();
        anim.CrossFade("Run");
        anim1.CrossFade("Run");

        anim.PlayQueued("Run");
        anim.clip = anim.GetClip("Run");

        anim1.PlayQueued("Run");
        anim1.clip = anim1.GetClip("Run");
    }

    /// <summary>
    /// Ppose:创建武将模型脚底光影
    /// </summary>
    /// <param name="key"></param>
    /// <param name="obj"></param>
    /// <param name="userData"></param>
    private void CreateHeroShadow1(string key, UnityEngine.Object obj, object userData)
    {
        var go = (GameObject)Instantiate(obj);
        go.transform.parent = modelPar1.transform;
        go.transform.localPosition = Vector3.zero;
        // The shadow sits at modelPar1's origin, stretched to 1.8 by 1.2 by 3 in its space.
        go.transform.localScale = new Vector3(1.8f, 1.2f, 3);
    }

    #endregion
}
