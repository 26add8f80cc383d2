/*
 * View of PlayerCampNewBattleWnd: the camp battle map. It asks PlayerCampNewBattleProxy for the
 * map, keeps the points where the player's own teams stand (mSelfPointDic) and those of friendly
 * teams (mFriendPointDic), and answers the map clicks UICampNewBattleMove passes on and the taps of
 * its panel's buttons (DealClickUIButton, by name): a camp team's button chooses the team, or opens
 * its line-up while it is not formed; a point shows its camp, state and teams (Point), where the
 * chosen team is put (BtnPut) or moves to (BtnMove: the proxy completes the route from where the
 * team stands), hits the city (BtnHit) or provokes an enemy team (a row's
 * BtnProvoke; the fight plays in the battle scene); the rank, the national and self tasks with
 * their gifts, the chosen team's full hp and the phantoms put (each taken off by its row's
 * BtnDelete). The mediator hands it the proxy's results.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class HRSceneCampNewBattleWndComponent : MonoBehaviour
{
    public PlayerCampNewBattleProxy mPlayerCampNewBattleProxy;
    public PlayerProxy mPlayerProxy;

    /// <summary>
    /// Point id to the form id of the own team standing there.
    /// </summary>
    public Dictionary<uint, uint> mSelfPointDic = new Dictionary<uint, uint>();

    /// <summary>
    /// Point id to the form id of a friendly team standing there.
    /// </summary>
    public Dictionary<uint, uint> mFriendPointDic = new Dictionary<uint, uint>();

    /// <summary>
    /// The chosen camp team (its form id) and point, and the point's data as last shown.
    /// </summary>
    public uint mSelectForm;
    public uint mSelectCity;
    public NGAckCampNewBattleOnePointData mPointData;
    List<CampNewBattleGhostData> mGhosts = new List<CampNewBattleGhostData>();

    void Awake()
    {
        mPlayerCampNewBattleProxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        foreach (BoxCollider bc in transform.Find("Panel").GetComponentsInChildren<BoxCollider>(true))
        {
            UIEventListener.Get(bc.gameObject).onClick = DealClickUIButton;
        }
    }

    /// <summary>
    /// Asks for the map; RefreshMap shows it when the answer comes.
    /// </summary>
    public void Init()
    {
        PlayerCampNewBattleProxy.SendReqCampNewBattleInitData(null);
    }

    /// <summary>
    /// Takes the own teams' points from the proxy: a team stands on the first point of its path,
    /// which its button shows; the first team is chosen while none is.
    /// </summary>
    public void RefreshMap()
    {
        mSelfPointDic.Clear();
        foreach (Teamstatus team in mPlayerCampNewBattleProxy.mTeamstatusDic.Values)
        {
            if (team.path.Count > 0)
                mSelfPointDic[team.path[0]] = team.formid;
            if (!mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(mSelectForm))
                mSelectForm = team.formid;
        }
        foreach (uint form in new uint[] { 60, 61, 62 })
        {
            Teamstatus team;
            mPlayerCampNewBattleProxy.mTeamstatusDic.TryGetValue(form, out team);
            Find<UILabel>("Panel/Teams/Team" + form + "/Label").text = team != null && team.path.Count > 0 ? team.path[0].ToString() : string.Empty;
        }
    }

    /// <summary>
    /// A point's data: its camp's flag, the battle mark, and a row for each team on it, whose
    /// provoke button shows for an enemy's team.
    /// </summary>
    public void ShowPoint(NGAckCampNewBattleOnePointData point)
    {
        mPointData = point;
        mSelectCity = point.cityid;
        Transform panel = transform.Find("Panel/Point");
        panel.gameObject.SetActive(true);
        SetCampSignMap(point.camp, Find<UISprite>("Panel/Point/Camp"));
        Find<Transform>("Panel/Point/Battle").gameObject.SetActive(point.status == 2);
        List<string> names = point.teams.ConvertAll(t => t.name);
        FillRows(panel.Find("Teams"), names, (row, i) =>
            row.Find("BtnProvoke").gameObject.SetActive(point.teams[i].camp != mPlayerProxy.playerBaseInfo.campID));
    }

    /// <summary>
    /// After a hit or a phantom the map and the point are asked for again.
    /// </summary>
    public void RefreshPoint()
    {
        Init();
        if (mSelectCity != 0)
            PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(mSelectCity);
    }

    /// <summary>
    /// The ranking: each role's name (from the show info the proxy fetched) and score, and the
    /// role's own place.
    /// </summary>
    public void ShowRank()
    {
        Transform panel = transform.Find("Panel/Rank");
        panel.gameObject.SetActive(true);
        List<CampNewBattleRankData> list = mPlayerCampNewBattleProxy.mCampNewBattleRankData;
        FillRows(panel.Find("List"), list.ConvertAll(r => mPlayerCampNewBattleProxy.mRankRoleShowInfo.ContainsKey(r.id) ? mPlayerCampNewBattleProxy.mRankRoleShowInfo[r.id].roleName : string.Empty),
            (row, i) => row.Find("Score").GetComponent<UILabel>().text = list[i].score.ToString());
        Find<UILabel>("Panel/Rank/Self").text = (list.FindIndex(r => r.id == mPlayerProxy.playerBaseInfo.userID) + 1).ToString();
    }

    /// <summary>
    /// The national task: its gift's button shows while the gift waits (status 1).
    /// </summary>
    public void ShowNationalTask(NGAckCampNewBattleNationalTask task)
    {
        transform.Find("Panel/Task").gameObject.SetActive(true);
        Find<Transform>("Panel/Task/BtnNationalGift").gameObject.SetActive(task.status == 1);
    }

    /// <summary>
    /// The self task: taken while it has an id (its gift's button then shows), to be taken while not.
    /// </summary>
    public void ShowSelfTask(NGAckCampNewBattleSelfTaskData task)
    {
        transform.Find("Panel/Task").gameObject.SetActive(true);
        Find<Transform>("Panel/Task/BtnSelfTaskGet").gameObject.SetActive(task.taskid == 0);
        Find<Transform>("Panel/Task/BtnSelfGift").gameObject.SetActive(task.taskid != 0);
    }

    /// <summary>
    /// The phantoms put: a row for each team, with its delete button.
    /// </summary>
    public void ShowGhosts()
    {
        Transform panel = transform.Find("Panel/Ghost");
        panel.gameObject.SetActive(true);
        mGhosts = mPlayerCampNewBattleProxy.mCampNewBattleGhostDataList();
        FillRows(panel.Find("List"), mGhosts.ConvertAll(g => g.teamid.ToString()), null);
    }

    /// <summary>
    /// A list's rows made from its Row template, named by their index, each with its Name label.
    /// </summary>
    void FillRows(Transform list, List<string> names, System.Action<Transform, int> fill)
    {
        GameObject template = list.Find("Row").gameObject;
        for (int i = list.childCount - 1; i >= 0; i--)
        {
            if (list.GetChild(i).gameObject != template)
                Destroy(list.GetChild(i).gameObject);
        }
        for (int i = 0; i < names.Count; i++)
        {
            GameObject row = Instantiate(template, list);
            row.name = i.ToString();
            row.SetActive(true);
            row.transform.Find("Name").GetComponent<UILabel>().text = names[i];
            foreach (BoxCollider bc in row.GetComponentsInChildren<BoxCollider>(true))
                UIEventListener.Get(bc.gameObject).onClick = DealClickUIButton;
            if (fill != null)
                fill(row.transform, i);
        }
    }

    T Find<T>(string path) where T : Component
    {
        return PublicFunction.GetComponentByLocalPath<T>(gameObject, path);
    }

    /// <summary>
    /// A map point (named by its city id) asks for that point's data; the close button closes the
    /// window; the panel's buttons as the class comment says.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        uint cityId;
        string name = clickBtn.name;
        if (uint.TryParse(name, out cityId))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            mSelectCity = cityId;
            PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(cityId);
            return;
        }
        if (name.Equals("BtnClose"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerCampNewBattleWnd.NAME);
            // As the grain convoy's window leaves: the main window again, where a fight's result closed it.
            if (!Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
            }
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        if (name.StartsWith("Team") && uint.TryParse(name.Substring(4), out cityId))
        {
            if (mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(cityId))
            {
                mSelectForm = cityId;
            }
            else
            {
                EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
                data.embattleType = (EmbattleProxy.EmbattleType)cityId;
                Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data, EUILayer.MaxLayer);
            }
        }
        else if (name.Equals("BtnPut"))
            PlayerCampNewBattleProxy.SendReqCampNewBattlePutPhantom(mSelectForm, mSelectCity);
        else if (name.Equals("BtnMove"))
        {
            NGReqCampNewBattleStartFind route = new NGReqCampNewBattleStartFind();
            route.formid = mSelectForm;
            route.path.Add(mSelectCity);
            mPlayerCampNewBattleProxy.SendReqCampNewBattleStartFind(route);
        }
        else if (name.Equals("BtnHit"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleHit(mSelectCity);
        else if (name.Equals("BtnProvoke"))
        {
            CampNewBattlePointTeam team = mPointData.teams[int.Parse(clickBtn.transform.parent.name)];
            PlayerCampNewBattleProxy.SendReqCampNewBattleProvocation(1, mSelectForm, team.uid, team.formid);
        }
        else if (name.Equals("BtnRank"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleRank();
        else if (name.Equals("BtnTask"))
        {
            PlayerCampNewBattleProxy.SendReqCampNewBattleNationalTask();
            PlayerCampNewBattleProxy.SendReqCampNewBattleSelfTaskData();
        }
        else if (name.Equals("BtnNationalGift"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleNationalTaskGetGift();
        else if (name.Equals("BtnSelfTaskGet"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleSelfTaskGet();
        else if (name.Equals("BtnSelfGift"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleSelfTaskGetGift();
        else if (name.Equals("BtnFullHp"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleFullHp(mSelectForm);
        else if (name.Equals("BtnGhost"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleGhostInfo();
        else if (name.Equals("BtnDelete"))
            PlayerCampNewBattleProxy.SendReqCampNewBattleDeleteGhost(mGhosts[int.Parse(clickBtn.transform.parent.name)].teamid);
        else if (name.StartsWith("BtnCloseP"))
            clickBtn.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the flag of the camp holding a point (camps 1 to 4; any other keeps the prefab's sprite).
    /// </summary>
    public void SetCampSignMap(uint camp, UISprite sprite)
    {
        if (camp == 1)
            sprite.spriteName = "SG2_UI_BCamp_Flag4";
        else if (camp == 2)
            sprite.spriteName = "SG2_UI_BCamp_Flag1";
        else if (camp == 3)
            sprite.spriteName = "SG2_UI_BCamp_Flag2";
        else if (camp == 4)
            sprite.spriteName = "SG2_UI_BCamp_Flag3";
    }

    public GameObject SetPic(GameObject objs, int id, int ph, int count, IconType type, int star)
    {
        return objs.SetPic(id, ph, count, star, type);
    }
}
