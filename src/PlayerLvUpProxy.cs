/*
 * Receives the server level-up message, decodes it and keeps the old and new level, action points
 * and stamina for the level-up window. HandleMSG ignores messages that carry a nonzero error
 * number. Otherwise it sets the static refresh flag, builds PlayerLvUpData, and then sends the
 * same id followed by UI_PlayerInfoQuery_Ntf.NTF_INIT. Building PlayerLvUpData has side effects:
 * crossing either of two level thresholds read from the RoleBase table either reinitializes the
 * heroes' arms or requests the artifact equipment list. UpgradeData bundles one level-up with a
 * window type, two values and a wait time.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;

public class PlayerLvUpProxy : NetProxy
{
    public static string NAME = "PlayerLvUpProxy";
    /// <summary>
    /// Static, so it is shared by all instances; this class only ever sets it to true.
    /// </summary>
    private static bool ifRefresh = false;
    public static bool IfRefresh
    {
        get { return ifRefresh; }
        set { ifRefresh = value; }
    }
    private PlayerLvUpData mplayerLvUpData;
    /// <summary>
    /// Nothing in this class writes it; it is only stored for PVELvUp.
    /// </summary>
    private bool pveLvUp;
    public bool PVELvUp
    {
        get { return pveLvUp; }
        set { pveLvUp = value; }
    }
    private List<int> mListMSGInitersts = new List<int>()
    {
        ProcessorID.NGNtyLevelUp_PD,
    };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    public PlayerLvUpData playerLvUpData
    {
        get { return mplayerLvUpData; }
    }
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        switch (notification.ID)
        {
            case ProcessorID.NGNtyLevelUp_PD:
                {
                    NetEventData data = notification.Body as NetEventData;
                    // A nonzero error number drops the message before any state changes, so
                    // playerLvUpData keeps the previous level-up.
                    if (data.head.uMsgErrno != 0)
                        return;
                    ifRefresh = true;
                    NGNtyLevelUp temp = new NGNtyLevelUp();
                   CommonFunc.ReadMSGByStream(temp, data.buf);
                    // The constructor's hero and artifact side effects run here, before either
                    // notification is sent.
                    mplayerLvUpData = new PlayerLvUpData(temp);
                    SendNotification(ProcessorID.NGNtyLevelUp_PD);
                    Facade.SendNotification(UI_PlayerInfoQuery_Ntf.NTF_INIT);
                }
                break;
        }
    }
    #region 内嵌类
    public class UpgradeData
    {
        public PlayerLvUpData playerLv = new PlayerLvUpData();
        public UI_UpgradeWnd.TypeWnd typeWnd = UI_UpgradeWnd.TypeWnd.Player;
        public uint Value1 = 0;
        public uint Value2 = 0;
        public float waitTime = 0;
    }
    public class PlayerLvUpData
    {
        public uint oLevel;
        public uint nLevel;
        public uint oAp;
        public uint nAp;
        public uint oStamina;
        public uint nStamina;
        public PlayerLvUpData(NGNtyLevelUp info)
        {
            oLevel = info.oLevel;
            nLevel = info.nLevel;
            oAp = info.oAp;
            nAp = info.nAp;
            oStamina = info.oStamina;
            nStamina = info.nStamina;
            //提升装备随机属性时判断的开启等级
            int equipRandAttrEnableUplevel = int.Parse(DBStore.instance.getRoleBase(238).Value);
            // Fires only when this level-up crosses the threshold. For example, with a threshold
            // of 30, a jump from 29 to 31 fires but one from 30 to 31 does not.
            if (oLevel < equipRandAttrEnableUplevel && nLevel >= equipRandAttrEnableUplevel)
            {
                HeroProxy hProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                List<RecruitHero> HList = new List<RecruitHero>(hProxy.HeroDataDic.Values);
                if (HList.Count > 0)
                {
                    for (int i = 0; i < HList.Count; i++)
                    {
                        // Heroes with no level-1 arms row, or whose row has no arms skills, are
                        // skipped.
                        ArmsProp opH = DBStore.instance.getArmsPropbyPropIDAndLevel(HList[i].HeroDB.ArmProp, 1);
                        if (opH != null && opH.ArmsSkill.Count > 0)
                        {
                            HList[i].GetHeroArms.Init((uint)HList[i].Uid,1, (uint)opH.ArmsSkill[0], (int)HList[i].Level);
                            HList[i].CalculateAllHeroProperty();
                        }
                    }
                }
                // Runs even when there are no heroes.
                hProxy.EmbattlePower();
            }
            //提升神器时判断的开启等级
            int artifactUplevel = int.Parse(DBStore.instance.getRoleBase(161).Value);
            // Same crossing test for the second threshold, which requests the artifact equipment
            // list.
            if (oLevel < artifactUplevel && nLevel >= artifactUplevel)
            {
                ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
                artifactProxy.SendReqEquipList();
            }
        }

        /// <summary>
        /// Leaves all fields at 0 and runs none of the threshold checks; UpgradeData uses it for
        /// its default.
        /// </summary>
        public PlayerLvUpData()
        {
        }
    }
    #endregion
}
