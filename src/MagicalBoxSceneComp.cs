/*
 * Runs the 3D side of the box screen. LoadRes loads the two box models, their opening effects and
 * a role model in one batch, parents them under mainRoleAttach and hides the effects. isResLoad is
 * false until the callback runs; ShowCampThrough runs from the callback only if
 * isMagicalBoxInfoBack is already set. After that, HideBox, OpenBox and CloseBox drive the box and
 * role animations: draw types 1 and 2 use the normal box, and other types use the rare box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
public class MagicalBoxSceneComp : MonoBehaviour {




    //挂载角色 
    public GameObject mainRoleAttach;
    //宝箱
    private GameObject nomalBox;
    private GameObject nomalBoxClone;
    private GameObject rareBox;
    private GameObject rareBoxClone;

    //角色模型
    private GameObject mainRoleModel;
    private GameObject cloneMainRoleModel;

    //宝箱 打开特效
    private GameObject nomalBoxEffect;
    private GameObject rareBoxEffect;
    private GameObject nomalBoxEffectClone;
    private GameObject rareBoxEffectClone;
    private GameObject nomalBoxEffectC;
    private GameObject rareBoxEffectC;
    private GameObject nomalBoxEffectCloneC;
    private GameObject rareBoxEffectCloneC;

    //资源是否准备
    public bool isResLoad = false;
    //镜头转动是否加载资源 准备完成 
    public bool isMagicalBoxInfoBack = false;

    /// <summary>
    /// Set to false after the first ShowCampThrough, so the boxes play Closing only on the first
    /// camera pass.
    /// </summary>
    private bool isFirst = true;
    /// <summary>
    /// 加载资源
    /// </summary>
    public void LoadRes()
    {
        // Cleared at the start so that code reading it waits until the batch callback has run.
        isResLoad = false;

        List<string> arrayRes = new List<string>()
        {
            "MainScene_Shenqi_Cu",
            "MainScene_Shenqi_God",
            "UIEffect100701",
            "UIEffect100702",
            "UIEffect100801",
            "UIEffect100802",
            "Model5006"
        };


        Game.GetResourceManager().LoadResListByKeys(arrayRes, delegate(Dictionary<string, UnityEngine.Object> objDic, object userData)
        {
            if (objDic.ContainsKey("MainScene_Shenqi_Cu"))
            {
                nomalBox = objDic["MainScene_Shenqi_Cu"] as GameObject;
                nomalBoxClone = GameObject.Instantiate(nomalBox) as GameObject;
                // The normal box sits at x = 0.7 and the rare box at x = -0.7, slightly lower and
                // scaled 1.2, both at the same depth of 1.6.
                findParent(nomalBoxClone, mainRoleAttach, new Vector3(0.7f, 0.6f, 1.6f));
            }
            if (objDic.ContainsKey("MainScene_Shenqi_God"))
            {
                rareBox = objDic["MainScene_Shenqi_God"] as GameObject;
                rareBoxClone = GameObject.Instantiate(rareBox) as GameObject;
                findParent(rareBoxClone, mainRoleAttach, new Vector3(-0.7f, 0.55f, 1.6f), 1.2f);
            }
            if (objDic.ContainsKey("Model5006"))
            {
                mainRoleModel = objDic["Model5006"] as GameObject;
            }
            if (objDic.ContainsKey("UIEffect100701"))
            {
                nomalBoxEffect = objDic["UIEffect100701"] as GameObject;
                nomalBoxEffectClone = GameObject.Instantiate(nomalBoxEffect) as GameObject;
                // Effects are parented under the box clones, so if a box failed to load its effect
                // stays unparented, because findParent returns early on a null parent.
                findParent(nomalBoxEffectClone, nomalBoxClone, Vector3.zero);
                nomalBoxEffectClone.SetActive(false);
            }
            if (objDic.ContainsKey("UIEffect100702"))
            {
                rareBoxEffect = objDic["UIEffect100702"] as GameObject;
                rareBoxEffectClone = GameObject.Instantiate(rareBoxEffect) as GameObject;
                findParent(rareBoxEffectClone, rareBoxClone, Vector3.zero);
                rareBoxEffectClone.SetActive(false);
            }
            if (objDic.ContainsKey("UIEffect100801"))
            {
                nomalBoxEffectC = objDic["UIEffect100801"] as GameObject;
                nomalBoxEffectCloneC = GameObject.Instantiate(nomalBoxEffectC) as GameObject;
                findParent(nomalBoxEffectCloneC, nomalBoxClone, Vector3.zero);
                nomalBoxEffectCloneC.SetActive(false);
            }
            if (objDic.ContainsKey("UIEffect100802"))
            {
                rareBoxEffectC = objDic["UIEffect100802"] as GameObject;
                rareBoxEffectCloneC = GameObject.Instantiate(rareBoxEffectC) as GameObject;
                findParent(rareBoxEffectCloneC, rareBoxClone, Vector3.zero);
                rareBoxEffectCloneC.SetActive(false);
            }
            // Set before the role model is created.
            isResLoad = true;
            //设置角色模型
            cloneMainRoleModel = GameObject.Instantiate(mainRoleModel) as GameObject;
            cloneMainRoleModel.transform.parent = mainRoleAttach.transform;
            cloneMainRoleModel.transform.localPosition = Vector3.zero;
            cloneMainRoleModel.transform.localScale = Vector3.one;
            // Runs the camera pass here only if the box info has already arrived.
            if (isMagicalBoxInfoBack)
            {
                //资源加载完成 2种都可以抽
                ShowCampThrough();
            }

        }, null);
    }


    /// <summary>
    /// Reparents obj under parentObj at the given local position and uniform scale, and does
    /// nothing if the parent is null.
    /// </summary>
    private void findParent(GameObject obj, GameObject parentObj, Vector3 pos, float scale = 1)
    {
        if (parentObj == null)
        {
            return;
        }
        obj.transform.parent = parentObj.transform;
        obj.transform.localPosition = pos;
        obj.transform.localScale = new Vector3(scale, scale, scale); 
    }

    /// <summary>
    /// 隐藏宝箱
    /// </summary>
    /// <param name="type"></param>
    public void HideBox(int type)
    {
        // Types 1 and 2 hide the rare box and types 3 and 4 hide the normal box. Any other type,
        // including 5, shows both.
        switch (type)
        {
            case 1:
                rareBoxClone.SetActive(false);
                break;
            case 2:
                rareBoxClone.SetActive(false);
                break;
            case 3:
                nomalBoxClone.SetActive(false);
                break;
            case 4:
                nomalBoxClone.SetActive(false);
                break;
            default:
                nomalBoxClone.SetActive(true);
                rareBoxClone.SetActive(true);
                break;
        }
        //党restore按钮按下时 出现神弓 
        if (type == 5)
        {
            PlayAni("WeaponIdle", cloneMainRoleModel);
        }
        else
        {
            PlayAni("LotteryIdle", cloneMainRoleModel);
        }
    }
    /// <summary>
    /// 宝箱界面出现后执行appear1 镜头转动
    /// </summary>
    public void ShowCampThrough()
    {
        MagicalBoxWnd tmpMagicalBoxWnd = Facade.Instance.RetrieveMediator(MagicalBoxWnd.NAME) as MagicalBoxWnd;
        // Hands the camera movement to the MagicalBoxWnd mediator, which must be registered at
        // this point.
        tmpMagicalBoxWnd.ShowCampThrough(this);
        PlayAni("WeaponIdle", cloneMainRoleModel);
        if (isFirst)
        {
            PlayAni("Closing", nomalBoxClone);
            PlayAni("Closing", rareBoxClone);
        }
        isFirst = false;

    }
    
    private void PlayAni(string aniName, GameObject animationObj)
    {
        // Uses the first Animation found on the object or its children, re-enables it if needed so
        // the clip can run, and does nothing if there is none.
        Animation animation = animationObj.GetComponentInChildren<Animation>();
        if (animation != null)
        {
            if (!animation.enabled)
            {
                animation.enabled = true;
            }
            animation.Play(aniName);
        }
    }

    /// <summary>
    /// 打开宝箱动画
    /// </summary>
    /// <param name="type"></param>
    public IEnumerator OpenBox(int type)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_MAGICALBOXCHANGE);
        if (type == 1 || type == 2)
        {
            PlayAni("Openning", nomalBoxClone);
            nomalBoxEffectClone.SetActive(true);
            nomalBoxEffectCloneC.SetActive(true);
        }
        else
        {
            PlayAni("Openning", rareBoxClone);
            rareBoxEffectClone.SetActive(true);
            rareBoxEffectCloneC.SetActive(true);
        }
        yield return new WaitForSeconds(1.3f);
        if (type == 1 || type == 2)
        {
            PlayAni("Open", nomalBoxClone);
        }
        else
        {
            PlayAni("Open", rareBoxClone);
        }
    }
    /// <summary>
    /// 关闭宝箱
    /// </summary>
    /// <param name="isNomal"></param>
    public void CloseBox(bool isNomal)
    {
        if (isNomal)
        {
            PlayAni("Closing", nomalBoxClone);
            nomalBoxEffectClone.SetActive(false); 
            nomalBoxEffectCloneC.SetActive(false);
        }
        else
        {
            PlayAni("Closing", rareBoxClone);
            rareBoxEffectClone.SetActive(false);
            rareBoxEffectCloneC.SetActive(false);
        }
    }
}
