/// <summary>
/// 升级宝甲界面
/// </summary>
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// The reveal runs in stages: SetMountData prepares the render target and effects, ShowOnEffect
/// moves the model holder and loads the model, the move's completion calls CheckAniOver for the
/// Choose animation, sound, stars and name, and CutAnimation finally returns the model to Idle and
/// enables the close click on bg.
/// </summary>
public class UI_MountUpgradeWnd : MonoBehaviour {
    /// <summary>
    /// Template cloned under each lit star by ShowStarSpriteEnd; the template itself is kept
    /// inactive.
    /// </summary>
    public GameObject starSpark;
    /// <summary>
    /// Seconds between consecutive stars; star i starts fading in at starDelay * i.
    /// </summary>
    public float starDelay = .5f;
    public float starScaleTime = .5f;
    public iTween.EaseType starScaleEaseType = iTween.EaseType.easeOutElastic;

    public UITexture bg_purple;
    public Camera camera;
    public GameObject bg;
    public GameObject eff;
    public Transform model;
    public UISprite[] stars;
    public UILabel name;
    public GameObject nameBg;
    public UITexture renderTex;
    public UISprite light;
    private int mountId;
    private int skinId;
    private GameObject mountObj;
    private RenderTexture mountRenderTexture;

    // Use this for initialization
    private void Start() { }

    // Update is called once per frame
    private void Update() { }

    private void OnDestroy() {
        ReleaseMountRenderTexture();
    }

    private void ReleaseMountRenderTexture() {
        if (mountRenderTexture != null) {
            mountRenderTexture.Release();
            Destroy(mountRenderTexture);
        }
    }

    /// <summary>
    /// tid is the mount table id, but skinId comes from the proxy's mountBaseInfo, not from tid.
    /// </summary>
    public void SetMountData(int tid) {
        MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        skinId = (int)mountProxy.mountBaseInfo.NSkin;

        // With no mount record for tid nothing is shown, though skinId has already been
        // overwritten.
        if (DBStore.instance.getMounts(tid) == null) {
            return;
        }

        UnityEngine.Vector2 roit = Game.GetUIManager().GetUIRootSize();
        // The purple background and the render-texture quad share one rect, 8 units larger than
        // the UI root in each dimension, at the same vertical offset.
        bg_purple.SetRect(-(roit.x + 8) / 2, -6755 - (roit.y + 8) / 2, roit.x + 8, roit.y + 8);
        renderTex.SetRect(-(roit.x + 8) / 2, -6755 - (roit.y + 8) / 2, roit.x + 8, roit.y + 8);
        // The camera draws into this texture and renderTex displays it, so the 3D mount appears
        // inside the NGUI window; a new texture is created on every call and the previous one released.
        ReleaseMountRenderTexture();
        RenderTexture renderTexture = new RenderTexture((int)roit.x + 8, (int)roit.y + 8, 6);
        mountRenderTexture = renderTexture;
        renderTex.mainTexture = renderTexture;
        camera.targetTexture = renderTexture;

        // Stored before the delayed chain starts because CheckAniOver reads it for the star count.
        mountId = tid;
        NGUITools.SetLayer(eff, (int)EUILayer.PopLayer);
        light.color = new Color(80 / 255.0f, 239 / 255.0f, 253 / 255.0f);
        PublicFunction.FindChildByNameInTager(light.gameObject, "light").GetComponent<UISprite>().color = new Color(10 / 255.0f, 74 / 255.0f, 137 / 255.0f);
        eff.gameObject.SetActive(true);
        Invoke("ShowOnEffect", 0.4f); //先播放爆炸特效
    }

    // 显示开启动画
    private void ShowOnEffect() {
        model.gameObject.SetActive(true);

        Hashtable table = new Hashtable();
        // The target local position is the first three UpgradeScale entries of the skin, so that
        // array needs at least three values.
        table.Add("position", new Vector3(DBStore.instance.getSkin(skinId).UpgradeScale[0],
            DBStore.instance.getSkin(skinId).UpgradeScale[1],
            DBStore.instance.getSkin(skinId).UpgradeScale[2]));
        table.Add("time", 0.04f);
        table.Add("easetype", iTween.EaseType.easeOutBack);
        table.Add("oncomplete", "CheckAniOver"); //完成后检查动画是否播放完成 
        table.Add("oncompletetarget", this.gameObject);
        table.Add("islocal", true);
        iTween.MoveTo(model.gameObject, table);

        // Loading runs alongside the 0.04 s move; if the model arrives after the move ends,
        // CheckAniOver finds mountObj null and skips the Choose animation and the sound, calling
        // CutAnimation at once.
        Game.GetResourceManager().LoadResByKey(DBStore.instance.getSkin(skinId).Model, SetMountModel);
    }

    private void SetMountModel(string id, Object obj, object userData = null) {
        GameObject mount = Instantiate(obj) as GameObject;
        float scale = mount.transform.localScale.x;
        // The model is always scaled to 256 on every axis under model.
        scale = 256;
        mountObj = mount;
        mount.transform.parent = model.transform;
        NGUITools.SetLayer(mount, (int)EUILayer.PopLayer);
        mount.transform.localEulerAngles = UnityEngine.Vector3.zero;
        mount.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
        mount.transform.localPosition = UnityEngine.Vector3.zero;
        // Expects the prefab to have a child named Mesh whose Animation holds a Run clip.
        mount.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Run");
    }

    // 检查动画是否播放完成
    private void CheckAniOver() {
        light.gameObject.SetActive(true);
        // Choose plays only when the model exists, has a Choose clip and is not already playing
        // it.
        if (mountObj != null && !mountObj.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("Choose") &&
            (mountObj.transform.Find("Mesh").GetComponent<Animation>()
                                 .GetClip("Choose") != null) //没有在选择宝甲的时候播放出选择动画
        ) {
            mountObj.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Choose");
            float animationtime = mountObj.transform.Find("Mesh").GetComponent<Animation>().GetClip("Choose").length;
            Skin skin = DBStore.instance.getSkin(skinId);
            // Sound plays only if the skin exists and its sound id resolves, delayed by
            // skin.Delay.
            if (skin != null && DBStore.instance.getSound(skin.ModelSoundID) != null ) {
                Game.GetAudioManager().PlayUIAudio(skin.ModelSoundID, skin.Delay);
            }

            // CutAnimation fires once the Choose clip's length has passed, and it is the only
            // place the close handler on bg is set.
            Invoke("CutAnimation", animationtime); //停止动画
        }
        else {
            CutAnimation();
        }
        ShowStar(DBStore.instance.getMounts(this.mountId).Star);
        name.text = Game.GetLanguageByKey(DBStore.instance.getSkin(skinId).Language);  //语言包换name
        name.gameObject.SetActive(true);
        nameBg.gameObject.SetActive(true);
    }

    // 停止动画
    private void CutAnimation() {
        if (mountObj != null) {
            mountObj.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle"); //不选择宝甲的时候播放出idle动画
        }
        // Closing becomes possible after the Choose animation has run, or at once when it cannot play.
        UIEventListener.Get(this.bg).onClick = this.OnCloseUpgradeWnd;
    }

    /// <summary>
    /// Closes this window, asks the server for fresh mount data, and reopens the mount list window
    /// on the top layer.
    /// </summary>
    private void OnCloseUpgradeWnd(GameObject go) {
        Game.GetUIManager().CloseWnd(MountUpgradeWnd.Name,false);

        MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
        mountProxy.SendReqGetMount();

        Game.GetUIManager().OpenWnd(MountWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    public void ShowStar(int star) {
        // Centres the lit stars. With 5 sprites w = 5 / 2 * 40 = 80; star 3 (odd, bo 1) gives x =
        // 40 + 40i, and star 4 (even, bo 2) gives x = 20 + 40i.
        int w = stars.Length / 2 * 40;
        int bo = star / 2;
        for (int i = 0; i < stars.Length; i++) {
            if (star % 2 == 0) {
                stars[i].transform.localPosition = new Vector3((w - 20 - 40 * (bo - 1) + i * 40), 0, 0);
            }
            else {
                stars[i].transform.localPosition = new Vector3((w - 40 * bo + i * 40), 0, 0);
            }

            if (i < star) {
                stars[i].gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                stars[i].color = new Color(1, 1, 1, 0);
                NGUITools.SetActive(stars[i].gameObject, true);

                Hashtable table = new Hashtable();
                table.Add("alpha", 1f);
                // Each star fades from alpha 0 over 0.05 s, starting starDelay * i after the call.
                table.Add("delay", (starDelay * i));
                table.Add("time", 0.05f);
                table.Add("easetype", iTween.EaseType.linear);
                table.Add("islocal", true);
                table.Add("loopType", "none");
                iTween.FadeTo(stars[i].gameObject, table);

                Hashtable scaleTable = new Hashtable();
                scaleTable.Add("scale", Vector3.one);
                // Scaling from 0.6 up to 1 begins just after that 0.05 s fade and uses the
                // configurable ease.
                scaleTable.Add("delay", (0.05f + starDelay * i));
                scaleTable.Add("time", starScaleTime);
                scaleTable.Add("easetype", starScaleEaseType);
                scaleTable.Add("islocal", true);
                scaleTable.Add("loopType", "none");
                iTween.ScaleTo(stars[i].gameObject, scaleTable);

                StartCoroutine(ShowStarSpriteEnd(i));
            }
            else {
                // Sprites beyond the rating are hidden.
                stars[i].gameObject.SetActive(false);
            }
        }
    }

    public IEnumerator ShowStarSpriteEnd(int i) {
        // With the default 0.5 values, star 0 sparks at about 0.33 s and star 1 at about 0.83 s,
        // two thirds of the way into each star's scale-up.
        yield return new WaitForSeconds((starScaleTime * 2 / 3) + i * starDelay);
        if (starSpark != null) {
            // The template is deactivated so the clone made by AddChild starts inactive; then only
            // the clone is switched on.
            NGUITools.SetActive(starSpark, false);
            GameObject spark = NGUITools.AddChild(stars[i].gameObject, starSpark);
            NGUITools.SetActive(starSpark, false);
            NGUITools.SetActive(spark, true);
        }

        yield return new WaitForSeconds(0.3f);
    }
}
