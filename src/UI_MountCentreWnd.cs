/*
 * Draws the centre of the mount screen: the 3D model with its shadow, the star row, the six gear
 * slots and the combat power label. MountCentreData loads all of these, while RefreshMountData
 * redraws everything except the model. The model loads asynchronously by key, is placed under
 * modelPar, scaled and turned to a fixed angle, and plays its Choose clip once before a timed
 * switch to Idle. Tapping the model replays the clip, and the property and star buttons open the
 * property panel or an item hint for the current star.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class UI_MountCentreWnd : MonoBehaviour {
    public UISprite[] stars;
    public GameObject starPar;
    public UI_MountEquipItem equip_1;
    public UI_MountEquipItem equip_2;
    public UI_MountEquipItem equip_3;
    public UI_MountEquipItem equip_4;

    public UI_MountEquipItem equip_5;
    public UI_MountEquipItem equip_6;

    public Transform modelPar;//父物体
    public UITexture modelSpr;
    GameObject mountModel;//坐骑模型
    GameObject shadowModel;//坐骑影子
    public GameObject previewBtn;
    public GameObject propertyBtn;
    public UI_MountProperty propertyWnd;
    public GameObject addStock;
    public UILabel fight;
    /// <summary>
    /// Cached from the last info; skin is read when the model finishes loading and when the clip
    /// replays, so it is set before ShowModel is called.
    /// </summary>
    int tid;
    int skin;
    MountBaseInfo mInfo;

    void Start()
    {
        UIEventListener.Get(modelSpr.gameObject).onClick = MSGPlayAnimation;
        UIEventListener.Get(propertyBtn).onClick = MSGProperty;
        UIEventListener.Get(addStock).onClick = MSGStarStock;
    }

    void Update()
    {

    }
    public void MountCentreData(MountBaseInfo info)
    {
        mInfo = info;
        SanGuo.DB.Mounts t = DBStore.instance.getMounts(info.tid);
        tid = info.tid;
        skin = (int)info.NSkin;
        ShowEquipItem(info.mountEquip);
        ShowStar((int)info.DWStar);
        ShowModel((int)info.NSkin);
        fight.text = string.Format("[b]{0}",info.mountAllFight.ToString());
    }
    public void RefreshMountData(MountBaseInfo info)
    {
        mInfo = info;
        SanGuo.DB.Mounts t = DBStore.instance.getMounts(info.tid);
        tid = info.tid;
        skin = (int)info.NSkin;
        ShowEquipItem(info.mountEquip);
        ShowStar((int)info.DWStar);
        fight.text = string.Format("[b]{0}", info.mountAllFight.ToString());
    }
    public void RefreshMountEquip(Dictionary<int, MountBaseInfo.MountEquipData> info)
    {
        ShowEquipItem(info);
        
    }
    /// <summary>
    /// Only keys 1 to 6 present in the dictionary are drawn; a slot whose key is missing keeps
    /// whatever it showed before.
    /// </summary>
    void ShowEquipItem(Dictionary<int, MountBaseInfo.MountEquipData> info)
    {
        foreach (KeyValuePair<int, MountBaseInfo.MountEquipData> pair in info)
        {
            switch (pair.Key)
            {
                case 2:
                    equip_2.SetMountEquip(pair.Value);
                    break;
                case 6:
                    equip_6.SetMountEquip(pair.Value);
                    break;
                case 4:
                    equip_4.SetMountEquip(pair.Value);
                    break;
                case 5:
                    equip_5.SetMountEquip(pair.Value);
                    break;
                case 1:
                    equip_1.SetMountEquip(pair.Value);
                    break;
                case 3:
                    equip_3.SetMountEquip(pair.Value);
                    break;
            }
        }
    }
    /// <summary>
    /// 显示星级
    /// </summary>
    /// <param name="star"></param>
    public void ShowStar(int star)
    {
        // Centres the visible stars on x = middle with 40 units between them. With 10 stars,
        // middle is 200. For star 3 (odd, halfStar 1), star 0 sits at 160, so the three shown stars sit
        // at 160, 200 and 240. For star 4 (even, halfStar 2), star 0 sits at 140, giving 140 to 260
        // with the centre between the second and third stars. Stars at index star or above are
        // hidden.
        int middle = (stars.Length / 2) * 40;
        int halfStar = star / 2;
       
        for (int i = 0; i < stars.Length; i++)
        {
            if (star % 2 == 0)
            {
                stars[i].transform.localPosition = new Vector3(middle - 20 - 40 * (halfStar - 1) + i * 40, 0, 0);
            }
            else
            {
                stars[i].transform.localPosition = new Vector3(middle - 40 * halfStar + i * 40, 0, 0);               
            }
            if (i < star)
            {
                stars[i].gameObject.SetActive(true);
            }
            else
            {
                stars[i].gameObject.SetActive(false);
            }
        }
        starPar.SetActive(true);
    }
	/// <summary>
	/// The argument is a skin id (NSkin), not a mount tid; the model and the shadow load
	/// separately, and each callback replaces only its own previous instance.
	/// </summary>
	private void ShowModel(int tid)
    {
        SanGuo.DB.Skin sk = DBStore.instance.getSkin(tid);
        Game.GetResourceManager().LoadResByKey(sk.Model, SetMountModel);
        Game.GetResourceManager().LoadResByKey("UIModel10001", SetShadowModel);
    }
    void SetMountModel(string id, Object obj, object userData = null)
    {
        // The previous model is destroyed first, so repeated loads leave a single model.
        NGUITools.DestroyImmediate(mountModel);
		GameObject go = Instantiate(obj) as GameObject;
        SanGuo.DB.Skin sk = DBStore.instance.getSkin(this.skin);
        mountModel = go;
        NGUITools.SetLayer(go, 9);
        float oldScale = go.transform.localScale.x;
        int wndSize = 256;
        float newScale = wndSize; //设置模型的大显示  view和模型的大小
        go.transform.parent = modelPar;
        go.transform.localRotation = Quaternion.AngleAxis(130.0f, Vector3.up);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(newScale, newScale, newScale);
        // The scale of 256 is the same for every skin, so each skin is placed by moving modelPar
        // to its three Sample values.
        modelPar.transform.localPosition = new Vector3(sk.Sample[0], sk.Sample[1], sk.Sample[2]);
        // Plays Choose right after spawning.
        MSGPlayAnimation(null);
    }
    private void MSGPlayAnimation(GameObject go)
    {
        // Replays only if a model exists, its Mesh child's Animation is not already playing Choose
        // and the clip exists. Invoke then schedules the return to Idle after the clip's length,
        // and the skin's sound plays only when the sound table has its ModelSoundID.
        if (mountModel != null && mountModel.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("Choose") == false)
        {
            if (mountModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("Choose") != null)
            {
                SanGuo.DB.Skin sk = DBStore.instance.getSkin(skin);
                mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Choose");
                float tt = mountModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("Choose").length;
                CancelInvoke("CutAnimation");
                Invoke("CutAnimation", tt);
                if (sk != null && DBStore.instance.getSound(sk.ModelSoundID) != null)
                {
                    Game.GetAudioManager().PlayUIAudio(sk.ModelSoundID, sk.Delay);
                }
            }
        }
    }
    private void CutAnimation()
    {
        // If the model was destroyed while the clip played, nothing happens.
        if (mountModel != null)
        {
            mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
    }

    void SetShadowModel(string id, Object obj, object userdata = null)
    {
        // Same replace-then-parent pattern as the model, but with a fixed offset and scale, so
        // every skin uses the same shadow placement.
        NGUITools.DestroyImmediate(shadowModel);
        GameObject go = Instantiate(obj) as GameObject;
        shadowModel = go;
        NGUITools.SetLayer(go, 9);
        go.transform.parent = modelPar;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localPosition = new Vector3(0, -81f, 474);
        go.transform.localScale = new Vector3(300, 300, 300);
    }
    void MSGProperty(GameObject go)
    {
        MountProxy proxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        // Takes the proxy's property dictionaries rather than mInfo.
        propertyWnd.SetMountData(proxy.mountBaseInfo.AllMountProperty, proxy.mountBaseInfo.MountProperty, proxy.mountBaseInfo.MountEquipPeoperty,0);
    }
    void MSGStarStock(GameObject go)
    {
        // Looks up the current star's row and shows a source hint for its first required item; a
        // row with no required items does nothing.
        if (DBStore.instance.getMountsStar((int)mInfo.DWStar).RequiredItem.Count != 0)
        {
            ErrorCodeWnd.ShowItemGetTips(DBStore.instance.getMountsStar((int)mInfo.DWStar).RequiredItem[0].id);
        }
    }
}
