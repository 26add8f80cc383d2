/*
 * View of PlayerCampNewBattleWnd: the camp battle map. It asks PlayerCampNewBattleProxy for the
 * map, keeps the points where the player's own teams stand (mSelfPointDic) and those of friendly
 * teams (mFriendPointDic), and answers the map clicks UICampNewBattleMove passes on.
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

    void Awake()
    {
        mPlayerCampNewBattleProxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
    }

    /// <summary>
    /// Asks for the map; RefreshMap shows it when the answer comes.
    /// </summary>
    public void Init()
    {
        PlayerCampNewBattleProxy.SendReqCampNewBattleInitData(null);
    }

    /// <summary>
    /// Takes the own teams' points from the proxy: a team stands on the first point of its path.
    /// </summary>
    public void RefreshMap()
    {
        mSelfPointDic.Clear();
        foreach (Teamstatus team in mPlayerCampNewBattleProxy.mTeamstatusDic.Values)
        {
            if (team.path.Count > 0)
                mSelfPointDic[team.path[0]] = team.formid;
        }
    }

    /// <summary>
    /// A map point (named by its city id) asks for that point's data; the close button closes the window.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        uint cityId;
        if (uint.TryParse(clickBtn.name, out cityId))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(cityId);
        }
        else if (clickBtn.name.Equals("BtnClose"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerCampNewBattleWnd.NAME);
        }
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
