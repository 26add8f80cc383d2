/*
 * Fills a scrolling list with all of the player's heroes for one building so that one can be
 * picked for it. Init looks up the building's slot and type rows, finds the UI parts, sorts the
 * heroes with SortHero and passes the count to the wrap content, which calls InitItemData for each
 * row index. Heroes in the home proxy's hero list are shown with Rest and Mask and ignore clicks.
 * Clicking any other hero sends ReqFamilyAppointUp with the building ID and that hero's Uid.
 */
using UnityEngine;
using System;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.DB;

public class HomeCommissionedHero : MonoBehaviour {
    //根据英雄的状态来进行排序
    List<RecruitHero> heroList;
    //之前的列表
    List<uint> oldheroList;
    PUIWrapContent wrap;
    UISprite close;
    HeroProxy heroProxy;
    HomeProxy homeProxy;
    uint curbuildid;
    HomeBuildingSlot homeBuildingSlotDB;
    HomeBuildingType homeBuildingTypeDB;
    /// <summary>
    /// The building type row fetched here decides which heroes get the arrow marker and the
    /// SpeHeroList ordering in SortHero.
    /// </summary>
    public void Init(uint buildid)
    {
        curbuildid = buildid;
        homeBuildingSlotDB = DBStore.instance.getHomeBuildingSlot((int)buildid);
        homeBuildingTypeDB = DBStore.instance.getHomeBuildingType(homeBuildingSlotDB.BuildingTypeId);
        InitObj();
        InitHeroList();
        ShowHeroList( heroList);
        UIEventListener.Get(close.gameObject).onClick = MSGClose;
    }
    void InitObj()
    {
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "Scroll View/Items");
        close = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Close");
    }
    void InitHeroList()
    {
        heroProxy = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        homeProxy = (HomeProxy)Facade.Instance.RetrieveProxy(HomeProxy.NAME);
        heroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
        oldheroList = homeProxy.GetHeroList;
        heroList.Sort(SortHero);
    }
    /// <summary>
    /// Heroes not in oldheroList come first. Among them, SpeHeroList members lead, and each group
    /// is ordered by Star descending, then Uid ascending. Heroes in oldheroList follow: higher Star
    /// first, then SpeHeroList members, ordered by Uid when both are members; otherwise the two
    /// compare equal. Example: a hero not in oldheroList with Star 3 sorts before a listed hero
    /// with Star 6.
    /// </summary>
    int SortHero(RecruitHero a,RecruitHero b)
    {
        if (oldheroList.Contains((uint)a.Uid) && oldheroList.Contains((uint)b.Uid))
        {
            if (a.Star != b.Star)
            {
                return b.Star-a.Star;
            }
            if (homeBuildingTypeDB.SpeHeroList.Contains((int)a.Uid) && homeBuildingTypeDB.SpeHeroList.Contains((int)b.Uid))
            {
                return (int)a.Uid - (int)b.Uid;
            }
            if (homeBuildingTypeDB.SpeHeroList.Contains((int)a.Uid))
            {
                return -1;
            }
            if (homeBuildingTypeDB.SpeHeroList.Contains((int)b.Uid))
            {
                return 1;
            }
            return 0;
        }
        else
        {
            if (oldheroList.Contains((uint)b.Uid))
            {
              return -1;
            }
            if (oldheroList.Contains((uint)a.Uid))
            {
                return 1;
            }
            if (homeBuildingTypeDB.SpeHeroList.Contains((int)a.Uid) && homeBuildingTypeDB.SpeHeroList.Contains((int)b.Uid))
            {
                if (a.Star != b.Star)
                {
                    return b.Star-a.Star;
                }
                return (int)a.Uid - (int)b.Uid;
            }
            if (homeBuildingTypeDB.SpeHeroList.Contains((int)b.Uid))
            {
                return 1;
            }
            if (homeBuildingTypeDB.SpeHeroList.Contains((int)a.Uid))
            {
                return -1;
            }
            if (a.Star != b.Star)
            {
                return b.Star-a.Star;
            }
            return (int)a.Uid - (int)b.Uid;
        }
    }
    void ShowHeroList(List<RecruitHero>  heroList)
    {
        // Only the item count is passed; InitItemData indexes heroList directly, so the list must
        // be sorted before this call.
        PublicFunction.SetPUIWrapContent(wrap, false, heroList.Count, 3, null, InitItemData, 0);
    }
    #region 设置Item数据
    private void InitItemData(GameObject item, int index)
    {
        RecruitHero hero = heroList[index];
        Transform IconObj = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon");
        UISprite arrows = PublicFunction.GetComponentByLocalPath<UISprite>(IconObj.gameObject, "Arrows");
        UILabel heroName = PublicFunction.GetComponentByLocalPath<UILabel>(IconObj.gameObject, "Name");
        UILabel rest = PublicFunction.GetComponentByLocalPath<UILabel>(IconObj.gameObject, "Rest");
        Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(IconObj.gameObject, "Icon");
        UISprite mask = PublicFunction.GetComponentByLocalPath<UISprite>(IconObj.gameObject, "Mask");
        // The hero Uid is stored in the label text so MSGAppoin can read it back from the clicked
        // object.
        IconObj.GetComponent<UILabel>().text = hero.Uid.ToString();
        if (oldheroList.Contains((uint)hero.Uid))
        {
            rest.gameObject.SetActive(true);
            mask.gameObject.SetActive(true);
            // The empty handler also replaces any MSGAppoin handler set earlier on this object.
            UIEventListener.Get(IconObj.gameObject).onClick= (GameObject go )=>{

            };
        }
        else
        {
            rest.gameObject.SetActive(false);
            mask.gameObject.SetActive(false);
            UIEventListener.Get(IconObj.gameObject).onClick = MSGAppoin;
        }
        if (homeBuildingTypeDB.SpeHeroList.Contains((int)hero.Uid))
        {
            arrows.gameObject.SetActive(true);
        }
        else
        {
            arrows.gameObject.SetActive(false);
        }
        GameObject btn = null;
        // Looks for a child named "Btn" from an earlier fill; the name is set again below so the
        // next fill finds it.
        if (icon.childCount > 0)
        {
            for (int i = 0; i < icon.childCount; i++)
            {
                if (icon.GetChild(i).name == "Btn")
                {
                    btn = icon.GetChild(i).gameObject;
                }
            }
        }
        btn = Game.GetResourceManager().GetIconByKey(btn, (int)hero.Uid, IconType.HeroIcon, 10, IconSize.Thick);
        // The icon itself takes no clicks; the click handler sits on IconObj.
        btn.GetComponent<BoxCollider>().enabled =false;
        btn.name = "Btn";
        btn.transform.parent = icon.transform;
        btn.transform.localPosition = Vector3.zero;
        btn.transform.localScale = Vector3.one;
        UIIconManager iconManager = btn.GetComponent<UIIconManager>();
        iconManager.IconGray(false);
        iconManager.SetIconJob(hero.HeroDB.Job);
        iconManager.SetStar((int)hero.Star, false);
        iconManager.SetNewHeroLv((int)hero.Level);
        iconManager.ShowIconHeroFrameSprite((int)hero.EvolutionID);
        iconManager.SetHeroAwake(hero.HeroTalentData.AwakeLevel);
        iconManager.ShowIfBattle(false);
        iconManager.SetPlayerIcon((int)hero.SkinID, CampProxy.mLastSelfRank);
        // The arms icon is set only when the player level check for the hero arms feature passes.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0))
        {
            iconManager.SetArmsIcon((int)hero.Uid, hero.GetHeroArms.GetLevel);
        }
        iconManager.ActiveIconName(false);
        heroName.text = Game.GetLanguageByKey(hero.HeroDB.NameID);
        heroName.color = new Color32(144, 129, 91, 255);
    }
    #endregion
    void MSGAppoin(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The building ID comes from Init; the window closes when the AckFamilyAppoint reply
        // arrives.
        ulong curheroid = ulong.Parse(obj.GetComponent<UILabel>().text);
        homeProxy.ReqFamilyAppointUp(curbuildid, (uint)curheroid);
    }
    void MSGClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(HomeCommissionedWnd.NAME);
    }
}
