/*
 * Drives the right-hand panel for the owned mount: name, training grade, star-material progress,
 * glow effects on the star and grade buttons, and the maxed state. SetMountRightData stores the
 * MountBaseInfo in minfo. The button handlers and MountCrit read minfo, so SetMountRightData must
 * run before they are used. The upgrade buttons check limits and materials locally, then either
 * send a request through MountProxy or post a localized notice. Item slots show a source tip for
 * the item id kept in their object name.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class UI_MountRightWnd : MonoBehaviour
{
    public UILabel      name;           //名字
    public UISlider     growSp;         //成长值
    public UILabel      growLb;         //成长值
    public UILabel      maxGrowLb;      //成长值
    public UILabel      value;          //战斗力

    public UISprite     materialSp;
    public UILabel      materialLb;     //材料

    public GameObject   feedBtn;
    public UISprite     feedBtnSp;
    public UILabel      feedBtnLb;

    public GameObject   consume;
    public UILabel      max;        //已是最高培养等级
    public UILabel      maxLab;     //已达最大

    public UILabel      addGrow;    //增加成长
    public UILabel      gradeLab;   //坐骑培养等阶

    public GameObject item1;
    public GameObject item2;

    /// <summary>
    /// Last MountBaseInfo passed to SetMountRightData.
    /// </summary>
    MountBaseInfo       minfo;

    TweenScale[]        tweenS;

    [HideInInspector]
    public bool ifFeed = true;         //材料判断

    public GameObject upgradeGradeBtn;  //坐骑培养等阶按钮
    public GameObject upgradeStarBtn;   //坐骑进阶

    int skinID;
    public UILabel materialLabel;      //升级进阶材料label
    public GameObject addMaterial;      //一键购买按钮

    public GameObject mountUpgradeStar;    //坐骑进阶界面
    public GameObject mountUpgradeGrade;   //坐骑培养等阶界面

    void Start ()
    {
        UIEventListener.Get(item1).onClick = MSGItemTipe;
        UIEventListener.Get(item2).onClick = MSGItemTipe;
        UIEventListener.Get(upgradeGradeBtn).onClick = MSGUpgradeGrade;
        UIEventListener.Get(upgradeStarBtn).onClick = MSGUpgradeStar;
    }

    void Update ()
    {
    }

    //显示档次信息
    public void SetMountRightData(MountBaseInfo info)
    {

        Mounts mount = DBStore.instance.getMounts(info.tid);
        skinID = (int)info.NSkin;
        Skin skin = DBStore.instance.getSkin(skinID);
        maxGrowLb.gameObject.SetActive(true);
        minfo = info;
        MountsStar star = DBStore.instance.getMountsStar((int)info.DWStar);
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (star.RequiredItem.Count != 0)
        {
          // Progress toward the next star: the required count of the first RequiredItem against
          // how many the bag holds. A star entry with no required item leaves the bar as it was.
          SetMountGrow(star.RequiredItem[0].count, bagProxy.GetItemCountByID(star.RequiredItem[0].id));
        }
        SetMountName(Game.GetLanguageByKey(skin.Name));
        SetMountGrade((int)info.DWGrade);

        // info.UpgradeStar and info.UpgradeGrade switch the Eff child under each button on or off.
        OpenUpgradeStar(info.UpgradeStar);
        OpenUpgradeGrade(info.UpgradeGrade);
        //培养到上限的时候
        if (info.DWStar < DBStore.instance.MountsStarDic().Count)
        {
            maxLab.gameObject.SetActive(false);
            maxGrowLb.gameObject.SetActive(true);
        }
        else
        {
            maxLab.gameObject.SetActive(true);
            maxGrowLb.gameObject.SetActive(false);
            growSp.value = 1;
        }

    }
    void OpenUpgradeStar(bool bl)
    {
        GameObject upgradeStar = PublicFunction.GetComponentByLocalPath<Transform>(upgradeStarBtn, "Eff").gameObject;
        upgradeStar.gameObject.SetActive(bl);
    }

    void OpenUpgradeGrade(bool bl)
    {
        GameObject upgradeGrad = PublicFunction.GetComponentByLocalPath<Transform>(upgradeGradeBtn, "Eff").gameObject;
        upgradeGrad.gameObject.SetActive(bl);
    }

    void EffMount()
    {
        growLb.alpha = 1f;
        // Starts each tween forward, then rewinds its factor to 0 so it plays from the beginning.
        for (int i = 0; i < tweenS.Length; i++)
        {
            tweenS[i].PlayForward();
            tweenS[i].tweenFactor = 0;
            tweenS[i].enabled = true;
        }
        
    }

    //坐骑等级上限
    void MaxMount(Mounts mount, Skin skin)
    {
        SetPropsCost(mount.PropsCost);
        SetMountName(skin.Language);
        MaxMountGrow();
        max.gameObject.SetActive(true);
        feedBtn.SetActive(false);
        consume.gameObject.SetActive(false);
    }

    //坐骑等级没达到上线
    void UpMount(Mounts mount, MountBaseInfo info, Skin skin)
    {
        SetPropsCost(mount.PropsCost);
        SetMountName(skin.Language);
        SetFeedCost(mount.FeedCost);
        max.gameObject.SetActive(false);
        consume.gameObject.SetActive(true);
        feedBtn.SetActive(true);
    }

    //坐骑名字
    void SetMountName(string name)
    {
        // The text always comes from the Language key of the skin at skinID, whatever is passed,
        // so skinID must be set first.
        this.name.text = Game.GetLanguageByKey(DBStore.instance.getSkin(skinID).Language);
        this.name.gameObject.SetActive(true);
    }

    //坐骑等阶
    void SetMountGrade(int grade)
    {
        gradeLab.text = string.Format("[b]+{0}", grade);
        gradeLab.gameObject.SetActive(true);
    }

    /// <summary>
    /// The first argument is the required count and the second the owned count. Example: 3 owned of
    /// 10 needed shows "3/10" and fills the bar to 0.3.
    /// </summary>
    void SetMountGrow(int grow, int maxGrow)
    {
        maxGrowLb.text = string.Format("[b]{0}/{1}", maxGrow, grow);
        growSp.value = (float)maxGrow / grow;
    }

    //培养成长达到上限---------成长+ 成长 进度条的显示
    void MaxMountGrow()
    {
        growSp.value = 1;
        growSp.alpha = 1;
        maxLab.gameObject.SetActive(true);
        growLb.gameObject.SetActive(false);
        maxGrowLb.gameObject.SetActive(false);
    }

    //设置小动画坐骑的成长值
    public void MountCrit()
    {
        // Shows minfo.grow and stops the scale tweens.
        growLb.text = string.Format("[b]{0}[-]", minfo.grow);
        for (int i = 0; tweenS != null && i < tweenS.Length; i++)
        { tweenS[i].enabled = false; }
    }

    void SetFeedCost(int sum)
    {
    }

    void MSGItemTipe(GameObject go)
    {
        int tid = 0;
        // The object name holds an item id, which SetPropsCost writes into item2's name; a name
        // that doesn't parse gives 0.
        int.TryParse(go.name, out tid);
        ErrorCodeWnd.ShowItemGetTips(tid);
    }

    //进阶需求物品
    void SetPropsCost(System.Collections.Generic.List<int> cost)
    {
        // cost holds the item id at index 0 and the required count at index 1; missing entries
        // stay 0.
        int tid = 0;
        int count = 0;
        if (cost.Count > 0)
            tid = cost[0];
        if (cost.Count > 1)
            count = cost[1];

        int mySum = 0; //我的商品数量
        item2.name = tid.ToString();

        //取得消耗的格子中具备的道具数量
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // The owned count is the count of the bag entry keyed by the item id; with no entry it
        // stays 0.
        foreach (System.Collections.Generic.KeyValuePair<uint, PlayerBagProxy.PackItem> e in bagProxy.packItems)
        {
            if (tid == e.Key)
                mySum = (int)e.Value.serverInfo.count;
        }
        if (mySum < count)
            ifFeed = false;
        if (Game.GetResourceManager().GetIconAtlasByKey(DBStore.instance.getItem(tid).ItemIcon) != null)
        {
            materialSp.atlas = Game.GetResourceManager().GetIconAtlasByKey(DBStore.instance.getItem(tid).ItemIcon);
            materialSp.spriteName = DBStore.instance.getItem(tid).ItemIcon;
        }
        //取得当前材料
        if (mySum < count)//小于ser传来的消耗 显示红  10万进阶显示10万+
        {
            ifFeed = false;
            // Red when short, green when enough. At 100000 or more owned, a localized suffix
            // follows the number (150000 / 100000 = 1, so it shows).
            if (mySum / 100000 != 0)
                materialLb.text = string.Format("[b][c60000]{0}{1}/{2}[-]", mySum, Game.GetLanguageByKey("TotalUI10001"), count);
            else
                materialLb.text = string.Format("[b][c60000]{0}/{1}[-]", mySum, count);
        }
        else//大于等于ser传来的消耗 显示绿
        {
            ifFeed = true;
            if (mySum / 100000 != 0)
                materialLb.text = string.Format("[b][148500]{0}{1}/{2}[-]", mySum, Game.GetLanguageByKey("TotalUI10001"), count);
            else
                materialLb.text = string.Format("[b][148500]{0}/{1}[-]", mySum, count);
        }
    }

    void CloneGrow(int value)
    {
        // Each call adds a fresh copy of addGrow under this panel showing "+value".
        GameObject go = NGUITools.AddChild(this.gameObject, addGrow.gameObject);
        if (go != null)
        {
            NGUITools.SetActive(go, true);
            go.GetComponent<TextTipsComponent>().ShowContent("[b]+" + value.ToString() + "[-]", null);
        }
    }

    //设置坐骑升级界面
    public void SetMountUpgrade(MountBaseInfo info)
    {

        // Refreshes only the material label: owned count over the first RequiredItem's count.
        MountsStar star = DBStore.instance.getMountsStar((int)info.DWStar);
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        if (star.RequiredItem.Count != 0)
        {
            ShowUpgradeMaterial(bagProxy.GetItemCountByID(star.RequiredItem[0].id),star.RequiredItem[0].count);
        }
    }

    //显示升级材料
    void ShowUpgradeMaterial(int mySum,int serSum)
    {
        materialLabel.text = string.Format("[b]{0}/{1}", mySum, serSum);

    }

    void MaterialIcon(int tid)
    {
    }

    void MSGUpgradeStar(GameObject go)
    {
        MountsStar star = DBStore.instance.getMountsStar((int)minfo.DWStar);
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        int sum = DBStore.instance.MountsDic().Count;
        // The star counts as maxed once MountStar reaches the mount table's entry count.
        // Otherwise, with enough of the first required item, the current MountStar is sent as a
        // byte. A star with no required item sends nothing.
        if (star.MountStar >= sum)
        {
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("MountStarMax"));
        }
        else
        {
            if (star.RequiredItem.Count != 0)
            {
                if (star.RequiredItem[0].count > bagProxy.GetItemCountByID(star.RequiredItem[0].id))
                {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("MountLackingStarStone"));
                }
                else
                {
                    MountProxy.SendReqUpgradeStar((byte)star.MountStar);
                }
            }

        }
        
    }
    void MSGUpgradeGrade(GameObject go)
    {
        // Blocks at the training table's entry count, or while any mount equipment slot isn't
        // open; only then is the current grade sent.
        int sum = DBStore.instance.MountsTrainDic().Count;
        if (minfo.DWGrade >= sum)
        {
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("MountLevelMax"));
            return;
        }

        foreach (KeyValuePair<int, MountBaseInfo.MountEquipData> item in minfo.mountEquip)
        {
            if (item.Value.openBl == false)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("MountLackingEquip"));
                return;
            }
        }
        MountProxy.SendReqUpgradeGrade((byte)minfo.DWGrade);
    }
}
