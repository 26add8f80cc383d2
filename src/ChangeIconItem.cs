/*
 * Builds one icon in a list of selectable heroes or avatars and wires its tap to one of two
 * actions. InitItemData must run first: it creates or reuses the icon under the "Icon" child,
 * fills in hero marks, stores the window and the id, and picks the click handler. In portrait mode
 * a tap opens the window's "Show" panel, loads a 3D model into its camera node through
 * SetHeroModel, and the panel's confirm button sends the portrait change. In hire mode a tap sends
 * an employ change for the id if it differs from the current one. Both paths hide the shared
 * window afterwards.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class ChangeIconItem : MonoBehaviour
{
    /// <summary>
    /// Starts as the hero id used to build the icon, but is replaced by the avatar id when avatar
    /// data is given; it is the key looked up in both model dictionaries and the id sent in
    /// requests.
    /// </summary>
    private ulong tid;
    private bool misVippic;
    private GameObject changeIconWnd;
    /// <summary>
    /// Camera node inside the shared window's "Show" panel that holds the loaded model.
    /// </summary>
    private GameObject heroModel1;
    private GameObject heroModel;

    public ChangeIconItem()
    {
    }

    /// <summary>
    /// Call again on the same item to refresh it: the icon is found by its fixed clone name rather
    /// than created twice.
    /// </summary>
    public void InitItemData(ulong data, GameObject wnd, int index, bool isBranch2, string officeName, bool changeIcon, bool isVippic, RoleAvatar avatardata)
    {
        changeIconWnd = wnd;
        tid = data;
        misVippic = isVippic;
        GameObject Icon = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Icon").gameObject;
        GameObject tempObject = null;
        bool bFlag = false;
        Transform trans = Icon.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject child = trans.GetChild(i).gameObject;
            // Only a child with this exact name counts as an earlier icon; if none is found, null
            // is passed and a fresh icon is requested.
            if (child.name == "IconPrefab(Clone)")
            {
                tempObject = Game.GetResourceManager().GetIconByKey(child, (int)data, IconType.HeroIcon, 0, IconSize.Thick);
                bFlag = true;
            }
        }
        if (!bFlag)
        {
            tempObject = Game.GetResourceManager().GetIconByKey(null, (int)data, IconType.HeroIcon, 0, IconSize.Thick);
        }

        if (tempObject != null)
        {
            BoxCollider boxcollider = tempObject.GetComponent<BoxCollider>();
            if (boxcollider != null)
            {
                boxcollider.enabled = true;
            }
            Transform iconTransform = tempObject.transform;
            iconTransform.parent = Icon.gameObject.transform;
            iconTransform.localPosition = Vector3.zero;
            iconTransform.localRotation = Quaternion.identity;
            iconTransform.localScale = Vector3.one;
            // Renamed so the search loop above finds this icon on the next InitItemData call.
            tempObject.name = "IconPrefab(Clone)";
            if (tempObject.GetComponent<UIDragScrollView>() == null) tempObject.AddComponent<UIDragScrollView>();

            HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero recruitHero = heroproxy.GetRecruitHero(data);
            // Star, frame, awake, arms and level marks are set only when the proxy returns a
            // record for this id; otherwise the icon keeps its defaults.
            if (recruitHero != null)
            {
                tempObject.GetComponent<UIIconManager>().SetStar((int)recruitHero.Star, false);
                tempObject.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)recruitHero.EvolutionID);
                tempObject.GetComponent<UIIconManager>().SetHeroAwake(recruitHero.HeroTalentData.AwakeLevel);
                tempObject.GetComponent<UIIconManager>().SetArmsIcon((int)recruitHero.Uid,recruitHero.GetHeroArms.GetLevel);
                tempObject.GetComponent<UIIconManager>().SetNewHeroLv((int)recruitHero.Level);
            }

            if (changeIcon)
            {
                // onClick is assigned, not added, so re-initialising with the other mode replaces
                // the earlier handler.
                UIEventListener.Get(tempObject).onClick = OnClickShow;
            }
            else
            {
                UIEventListener.Get(tempObject).onClick = OnClickChangeHero;
            }

            PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (isBranch2)
            {
                PublicFunction.FindChildByNameInTager(tempObject, "Icon").GetComponent<UISprite>().spriteName = officeName;
                // The cover and VIP text are only touched when the icon has a collider.
                if (boxcollider != null)
                {
                    PublicFunction.FindChildByNameInTager(tempObject, "Cover").SetActive(isVippic);
                    if (isVippic)
                    {
                        tempObject.GetComponent<UIIconManager>().SetIconCount(string.Format(Game.GetLanguageByKey(avatardata.DesID), avatardata.VIPLevel));
                    }
                }
            }
            else
            {
                PublicFunction.FindChildByNameInTager(tempObject, "Cover").SetActive(false);
            }

            if (avatardata != null)
            {
                // Runs after the icon was built from the hero id, so later clicks use the avatar
                // id instead.
                tid = (ulong)avatardata.AvatarID;
            }
        }
    }

    // 显示
    private void OnClickShow(GameObject obj)
    {
        // VIP pictures get neither model button, so they can be previewed but not confirmed from
        // here.
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show/ShowModBtn").gameObject.SetActive(!misVippic);
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show/NoModBtn").gameObject.SetActive(!misVippic);
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show").gameObject.SetActive(true);

        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show/HeroModel/Camera").gameObject;
        if (DBStore.instance.RoleAvatarDic().ContainsKey((int)tid))
        {
            // Old children are cleared before loading so models from earlier taps do not pile up
            // under the camera.
            PublicFunction.DestoryTargeAllChildren(heroModel1);
            Game.GetResourceManager().LoadResByKey(DBStore.instance.RoleAvatarDic()[(int)tid].Model, SetHeroModel);
        }
        else if (DBStore.instance.HeroDic().ContainsKey((int)tid))
        {
            PublicFunction.DestoryTargeAllChildren(heroModel1);
            Game.GetResourceManager().LoadResByKey(DBStore.instance.HeroDic()[(int)tid].Model, SetHeroModel);
        }
        else
        {
            Debug.LogWarning("tid Error" + tid);
        }

        // The window's buttons are shared by every item; reassigning onClick on each show binds
        // them to the item tapped last.
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<BoxCollider>(changeIconWnd.gameObject, "Show/ShowModBtn").gameObject).onClick = OnClickIcon;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<BoxCollider>(changeIconWnd.gameObject, "Show/CloseShowMod").gameObject).onClick = OnClickCloseShowMod;
    }

    /// <summary>
    /// Load callback: a null result places nothing, and heroModel keeps its previous value.
    /// </summary>
    private void SetHeroModel(string id, Object obj, object userData = null)
    {
        if (obj != null)
        {
            GameObject model = Object.Instantiate(obj) as GameObject;
            var befscale = model.transform.localScale.x;
            var aftscale = 320f;
            model.transform.parent = heroModel1.transform;
            // Avatars face 130 degrees, everything else 150.
            if (DBStore.instance.RoleAvatarDic().ContainsKey((int)tid))
            {
                model.transform.localEulerAngles = new Vector3(0, 130, 0); 
            }
            else
            {
                model.transform.localEulerAngles = new Vector3(0, 150, 0); 
            }
            model.transform.localScale = new Vector3(aftscale, aftscale, aftscale);
            model.transform.localPosition = new Vector3(0f, 0f, 0);
            // The hero's NewScale values are used as a position, not a scale; the scale is always
            // 320.
            if (DBStore.instance.HeroDic().ContainsKey((int)tid))
            {
                model.transform.localPosition = new Vector3((float)DBStore.instance.getHero((int)tid).NewScale[0], (float)DBStore.instance.getHero((int)tid).NewScale[1], (float)DBStore.instance.getHero((int)tid).NewScale[2]);
            }
            else //暂时给默认值
            {
                model.transform.localPosition = new Vector3(0, -220, 1600);
            }
            // Both offsets apply after either branch; the default (0, -220, 1600) ends at (0,
            // -290, 2800).
            model.transform.localPosition += new Vector3(0, 0, 1200);
            model.transform.localPosition -= new Vector3(0, 70, 0);
            heroModel = model;
        }
    }


    private void OnClickCloseShowMod(GameObject obj)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(changeIconWnd.gameObject, "Show").gameObject.SetActive(false);
    }

    private void OnClickIcon(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Sends the stored id, which is the avatar id when avatar data was given at init.
        playerproxy.ReqModPic(tid);

        if (changeIconWnd != null)
        {
            changeIconWnd.SetActive(false);
        }
        // Passes null because the handler ignores its argument.
        OnClickCloseShowMod(null);
    }

    private void OnClickChangeHero(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        FriendProxy friendproxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        // Skips the request when this hero is already the one offered for hire, but the window
        // still closes.
        if (friendproxy.EmpolyData.heroid != tid)
        {
            FriendProxy.SendReqEmployChange((uint)tid);
        }
        if (changeIconWnd != null)
        {
            changeIconWnd.SetActive(false);
        }
    }
}
