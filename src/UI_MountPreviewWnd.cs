/*
 * Previews one mount skin and lets the player pick it. SetMountPreviewData fills the view: it
 * loads the skin's model and a shadow model asynchronously, sets the name and lock text, and
 * builds a scrolling icon list from the skin table. Clicking an icon moves tid to that skin and
 * reloads the same parts. Pressing and dragging on the right arrow sets flags that Update turns
 * into rotation of modelPar. tid is the skin on display, selectTid is the one the return button
 * sends, and currentIndex is tid's position in sortMounts.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using System;

//坐骑预览界面
public class UI_MountPreviewWnd : MonoBehaviour
{
    public UILabel      name;      //坐骑名字
    public UISprite[]   stars;     //坐骑星级
    public GameObject   lift;      //预览左箭头
    public GameObject   right;     //预览右箭头
    public UITexture    bg;        //预览背景
    GameObject mountModel; //坐骑模型
    GameObject shadowModel;
    public Transform modelPar;   //坐骑父节点
    public UILabel      clearCondition;  //解锁条件
    public GameObject returnBtn;   //返回按钮

    //坐骑列表
    public PUIWrapContent wrapCont;

    /// <summary>
    /// Skin on display; icon clicks, model callbacks and the return button all read it.
    /// </summary>
    int tid = 0;
    double lastInterval;
    /// <summary>
    /// True after a rightward drag; Update then turns modelPar by a negative angle.
    /// </summary>
    bool spinROL = false;  //判断自动旋转方向
    bool moveBl = false;   //判断按下状态
    int direction = -1;
    bool isSpin = false;
    float updateInterval = 0.5f;
    /// <summary>
    /// Degrees added on each frame of rotation, half the last drag's horizontal delta.
    /// </summary>
    float moveSum = 0;

    /// <summary>
    /// Only SetMountPreviewData and MSGReturn write it, so it keeps the opening skin until an
    /// unlocked one is returned.
    /// </summary>
    int selectTid;         //选择的坐骑tid
    int currentIndex;      //切换到另外的坐骑的Index

    /// <summary>
    /// Skin table values without the first entry; list indices double as icon item names.
    /// </summary>
    List<Skin> sortMounts = new List<Skin>();

    void Start()
    {
        // Press, drag and click all go to the right arrow object, which serves as both the spin
        // surface and the tap target for the pick animation.
        UIEventListener.Get(right).onPress = OnPress;
        UIEventListener.Get(right).onDrag = OnDrag;
        UIEventListener.Get(right).onClick = OnClick;
        
        lastInterval = Time.realtimeSinceStartup;
        UIEventListener.Get(returnBtn).onClick = MSGReturn;
    }

    /// <summary>
    /// The displayed skin is adopted only if it is unlocked. With no Open entry it always is;
    /// Open[0].id 1 compares player level with Open[0].count, and any other id compares VIP level.
    /// Example: at level 20, Open[0] {id 1, count 30} leaves selectTid unchanged, so the earlier
    /// skin is sent again.
    /// </summary>
    void MSGReturn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        //skin
        if (DBStore.instance.getSkin(tid).Open.Count != 0)
        {
            if (DBStore.instance.getSkin(tid).Open[0].id == 1)
            {
                if (mPlayerProxy.level >= DBStore.instance.getSkin(tid).Open[0].count)
                    selectTid = tid;
            }
            else
            {
                if (mPlayerProxy.vipLevel >= DBStore.instance.getSkin(tid).Open[0].count)
                    selectTid = tid;
            }
        }
        else
            selectTid = tid;
        MountProxy.SendReqChangeSkin(selectTid);
    }

    //按下操作
    void OnPress(GameObject go, bool isPressed)
    {
        // Releasing also clears moveBl so rotation stops at once; a press alone never starts
        // rotation, a drag must follow.
        isSpin = isPressed;
        if (!isPressed)
            moveBl = false;
    }

    //赋予坐骑动画, 0.2s之后停顿在male作为动作完成
    void OnClick(GameObject go)
    {
        // Skips while "Choose" is already playing so repeated taps don't restart it.
        if(mountModel == null || mountModel.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("Choose"))
            return;

        if (mountModel != null)
        {
            if (mountModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("Choose") != null)
            {
                // Cancels any pending return to Idle so an earlier Invoke can't cut this play
                // short.
                CancelInvoke("CutAnimation");
                mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Choose"); 
                float sum = mountModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("Choose").length;
                // After the clip's length, CutAnimation crossfades back to Idle.
                Invoke("CutAnimation", sum);
                Skin skin = DBStore.instance.getSkin(tid);
                if (skin != null)
                {
                    // The sound plays only if the sound table has the skin's ModelSoundID, delayed
                    // by skin.Delay.
                    if (DBStore.instance.getSound(skin.ModelSoundID) != null)
                        Game.GetAudioManager().PlayUIAudio(skin.ModelSoundID, skin.Delay);
                }
            }
        }
    }

    void CutAnimation()
    {
        if (mountModel != null)
            mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle"); 
    }

    //拖拽控制
    void OnDrag(GameObject go, Vector2 delta)
    {
        // Deltas within ±1 count as no movement and stop rotation, so a finger resting in place
        // doesn't keep the model turning. Example: delta.x 8 gives a rightward spin of 4 degrees
        // per frame.
        if (delta.x > 1f)
        {
            spinROL = true;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else if (delta.x < -1f)
        {
            spinROL = false;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else
            moveBl = false;
    }

    //Update改自动旋转
    void Update()
    {
        float realtime = Time.realtimeSinceStartup;
        // Nothing turns until 0.5 s of real time has passed since Start set lastInterval. After
        // that, modelPar turns by moveSum every frame while pressed and moving.
        if (realtime > lastInterval + updateInterval)
        {
            //解决部分pad实点旋转问题所以做些约束考量
            if (isSpin == false)
                return;
            if (moveBl == false)
                return;
            if (modelPar != null)
            {
                if (spinROL)
                    modelPar.transform.Rotate(0, -moveSum, 0);
                else
                    modelPar.transform.Rotate(0, moveSum, 0);
            }
        }
    }

    /// <summary>
    /// Records drag direction: 1 for rightward, 2 for leftward; a zero delta leaves it unchanged.
    /// </summary>
    void ChangeMount(GameObject go, Vector2 delta)
    {
        if (delta.x > 0.0f)
        {
            direction = 1;
        }
        if (delta.x < 0.0f)
        {
            direction = 2;
        }
    }


    //显示预览信息
    public void SetMountPreviewData(int tid)
    {
        // Rebuilt on every call. RemoveAt(0) drops the first value in the dictionary's enumeration
        // order and throws if the table is empty.
        sortMounts = new List<Skin>(DBStore.instance.SkinDic().Values);
        sortMounts.RemoveAt(0);
        selectTid = tid;
        this.tid = tid;
        Skin skin = DBStore.instance.getSkin(tid);
        Game.GetResourceManager().LoadResByKey(skin.Model, SetMountModel);
        Game.GetResourceManager().LoadResByKey("UIModel10001",SetShadowModel);
        // Always 0 here, so every star sprite is hidden.
        SetStar(0);
        SetName(skin.Language);
        NewShowMountIcon(sortMounts);
        ClearCondition(skin);
    }

    /// <summary>
    /// Shows the level or VIP requirement only while the skin is locked, using the same Open[0]
    /// rule as MSGReturn.
    /// </summary>
    void ClearCondition(Skin skin)
    {
        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (skin.Open.Count != 0)
        {
            if (skin.Open[0].id == 1)
            {
                clearCondition.text = Game.GetLanguageByKeyValue("MountsTips100001", skin.Open[0].count);

                if (mPlayerProxy.level >= skin.Open[0].count)
                    clearCondition.gameObject.SetActive(false);
                else
                    clearCondition.gameObject.SetActive(true);
            }
            else
            {
                clearCondition.text = Game.GetLanguageByKeyValue("MountsTips100002", skin.Open[0].count);

                if (mPlayerProxy.vipLevel >= skin.Open[0].count)
                    clearCondition.gameObject.SetActive(false);
                else
                    clearCondition.gameObject.SetActive(true);
            }
        }
        else
        {
            clearCondition.gameObject.SetActive(false);
        }
    }

    void NewShowMountIcon(List<Skin> mounts)
    {

        // The last matching index wins; with no match, currentIndex keeps its previous value.
        for (int i = 0; i < mounts.Count; i++)
        {
            if (mounts[i].ID == tid)
            {
                currentIndex = i;
            }
        }
        // Indices up to 6 start the list at 0. Above 6 the list starts at the selected item,
        // unless currentIndex + 6 passes the end; then it starts at Count - 8. With 20 skins,
        // index 10 gives first 10, and index 16 gives 22 > 20, so first 12.
        int count = currentIndex + 6;
        wrapCont.maxNum = mounts.Count;
        if (currentIndex > 6)
        {
            if (count > mounts.Count)
            {
                wrapCont.first = mounts.Count - 8;
            }
            else
            {
                wrapCont.first = currentIndex;
            }
        }
        else
        {
            wrapCont.first = 0;
        }
        // The wrap content calls InitHeroData for each item it draws, including after RefreshList.
        wrapCont.updateItemCallback = InitHeroData;
        wrapCont.Reset(false);
    }

    void InitHeroData(GameObject item, int index)
    {
        // The index is kept as the item name so MSGMountsIcon can parse it back on click.
        item.name = index.ToString();
        GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;
        GameObject select = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Select").gameObject;

        GameObject unlock = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Lock").gameObject;
        GameObject unlockBg = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LockBg").gameObject;
        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        
        if (sortMounts[index].Open.Count != 0)
        {
            if (sortMounts[index].Open[0].id == 1)
            {
                if (mPlayerProxy.level >= sortMounts[index].Open[0].count)
                {
                    unlock.gameObject.SetActive(false);
                    unlockBg.gameObject.SetActive(false);
                }
                else
                {
                    unlock.gameObject.SetActive(true);
                    unlockBg.gameObject.SetActive(true);
                }
            }
            else
            {
                if (mPlayerProxy.vipLevel >= sortMounts[index].Open[0].count)
                {
                    unlock.gameObject.SetActive(false);
                    unlockBg.gameObject.SetActive(false);
                }
                else
                {
                    unlock.gameObject.SetActive(true);
                    unlockBg.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            unlock.gameObject.SetActive(false);
            unlockBg.gameObject.SetActive(false);
        }

        // The sprite changes only when an atlas is found; otherwise the item keeps the icon it
        // last showed.
        if (Game.GetResourceManager().GetIconAtlasByKey(sortMounts[index].Icon) != null)
        {
            icon.GetComponent<UISprite>().atlas = Game.GetResourceManager().GetIconAtlasByKey(sortMounts[index].Icon);
            icon.GetComponent<UISprite>().spriteName = sortMounts[index].Icon;
        }
        if (index == currentIndex)
        {
            select.gameObject.SetActive(true);
        }
        else
            select.gameObject.SetActive(false);
        UIEventListener.Get(item).onClick = MSGMountsIcon;
    }

    public void MSGMountsIcon(GameObject go)
    {
        // currentIndex updates even when the same skin is tapped again, before the early return.
        int.TryParse(go.name, out currentIndex);
        if(tid == sortMounts[currentIndex].ID)
            return;
        tid = sortMounts[currentIndex].ID;
        Skin skin = DBStore.instance.getSkin(tid);
        Game.GetResourceManager().LoadResByKey(skin.Model, SetMountModel);
        Game.GetResourceManager().LoadResByKey("UIModel10001",SetShadowModel);
        SetName(skin.Language);
        ClearCondition(skin);
        // Redraws the items so the highlight follows the new currentIndex; selectTid waits for the
        // return button.
        wrapCont.RefreshList();
    }

    //设置坐骑模型
    void SetMountModel(string id, UnityEngine.Object obj, object userdata = null)
    {
        // One mount model lives under modelPar; the previous one is destroyed before the new copy
        // is placed.
        Skin skin = DBStore.instance.getSkin(tid);
        if (skin.Model != id)
            return;
        NGUITools.DestroyImmediate(mountModel);
        GameObject go = Instantiate(obj) as GameObject;


        mountModel = go;
        NGUITools.SetLayer(go, 9);
        float s = go.transform.localScale.x;
        float S = 256;
        go.transform.parent = modelPar;
        go.transform.localEulerAngles = Vector3.zero;
        // Resets modelPar to 120 degrees on Y, undoing any drag rotation left from the previous
        // model.
        modelPar.transform.localEulerAngles = new Vector3(0f, 120f, 0f);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(S, S, S);
        // Reads the skin for tid at callback time; its Sample needs at least three values to place
        // modelPar.
        modelPar.transform.localPosition = new Vector3(skin.Sample[0], skin.Sample[1], skin.Sample[2]);
        // Plays the Choose animation on each newly loaded model.
        OnClick(null);
    }

    void SetShadowModel(string id, UnityEngine.Object obj, object userdata = null)
    {
        NGUITools.DestroyImmediate(shadowModel);
        GameObject go = Instantiate(obj) as GameObject;
        shadowModel = go;
        NGUITools.SetLayer(go, 9);
        // The shadow shares modelPar, so it turns and moves with the mount.
        go.transform.parent = modelPar;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(300, 300, 300);

    }

    //显示星级
    void SetStar(int star)
    {
        // Centres the active stars on starSite. With 5 sprites and star 4: starSite 80 and starSum
        // 2, so the even branch gives x = 20 + 40·i (20, 60, 100, 140). Star 3 takes the odd
        // branch with starSum 1, giving x = 40 + 40·i.
        int starSite = (stars.Length / 2) * 40;
        int starSum = star / 2;

        for (int i = 0; i < stars.Length; i++)
        {//偶数星级
            if (star % 2 == 0)
            {
                stars[i].transform.localPosition = new Vector3(starSite - 20 - 40 * (starSum - 1) + i * 40, 0, 0);
            }
            else//奇数星级
            {
                stars[i].transform.localPosition = new Vector3(starSite - 40 * (starSum) + i * 40, 0, 0);
            }
           
            if (i < star)
                stars[i].gameObject.SetActive(true);
            else
                stars[i].gameObject.SetActive(false);
        }
    }

    //设置名字
    void SetName(string name)
    {
        // The argument is a language key resolved to display text.
        this.name.text = Game.GetLanguageByKey(name);
    }
}
