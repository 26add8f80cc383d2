/*
 * Fills an activity stage's introduction window from the database records for the activity and its
 * fight, and wires the embattle, close and background buttons. SetFightIntroduceData is the entry
 * point, and its order matters: SetSpiritExpend stores the stamina cost in ONE_FIGHT_POWER_COST
 * before UpdateExp multiplies the experience rewards by it, and activityFightID is stored before
 * UpdateExp reads the coin reward. Each reward icon is named after its award ID, so the click
 * handler can parse the ID back and open a tip for it.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// 活动关卡介绍窗口
/// </summary>
public class UI_ActFightIntroduceWnd : MonoBehaviour
{
    /// <summary>
    /// Stored by SetFightIntroduceData and read later by UpdateExp and by the embattle button.
    /// </summary>
    private int activityFightID;
    private int activityID;
    public UI_ActivityWndComponent actWndCom;
    public UILabel name;                                                            //活动名字
    public UILabel desc1;                                                   //活动详细第一部分
    public UILabel desc2;                                                   //活动详细第二部分
    public UILabel spiritExpend;                                            //剧本体力消耗
    public UILabel coinLabel;                                              //金钱奖励
    public UILabel roleExpLabel; //个人经验奖励
    public UILabel heroExpLabel; //武将经验奖励

    public Transform[] itemList;                                         //掉落的道具
    public UISprite[] star;
    public UISprite icon;                                                                //关卡图片
    public GameObject embattleBtn;                                          //布阵按钮
    public GameObject closeBtn;                                             //关闭按钮

    public UILabel fightSum;
    public UISprite difficultyIcon;
    public UILabel difficulty;                                                  //难度信息
    public UISprite bg;
    public UIGrid rewardGrid;                                                    //通关奖励

    /// <summary>
    /// Starts at 1 and is replaced by the stage's stamina cost in SetSpiritExpend.
    /// </summary>
    [HideInInspector()]
    public int ONE_FIGHT_POWER_COST = 1;


    void Start()
    {
        UIEventListener.Get(embattleBtn).onClick = MSGActivityEmbattle;
        UIEventListener.Get(closeBtn).onClick = MSGClose;
        // A click on the background closes the window, the same as the close button.
        UIEventListener.Get(bg.gameObject).onClick = MSGClose;
    }


    void Update()
    {
    }


    /// <summary>
    /// 设置关卡介绍数据
    /// </summary>
    public void SetFightIntroduceData(int activityID, int fightID, int star = 0)
    {
        // Must be stored before UpdateExp runs, since UpdateExp looks the fight up by this field.
        activityFightID = fightID;
        this.activityID = activityID;
        Activity dbAct = DBStore.instance.getActivity(activityID);
        ActivityFight dbAF = DBStore.instance.getActivityFight(fightID);

        ShowIcon(dbAF.MonsterIcon);
        Name(Game.GetLanguageByKey(dbAF.Name));
        SetDesc1(Game.GetLanguageByKey(dbAct.Desc1ID));
        SetDesc2(Game.GetLanguageByKey(dbAct.Desc2ID));
        // Has to come before UpdateExp, which multiplies the experience rewards by the cost stored
        // here.
        SetSpiritExpend(dbAct.SpiritExpend);
        DropItem(fightID);
        UpdateExp();
        Star(star);
        ShowDifficulty(dbAF);
    }

    private void Star(int star)
    {
        // Lights the first star sprites and dims the rest. For example, star = 2 with three
        // sprites gives lit, lit, dim, and the default of 0 dims them all.
        for (int i = 0; i < this.star.Length; i++)
        {
            if (i < star)
            {
                this.star[i].spriteName = "SG_UI_ACustomsPass_Star";
            }
            else
            {
                this.star[i].spriteName = "SG_UI_ACustomsPass_StarB";
            }
        }
    }

    private void Name(string value)
    {
        name.text = value;
    }

    /// <summary>
    /// 设置活动详细第一部分描述
    /// </summary>
    private void SetDesc1(string value)
    {
        desc1.text = value;
    }

    /// <summary>
    /// 设置活动详细第二部分描述
    /// </summary>
    private void SetDesc2(string value)
    {
        desc2.text = value;
    }

    /// <summary>
    /// 设置体力消耗
    /// </summary>
    private void SetSpiritExpend(int value)
    {
        // Wraps the value in NGUI bbcode markup.
        spiritExpend.text = string.Format("[b]{0}[-]", value);
        ONE_FIGHT_POWER_COST = value;
    }

    /// <summary>
    /// 设置经验与金币奖励显示
    /// </summary>
    public void UpdateExp()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int lv = playerProxy.level;
        RoleExp re = DBStore.instance.getRoleExp(lv);
        // With no RoleExp row for the level, both experience labels keep their old text. The hero
        // label is also only written when roleExpLabel is set.
        if (re != null)
        {
            if (roleExpLabel != null)
            {
                // For example, ExpGetPerSpirit 10 at a cost of 6 shows "60".
                roleExpLabel.text = "[b]" + (re.ExpGetPerSpirit * ONE_FIGHT_POWER_COST).ToString();
                heroExpLabel.text = "[b]" + (re.ExpSpiritHero * ONE_FIGHT_POWER_COST).ToString();
            }
        }

        if (coinLabel != null)
        {
            // Shows the count of the first RewardNum entry as the coin reward, and 0 when the list
            // is empty.
            if (DBStore.instance.getActivityFight(activityFightID).RewardNum.Count != 0)
            {
                coinLabel.text = "[b]" + DBStore.instance.getActivityFight(activityFightID).RewardNum[0].count.ToString();
            }
            else
            {
                coinLabel.text = "[b]0";
            }
        }


    }

    /// <summary>
    /// 设置关卡图片
    /// </summary>
    private void ShowIcon(string icon)
    {
        // The sprite only changes when the atlas is found. Otherwise the previous picture stays.
        if (Game.GetResourceManager().GetIconAtlasByKey(icon) != null)
        {
            this.icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(icon);
            this.icon.spriteName = icon;
        }
    }

    private void ShowDifficulty(ActivityFight fight)
    {
        if (fight != null)
        {
            // Uses the same Name key as the title, plus the fight's own Icon sprite.
            difficultyIcon.spriteName = fight.Icon;
            difficulty.text = Game.GetLanguageByKey(fight.Name);
        }
    }

    /// <summary>
    /// 显示掉落
    /// </summary>
    private void DropItem(int FightID)
    {
        ActivityFight dbdtf = DBStore.instance.getActivityFight(FightID);

        List<Transform> children = rewardGrid.GetChildList();
        foreach (Transform child in children)
        {
            // Detaching before Destroy matters because Destroy is deferred to the end of the
            // frame. Without it, the Reposition call would still lay out the old icons.
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
        rewardGrid.Reposition();

        Vector3 iconscal = new Vector3(0.9f, 0.9f, 0.9f);
        if (dbdtf != null)
        {
            for (int j = 0; j < dbdtf.Award.Count; j++)
            {
                // Shows at most four awards, and ignores any beyond that.
                if (j >= 4)
                {
                    break;
                }
                var iconr = IconManager.GetInstance().GetIconByKey(null, dbdtf.Award[j], IconType.ItemIcon, 10, IconSize.Fine);
                iconr.transform.parent = rewardGrid.transform;
                iconr.transform.localScale = iconscal;
                iconr.transform.localPosition = Vector3.one;
                // The award ID is stored in the object name for OnClickRewardIcon to read.
                iconr.name = dbdtf.Award[j].ToString();
                UIEventListener.Get(iconr).onClick = OnClickRewardIcon;
            }
        }
        rewardGrid.Reposition();
    }

    public void OnClickRewardIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        int refID = 0;
        // A name that does not parse leaves refID at 0, so no tip opens.
        int.TryParse(go.name, out refID);
        if (refID > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                vipProxy.OpenTipById(refID);
            }
        }
    }

    /// <summary>
    /// 进入活动布阵界面
    /// </summary>
    void MSGActivityEmbattle(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // Passes the stored activity and fight IDs to open the formation screen.
        actWndCom.OpenActivityEmbattle(activityID, activityFightID);
    }


    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        // Hands control back to actWndCom.ShowActivityFightWnd.
        actWndCom.ShowActivityFightWnd();
    }
}
