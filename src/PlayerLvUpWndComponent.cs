/*
 * Fills the level-up window from PlayerLvUpProxy data and then stages the hero riding the mount.
 * SetPlayerLvUpData plays the sound and closes the window when there is no level-up data.
 * Otherwise it shows up to three unlock slots from the Upgrade row of the new level, writes the
 * level, power and stamina rows, and requests the hero and mount models in one load. The load
 * callback sets up the hero first, because SetMountModel reparents heroModel onto the mount.
 * CutAnimation is scheduled from the hero's SpeIdle length; it returns both models to Idle and is
 * the only place the background tap is wired to close the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Battle;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerLvUpWndComponent : MonoBehaviour 
{
	public UI_LvUpLabel lv;
	public UI_LvUpLabel power;
	public UI_LvUpLabel stamina;
	public UI_LvUpSp open1;
	public UI_LvUpSp open2;
	public UI_LvUpSp open3;
    public Transform modelPar;
    public UISprite bg;
    /// <summary>
    /// Read by SetHeroModel for its DB lookup; assigned in SetPlayerLvUpData before the models
    /// load.
    /// </summary>
    private int tid;//主角tid

    /// <summary>
    /// SetMountModel reads this skin's NewScale values to place modelPar.
    /// </summary>
    private int mountTid;//坐骑tid
    /// <summary>
    /// Set by SetHeroModel; SetMountModel and CutAnimation both depend on it.
    /// </summary>
    private GameObject heroModel;
    private GameObject mountModel;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void SetPlayerLvUpData()
    {
        //播放玩家升级金光的声音
        Game.GetAudioManager().PlayUIAudio(AudioConst.PlayerLvUp, 0f);
        //显示数值成长
        PlayerLvUpProxy vPlayerLvUpProxy = Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
        // With no level-up data the window closes before any DB lookup, though the level-up sound
        // above has already started.
        if (vPlayerLvUpProxy.playerLvUpData == null)
        {
            Game.GetUIManager().CloseWnd(PlayerLvUpWnd.NAME);
            return;
        }
        Upgrade vUpgrade = DBStore.instance.getUpgrade((int)vPlayerLvUpProxy.playerLvUpData.nLevel);
        Vector2 size = Game.GetUIManager().GetUIRootSize();
        // The background is made 20 units larger than the UI root in each dimension, e.g. a
        // 1280x720 root gives 1300x740, so it covers the screen edges and later catches the
        // closing tap anywhere.
        bg.SetDimensions((int)size.x + 20, (int)size.y + 20);
        //图标飞入
        int iconCount = 0;
        // Only non-empty icon fields are counted, and case n of the switch fills slots 1 to n from
        // rows 1 to n in order.
        if (vUpgrade.Icon1 != string.Empty) iconCount++;
        if (vUpgrade.Icon2 != string.Empty) iconCount++;
        if (vUpgrade.Icon3 != string.Empty) iconCount++;

        switch (iconCount)
        {
            case 0:
                open1.gameObject.SetActive(false);
                open2.gameObject.SetActive(false);
                open3.gameObject.SetActive(false);
                break;
            // Only the single-slot case rewrites open1's tween, sliding it from y -400 to y -147
            // at x 122; the other cases keep the tweens as set on the objects.
            case 1:
                TweenPosition tween = open1.GetComponent<TweenPosition>();
                tween.from = new Vector3(122,-400f,0);
                tween.to = new Vector3(122, -147f, 0);
                tween.PlayForward();
                open1.SetLvUpSpData(vUpgrade.Title1, vUpgrade.Icon1, vUpgrade.Tips1);
                open1.gameObject.SetActive(true);
                open2.gameObject.SetActive(false);
                open3.gameObject.SetActive(false);
                break;
            case 2:
                open1.SetLvUpSpData(vUpgrade.Title1, vUpgrade.Icon1, vUpgrade.Tips1);
                open2.SetLvUpSpData(vUpgrade.Title2, vUpgrade.Icon2, vUpgrade.Tips2);
                open1.gameObject.SetActive(true);
                open2.gameObject.SetActive(true);
                open3.gameObject.SetActive(false);
                break;
            case 3:
                open1.SetLvUpSpData(vUpgrade.Title1, vUpgrade.Icon1, vUpgrade.Tips1);
                open2.SetLvUpSpData(vUpgrade.Title2, vUpgrade.Icon2, vUpgrade.Tips2);
                open3.SetLvUpSpData(vUpgrade.Title3, vUpgrade.Icon3, vUpgrade.Tips3);
                open1.gameObject.SetActive(true);
                open2.gameObject.SetActive(true);
                open3.gameObject.SetActive(true);
                break;


        }
        // Each row gets the old and the new value, cast to int for display.
        lv.SetLvUpLableData((int)vPlayerLvUpProxy.playerLvUpData.oLevel, (int)vPlayerLvUpProxy.playerLvUpData.nLevel);
        power.SetLvUpLableData((int)vPlayerLvUpProxy.playerLvUpData.oAp, (int)vPlayerLvUpProxy.playerLvUpData.nAp);
        stamina.SetLvUpLableData((int)vPlayerLvUpProxy.playerLvUpData.oStamina, (int)vPlayerLvUpProxy.playerLvUpData.nStamina);

        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        MountProxy mountPro = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        tid = (int)playerPro.mainRoleID;
        this.mountTid = (int)mountPro.mountBaseInfo.NSkin;

        // The hero model key depends on the main role and CampProxy.mLastSelfRank. It is also
        // passed as userData so OnAssetListLoadFinish can tell the hero asset from the mount
        // asset.
        string key = mountPro.GetRoleModelByTitleID((int)playerPro.mainRoleID,CampProxy.mLastSelfRank);
        List<string> keyList = new List<string>();
        keyList.Add(key);
        keyList.Add(DBStore.instance.getSkin((int)mountPro.mountBaseInfo.NSkin).Model);
        Game.GetResourceManager().LoadResListByKeys(keyList, OnAssetListLoadFinish, key);
    }

   /// <summary>
   /// Sorts loaded assets by key: one whose key contains the hero key goes to slot 0, any other to
   /// slot 1. The hero is always set up first, and the mount only when a second asset arrived,
   /// since seating needs heroModel.
   /// </summary>
   void OnAssetListLoadFinish(Dictionary<string, UnityEngine.Object> objDic, object userData)
    {
        Dictionary<int, UnityEngine.Object> dic = new Dictionary<int, UnityEngine.Object>();
        bool isBoss = false;
        foreach (KeyValuePair<string, UnityEngine.Object> kv in objDic)
        {
            if (kv.Key.Contains(userData.ToString()))
                dic.Add(0, kv.Value);
            else
                dic.Add(1, kv.Value);
        }
        SetHeroModel(userData.ToString(), dic[0]);

        if (dic.Count> 1)
            SetMountModel(userData.ToString(), dic[1]);
        else
            Invoke("CutAnimation", 0f);
    }

    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (obj != null)
        {
            GameObject go = Instantiate(obj) as GameObject;
            NGUITools.SetLayer(go, LayerMask.NameToLayer("Player"));
            

            float scale = go.transform.localScale.x;
            int val = DBStore.instance.getHero(tid).UIScale;
            
            go.transform.parent = modelPar;
            modelPar.gameObject.layer = 9;
            go.transform.localRotation = new Quaternion(0, 180f, 0, 0);
            go.transform.localPosition = Vector3.zero;
            // Kept so SetMountModel can seat the hero and CutAnimation can reset its animation.
            heroModel = go;
        }

    }

    /// <summary>
    /// Seats the hero on the mount: the hero is reparented to MountCfg.actorMeshPosPoint with zero
    /// position, identity rotation and unit scale, so it follows the mount's transform.
    /// </summary>
    void SetMountModel(string id, UnityEngine.Object obj, object userData = null)
    {
        GameObject go = Instantiate(obj) as GameObject;
        NGUITools.SetLayer(go, LayerMask.NameToLayer("Player"));
        float scale = go.transform.localScale.x;
        Skin dbSkin = DBStore.instance.getSkin(this.mountTid);
        go.transform.parent = modelPar;
        modelPar.gameObject.layer = 9;
        heroModel.transform.parent = go.GetComponent<MountCfg>().actorMeshPosPoint;
        heroModel.transform.localPosition = Util.zeroVec3;
        heroModel.transform.localRotation = Util.indentityQuaternion;
        heroModel.transform.localScale = Vector3.one;
        // modelPar is turned -40 degrees about Y and then moved to the first three NewScale values
        // of the mount skin, so placement per mount comes from the Skin table.
        modelPar.transform.localEulerAngles = new Vector3(0, -40, 0);
        mountModel = go;
        go.transform.localRotation = new Quaternion(0, 180f, 0, 0);
        go.transform.localScale = new Vector3(256f, 256f, 256f);
        go.transform.localPosition =  Vector3.zero;
        modelPar.transform.localPosition = new Vector3(dbSkin.NewScale[0], dbSkin.NewScale[1], dbSkin.NewScale[2]);

        // SpeIdle starts only if the hero is not already playing it. The hero clip's length sets
        // when CutAnimation runs, and the mount's clip is cross-faded alongside.
        if (!heroModel.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle"))
        {
            if (heroModel != null && heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
            {
                heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
                float ftime = heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
                // Invoke finds the method by its name string, so renaming CutAnimation would leave
                // it never called.
                Invoke("CutAnimation", ftime);
            }
            else
            {
                Invoke("CutAnimation", 0f);
            }

            if (go != null && go.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
            {
                go.transform.Find("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
            }
        }
        else
        {
            Invoke("CutAnimation", 0f);
        }
    }
    /// <summary>
    /// Runs once the hero's SpeIdle ends; until then a tap on the background does nothing here.
    /// </summary>
    void CutAnimation()
    {

        UIEventListener.Get(bg.gameObject).onClick = OnClosePlayerLvUpWnd;
        if (heroModel != null)
        {
            heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }

        if (mountModel != null)
        {
            mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }

    }

    /// <summary>
    /// Closing goes through the PlayerLvUpWnd mediator rather than straight through the UI manager.
    /// </summary>
    void OnClosePlayerLvUpWnd( GameObject go)
    {
        PlayerLvUpWnd ui = Facade.Instance.RetrieveMediator(PlayerLvUpWnd.NAME) as PlayerLvUpWnd;
        ui.OnClosePlayerLvUpWnd(null);
    }
}
