/*
 * Component on the camp resource window's root (CampResWnd): the mine picked now and the time the
 * other side has left for a resource fight, the mine steps the guide takes for a resource kind
 * (the first mine of that kind in the MineUnlock table, asked of CampResProxy), and what a mine's
 * pop-out menu (MoveTest) asks of the window: the mine's info, collecting, speeding up and
 * upgrading the mine picked now, and whether an upgrade may start. Its back button (BtnBack) fades back
 * to the city and the camp's window, as the camp's other scenes do. The match button (BtnMatch) asks for
 * an opponent, whose mines still to take show under Enemy, each named by its id; a mine's attack button
 * picks it and asks for its defence, which the mine fight's formation (Embattle, UI_CampEmbattle) shows
 * while the opponent may still be fought (MatchSeconds after the match).
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class HRSceneCampResWndComponent : MonoBehaviour
{
    /// <summary>Mine id picked now; a resource fight is fought for it.</summary>
    public uint mMainResSignNow;

    /// <summary>Seconds the other side has left; no fight is started at 0.</summary>
    public uint OtherBodyLessTime;

    public CampResProxy proxy
    {
        get { return Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy; }
    }

    /// <summary>Seconds a matched opponent may be fought.</summary>
    public const uint MatchSeconds = 600;

    void Start()
    {
        UIEventListener.Get(transform.Find("BtnBack").gameObject).onClick = Back;
        UIEventListener.Get(transform.Find("BtnMatch").gameObject).onClick = go => proxy.SendReqMatchMine(0);
        if (proxy.mGSTAckMatchMineData != null)
        {
            ShowEnemyMines();
        }
    }

    /// <summary>Shows the matched opponent's mines still to take, each with its attack button.</summary>
    public void ShowEnemyMines()
    {
        Transform enemy = transform.Find("Enemy");
        enemy.gameObject.SetActive(true);
        foreach (Transform mine in enemy)
        {
            mine.gameObject.SetActive(proxy.oMineInfoDic.ContainsKey(uint.Parse(mine.name)));
            UIEventListener.Get(mine.Find("BtnAttack").gameObject).onClick = Attack;
        }
    }

    /// <summary>Picks the mine and asks for its defence.</summary>
    void Attack(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        mMainResSignNow = uint.Parse(go.transform.parent.name);
        proxy.SendReqGround(mMainResSignNow);
    }

    /// <summary>Opens the mine fight's formation on the defence asked for, with the time left to fight.</summary>
    public void ShowEmbattle()
    {
        long left = (long)MatchSeconds - ((long)Game.GetTimeManager().serverTimeLkTest - CampResProxy.mTestLessTime);
        OtherBodyLessTime = left > 0 ? (uint)left : 0;
        UI_CampEmbattle embattle = transform.Find("Embattle").GetComponent<UI_CampEmbattle>();
        embattle.gameObject.SetActive(true);
        embattle.SetEmbattleData(proxy.mGSTAckGround);
    }

    /// <summary>Asks the loading overlay to fade in; the scene changes once the fade has run.</summary>
    void Back(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        Facade.Instance.SendNotification(NotificationNames.SCENE_LOADING_FADE_OUT_START, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    /// <summary>
    /// Closes this window, changes to the main scene with its window, asks for the camp datas and opens
    /// the camp choice for a role in no camp, else the camp main window.
    /// </summary>
    void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseWnd(CampResWnd.NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        campProxy.SendGetCampDatas();
        if (playerProxy.playerBaseInfo.campID == 0)
        {
            campProxy.mBianType = false;
            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
        else
        {
            Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    /// <summary>First mine id of the kind in the MineUnlock table, 0 when there is none.</summary>
    private static uint GuideMineID(LivingResType type)
    {
        uint id = 0;
        foreach (MineUnlock row in DBStore.instance.MineUnlockDic().Values)
        {
            if (row.Type == (int)type && (id == 0 || row.ID < id))
            {
                id = (uint)row.ID;
            }
        }
        return id;
    }

    /// <summary>Unlocks the kind's first mine unless the player holds it already.</summary>
    public void NewHandUnlock(LivingResType type)
    {
        uint id = GuideMineID(type);
        if (id != 0 && proxy != null && !proxy.mNewCampResDataDic.ContainsKey(id))
        {
            proxy.ReqMineUnlock(id);
        }
    }

    /// <summary>Harvests the kind's first mine.</summary>
    public void NewHandHarvest(LivingResType type)
    {
        uint id = GuideMineID(type);
        if (id != 0 && proxy != null)
        {
            proxy.ReqMineHarvest(id);
        }
    }

    /// <summary>Picks the kind's first mine.</summary>
    public void NewHandClick(LivingResType type)
    {
        uint id = GuideMineID(type);
        if (id != 0)
        {
            mMainResSignNow = id;
        }
    }

    /// <summary>The production row of the mine's level, null for a mine the player does not hold.</summary>
    private MineProduction LevelRow(uint id)
    {
        if (!proxy.mNewCampResDataDic.ContainsKey(id) || !DBStore.instance.MineUnlockDic().ContainsKey((int)id))
        {
            return null;
        }
        return DBStore.instance.getMineProductionbyMineTypeAndLevel(DBStore.instance.MineUnlockDic()[(int)id].Type, (int)proxy.mNewCampResDataDic[id].leve);
    }

    /// <summary>Shows the mine's level on its Name label.</summary>
    public void SetInfoData(GameObject mine, uint id)
    {
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(mine, "Name");
        if (name != null && proxy.mNewCampResDataDic.ContainsKey(id))
        {
            name.text = string.Format("[b]Lv.{0}", proxy.mNewCampResDataDic[id].leve);
        }
    }

    /// <summary>Collects what the mine picked now has produced.</summary>
    public void ClickBtnCollectvoid(int type)
    {
        proxy.ReqMineHarvest(mMainResSignNow);
    }

    /// <summary>Speeds up the mine picked now (speed-up type 1).</summary>
    public void OpenCampResSpeed()
    {
        proxy.ReqMineSpeedUp(mMainResSignNow, 1);
    }

    /// <summary>Starts the upgrade of the mine picked now.</summary>
    public void OpenCampResUpLv()
    {
        proxy.ReqMineLevelUp(mMainResSignNow);
    }

    /// <summary>Seconds the mine's running upgrade has left, 0 when none runs.</summary>
    public int GetLessUpLvTime(uint id)
    {
        if (!proxy.mNewCampResDataDic.ContainsKey(id))
        {
            return 0;
        }
        long left = (long)proxy.mNewCampResDataDic[id].leveluptime - (long)Game.GetTimeManager().serverTimeLkTest;
        return left > 0 ? (int)left : 0;
    }

    /// <summary>Whether the player's level reaches the one the mine's level asks for an upgrade.</summary>
    public bool LvIsEnough(uint id)
    {
        MineProduction row = LevelRow(id);
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        return row != null && player.playerBaseInfo.level >= row.RequiredLv;
    }
}
