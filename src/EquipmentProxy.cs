/*
 * Keeps hero equipment on the client in step with the game server. The static Send methods
 * serialize strengthen, upgrade, quench, gem-insert and gem-upgrade requests. HandleMSG decodes
 * the matching acks and applies them through the Alter methods to the RecruitHero objects held by
 * HeroProxy. It then re-broadcasts the same message ID, so views refresh only after the data has
 * changed. Quench records for all heroes are kept on the server as one buffer under key
 * EQUIP_QUENCH_ID: SenReqGetEquipBuffByKey fetches it, HandleAckGetEquipData decodes it into
 * HeroQuenchesData, and SendReqRecordEquipBuffByKey writes it back. The static pos, set by
 * SendEquipUpGrade, decides how AlterEquipUpgrade shows its result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SanGuo.Protocol;

/// <summary>
/// 装备代理\
/// </summary>
public class EquipmentProxy : NetProxy
{
    private Dictionary<ulong, List<EquipmentBaseInfo>> mEquipBaseInfo = new Dictionary<ulong, List<EquipmentBaseInfo>>();//人物身上的装备信息

    /// <summary>
    /// Key under which this proxy is fetched through Facade.RetrieveProxy, the same way this class
    /// fetches HeroProxy and PlayerProxy.
    /// </summary>
    public static string NAME = "EquipmentProxy";

    // The tabs of the equipment window's open data (ModuleJumpManager); only mode 1 of EquipmentWnd reads more fields.
    public enum EquipContainerTab { E_EQUIPED = 0 }

    private bool mIsInfoUpdata = false;

    /// <summary>
    /// 人物装备淬炼的信息
    /// </summary>
    private Dictionary<ulong, HeroQuenchesData> heroQuenchesData = new Dictionary<ulong, HeroQuenchesData>();

    /// <summary>
    /// Exposes the live dictionary, not a copy. HandleAckGetEquipData clears and refills it on
    /// every ack, so callers should not keep entries across that ack.
    /// </summary>
    public Dictionary<ulong, HeroQuenchesData> HeroQuenchesData
    {
        get
        {
            return heroQuenchesData;
        }
    }

    public ulong heroID;

    /// <summary>
    /// Part passed to the most recent SendEquipUpGrade. Because it is static, a newer request
    /// overwrites it before an older ack arrives. AlterEquipUpgrade compares it with 99 to choose
    /// between the upgrade window and the in-scene effect.
    /// </summary>
    private static int pos;
    public int gemId;
    public int gemindex;
    private static int soul;

    /// <summary>
    /// Server key for the stored quench buffer. Both the get and the record requests use it, and
    /// get-acks that carry any other key are ignored.
    /// </summary>
    private static uint EQUIP_QUENCH_ID = 20000;

    public static bool autoEquipGem = false;//是否自动镶嵌宝石

    /// <summary>
    /// The six ack IDs that HandleMSG branches on, handed to the base class through
    /// ListMSGInterests.
    /// </summary>
    private List<int> mListMSGInterests = new List<int> { MsgID.MsgIDAckEquipUpLevelSC, MsgID.MsgIDAckEquipUpgradeSC, MsgID.MsgIDAckEquipQuenchSC, MsgID.MsgIDAckEquipGemInsertSC, MsgID.MsgIDAckEquipGemUpgradeSC, MsgID.MsgIDReqGetBuffByKeySC };

    /// <summary>
    /// 改变装备等级
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="EquipType"></param>
    public void AlterEquipLevel(ulong heroid, int equipPos, uint level)
    {
        RecruitHero hero = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        hero = heroProxy.GetRecruitHero(heroid);
        foreach (var item in heroProxy.HeroDataDic)
        {
            RecruitHero heroValue = item.Value;
        }
        // Recomputes lineup power after a strengthen ack; HandleMSG then runs HeroUpgrade and
        // EquipUpgrade for the same ack.
        heroProxy.EmbattlePower();
    }

    /// <summary>
    ///改变装备强化信息
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="EquipType"></param>
    public void AlterEquipUpgrade(ulong heroid, List<EquipPartResInfo> equipParS)
    {
        RecruitHero hero = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        hero = heroProxy.GetRecruitHero(heroid);

        // Payload for UpgradeWnd. Value2 ends up holding the part ID of the last matching entry,
        // and Value1 takes the hero ID.
        PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
        // When HeroProxy does not know the hero, the ack changes nothing and no window or effect
        // is shown.
        if (hero != null)
        {
            // Server-side equipment of every slot, gathered before any plate is upgraded and
            // passed unchanged to each EequipPlateUpgrade call.
            List<EquipKV> equips = new List<EquipKV>();
            for (int i = 0; i < hero.HeroEquipList.Count; i++)
            {
                equips.Add(hero.HeroEquipList[i].ServerEquip);
            }

            // Each slot whose Pos equals a returned partID is upgraded to that entry's tid at the
            // hero's level. A part listed twice is applied twice.
            for (int i = 0; i < hero.HeroEquipList.Count; i++)
            {
                for (int j = 0; j < equipParS.Count; j++)
                {
                    if (hero.HeroEquipList[i].Pos == equipParS[j].partID)
                    {
                        data.Value2 = equipParS[j].partID;
                        hero.HeroEquipList[i].EequipPlateUpgrade((int)equipParS[j].tid, (int)hero.Level, equips);
                    }
                }
            }
            // Consumption is refreshed on every hero, not only this one, before this hero's
            // properties and the lineup power are recomputed.
            foreach (var item in heroProxy.HeroDataDic)
            {
                RecruitHero heroValue = item.Value;
                heroValue.RefreshEquipConsume();
            }

            hero.CalculateAllHeroProperty();
            heroProxy.EmbattlePower();

            data.typeWnd = UI_UpgradeWnd.TypeWnd.Equip;
            // The cast keeps only the low 32 bits of the hero ID.
            data.Value1 = (uint)heroid;
            // A pos of 99 skips the upgrade window and instead plays the auto-grade effect in the
            // hero scene, and only while that window is open.
            if (pos != 99)
            {
                Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, data);
            }
            else
            {

                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                if (heroSceneWnd != null && heroSceneWnd.IsOpen())
                {
                    // Distinct part IDs in arrival order; for example, parts 3, 3, 5 give ids [3,
                    // 5].
                    List<int> ids = new List<int>();
                    if (equipParS.Count > 0)
                    {
                        for (int i = 0; i < equipParS.Count; i++)
                        {
                            if (!ids.Contains((int)equipParS[i].partID))
                            {
                                ids.Add((int)equipParS[i].partID);
                            }
                        }
                    }

                    heroSceneWnd.mHeroSceneWndComp.heroEquip.ShowAutoGradeEff(ids);
                }
            }
        }
    }

    /// <summary>
    /// 改变装备的淬炼信息
    /// </summary>
    /// <param name="equips"></param>
    /// <param name="quenches"></param>
    /// <param name="keys"></param>
    /// <param name="times"></param>
    public void AlterEquipQuench(ulong heroid, int equipid, List<Quenches> quenches, List<uint> keys, ushort times)
    {
        RecruitHero hero = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        hero = heroProxy.GetRecruitHero(heroid);

    }

    /// <summary>
    /// 改变装备精炼信息
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="EquipType"></param>
    public void AlterEquipGemInsert(ulong heroid, List<GemItem> gemItems)
    {
        RecruitHero hero = new RecruitHero();
        HeroProxy heroProxy = Facade .RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        hero = heroProxy.GetRecruitHero(heroid);

        if (gemItems.Count > 0)
        {
            if (hero.HeroEquipList.Count > 0)
            {
                // For each slot and each returned gem on the same part, the gem is set at its
                // index using the hero level. Gems for parts the hero lacks match no slot and are
                // skipped.
                for (int i = 0; i < hero.HeroEquipList.Count; i++)
                {
                    for (int j = 0; j < gemItems.Count; j++)
                    {
                        if (hero.HeroEquipList[i].Pos == gemItems[j].part)
                        {
                            hero.HeroEquipList[i].SetGem((int)gemItems[j].index, (int)gemItems[j].gemID, (int)hero.Level);
                        }
                    }
                }
            }
        }
        // Only this hero's consumption is refreshed, unlike AlterEquipUpgrade, and then lineup
        // power is recomputed.
        hero.RefreshEquipConsume();
        heroProxy.EmbattlePower();
    }
    public void AlterEquipGemUpgrade(ulong hero, uint part, uint index, uint gemId)
    {

        RecruitHero rehero = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        rehero = heroProxy.GetRecruitHero(hero);
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Battle power is rebuilt as the sum of MaxFight over heroes flagged MainEmbattleBL. For
        // example, three such heroes at 1200, 900 and 400 give 2500; other heroes add nothing.
        int power = 0;
        foreach (var item in heroProxy.HeroDataDic)
        {
            if (item.Value.MainEmbattleBL)
            {
                power += item.Value.MaxFight;
            }
        }

        playerProxy.playerBaseInfo.battlePower = (uint)power;
    }

    /// <summary>
    /// 请求英雄装备淬炼的信息
    /// </summary>
    public void SenReqGetEquipBuffByKey()
    {
        // The reply arrives as MsgIDReqGetBuffByKeySC, and HandleMSG passes it to
        // HandleAckGetEquipData.
        SenReqGetBuffByKey(EQUIP_QUENCH_ID);
    }
    private void SenReqGetBuffByKey(uint key)
    {
        // Only the key is sent; the server answers with the buffer stored under that key.
        NGReqAckKey msg = new NGReqAckKey() { key = key };
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqAckKey>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MsgID.MsgIDReqGetKeyBuffCG, SendNetPackgeFrom.NetPanelLoginGame);
        ms = null;
    }

    /// <summary>
    /// 发送请求记录装备buff
    /// </summary>
    public void SendReqRecordEquipBuffByKey()
    {
        NGTHeroQuench heroQuench = new NGTHeroQuench();

        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Builds one HeroQuenchesData per hero known to HeroProxy, tagged with the hero ID cast to
        // uint. An entry is added to the message only when hasEquip is set.
        foreach (var item in heroProxy.HeroDataDic)
        {
            bool hasEquip = false;
            HeroQuenchesData quenchesData = new HeroQuenchesData();
            quenchesData.hero = (uint)item.Key;

            for (int j = 0; j < item.Value.HeroEquipList.Count; j++)
            {
                
            }

            if (hasEquip)
            {
                heroQuench.heroQuenchsData.Add(quenchesData);
            }
        }

        // Serialized in the same NGTHeroQuench format that HandleAckGetEquipData decodes, so the
        // stored buffer round-trips.
        MemoryStream ms = CommonFunc.GetMSGStream<NGTHeroQuench>(heroQuench);

        byte[] bufferID = new byte[ms.Length];
        // Rewinding first makes the copy start at byte 0 wherever serialization left the stream
        // position. The array is sized to the whole stream.
        ms.Seek(0, SeekOrigin.Begin);
        ms.Read(bufferID, 0, bufferID.Length);

        SendReqRecordBuffByKey(EQUIP_QUENCH_ID, bufferID);
    }

    private void SendReqRecordBuffByKey(uint key, byte[] buff)
    {
        // buffLen is a ushort, so a buffer longer than 65535 bytes has its length truncated by the
        // cast.
        NGReqKeyBuff msg = new NGReqKeyBuff() { key = key, buffLen = (ushort)buff.Length, buff = buff };

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqKeyBuff>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MsgID.MsgIDReqRecordBuffCG, SendNetPackgeFrom.NetPanelLoginGame);
        ms = null;
    }

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        //装备强化
        if (notification.ID == MsgID.MsgIDAckEquipUpLevelSC)
        {
            // A nonzero uMsgErrno drops the ack silently here and in every other branch except
            // quench, which forwards the code.
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
                return;

            NGAckEquipUpLevel upLevel = new NGAckEquipUpLevel();
            CommonFunc.ReadMSGByStream<NGAckEquipUpLevel>(upLevel, data.buf);
            EquipmentProxy eProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            // The ack's times field is passed in as the level argument.
            AlterEquipLevel(upLevel.hero, (int)upLevel.part, upLevel.times);

            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();
            // Re-sending the same ID after the data is updated lets listening windows redraw from
            // current state. The ack body is not passed on.
            SendNotification(MsgID.MsgIDAckEquipUpLevelSC);
        }
        //装备淬炼
        if (notification.ID == MsgID.MsgIDAckEquipUpgradeSC)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
                return;

            NGAckEquipUpgrade upgrade = new NGAckEquipUpgrade();
            CommonFunc.ReadMSGByStream<NGAckEquipUpgrade>(upgrade, data.buf);
            EquipmentProxy eProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            // This branch does not call HeroUpgrade or EquipUpgrade; AlterEquipUpgrade refreshes
            // properties and power itself.
            AlterEquipUpgrade(upgrade.hero, upgrade.parts);
            SendNotification(MsgID.MsgIDAckEquipUpgradeSC);
        }
        //装备研磨
        if (notification.ID == MsgID.MsgIDAckEquipQuenchSC)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
            {
                // A failure is forwarded with the error code as the body so listeners can react;
                // success is notified with no body.
                SendNotification(MsgID.MsgIDAckEquipQuenchSC, data.head.uMsgErrno);
                return;
            }

            NGAckEquipQuench quench = new NGAckEquipQuench();
            CommonFunc.ReadMSGByStream<NGAckEquipQuench>(quench, data.buf);
            EquipmentProxy eProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            AlterEquipQuench(quench.hero, (int)quench.part, quench.quenches, quench.keys, quench.times);

            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();

            SendNotification(MsgID.MsgIDAckEquipQuenchSC);
        }
        //装备镶嵌
        if (notification.ID == MsgID.MsgIDAckEquipGemInsertSC)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
                return;

            NGAckEquipGemInsert gems = new NGAckEquipGemInsert();
            CommonFunc.ReadMSGByStream<NGAckEquipGemInsert>(gems, data.buf);
            EquipmentProxy eProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            AlterEquipGemInsert(gems.hero, gems.gems);

            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();
            SendNotification(MsgID.MsgIDAckEquipGemInsertSC);
        }
        //装备宝石升级
        if (notification.ID == MsgID.MsgIDAckEquipGemUpgradeSC)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != 0)
                return;

            NGAckEquipGemUpgrade upgrade = new NGAckEquipGemUpgrade();
            CommonFunc.ReadMSGByStream<NGAckEquipGemUpgrade>(upgrade, data.buf);
            EquipmentProxy eProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            // Only the hero ID from this ack affects state: it triggers the battle-power rebuild
            // from main-lineup heroes.
            AlterEquipGemUpgrade(upgrade.hero, upgrade.part, upgrade.index, upgrade.gemID);

            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();
            SendNotification(MsgID.MsgIDAckEquipGemUpgradeSC);

        }
        if (notification.ID == MsgID.MsgIDReqGetBuffByKeySC)
        {
            NetEventData data = notification.Body as NetEventData;

            if (data.head.uMsgErrno != 0)
                return;

            NGAckKeyBuff ackKeyBuff = new NGAckKeyBuff();
            CommonFunc.ReadMSGByStream<NGAckKeyBuff>(ackKeyBuff, data.buf);

            // Only the equipment quench key is acted on; acks for other keys are decoded and then
            // dropped.
            if (ackKeyBuff.key == EQUIP_QUENCH_ID)
            {
                HandleAckGetEquipData(ackKeyBuff);
            }
        }
    }

    public void HandleAckGetEquipData(NGAckKeyBuff keyBuff)
    {
        // Because the dictionary is cleared first, an empty buffer leaves no quench data at all.
        heroQuenchesData.Clear();
        if (keyBuff.buff.Length > 0)
        {
            NGTHeroQuench quench = new NGTHeroQuench();
            CommonFunc.ReadMSGByStream<NGTHeroQuench>(quench, keyBuff.buff);

            for (int i = 0; i < quench.heroQuenchsData.Count; i++)
            {
                // Each entry is copied into a new HeroQuenchesData. Dictionary.Add throws if the
                // buffer lists the same hero twice.
                HeroQuenchesData heroQuenchData = new HeroQuenchesData();
                heroQuenchData.hero = quench.heroQuenchsData[i].hero;
                heroQuenchData.quencheDatas.AddRange(quench.heroQuenchsData[i].quencheDatas);
                heroQuenchesData.Add(quench.heroQuenchsData[i].hero, heroQuenchData);
            }
        }
    }


    /// <summary>
    /// 计算品质
    /// </summary>
    /// <returns></returns>
    float AverageQuench(List<QuenchesData> quenches)
    {
        float quench = 0f;

        float percentSum = 0f;
        int count = 0;
        for (int i = 0; i < quenches.Count; i++)
        {
            // Entries with propID 0 are skipped and do not count toward the average.
            if (quenches[i].propID != 0)
            {
                count++;
                percentSum += quenches[i].percent;
            }
        }

        if (count != 0)
        {
            // Takes the mean percent, divides it by 1000 and rounds to one decimal through a
            // format-and-parse round trip. For example, percents 1200, 1700 and 2600 give 5500 / 3
            // / 1000 = 1.833, which returns 1.8. With no counted entry, the result stays 0.
            quench = float.Parse((percentSum / count / 1000).ToString("0.0"));
        }
        return quench;
    }

    /// <summary>
    /// 发送请求强化
    /// </summary>
    /// <param name="equip"></param>
    public static void SendEquipUpLevel(ulong hero, int part, int times)
    {
        // The reply is handled by the MsgIDAckEquipUpLevelSC branch of HandleMSG. A negative part
        // or times wraps when cast to uint.
        NGReqEquipUpLevel equip = new NGReqEquipUpLevel();
        equip.hero = hero;
        equip.part = (uint)part;
        equip.times = (uint)times;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqEquipUpLevel>(equip);
        Game.GetNetManager().SendProtocolToGS(ms,MsgID.MsgIDReqEquipUpLevelCS,SendNetPackgeFrom.NetPanelLoginGame);
        equip = null;
        ms = null;
    }


    /// <summary>
    /// 发送请求淬炼
    /// </summary>
    /// <param name="equip"></param>
    public static void SendEquipUpGrade(ulong hero, int part)
    {
        NGReqEquipUpgrade upGrade = new NGReqEquipUpgrade();
        // Stored before sending so AlterEquipUpgrade can read it when the ack returns.
        pos = part;

        upGrade.hero = hero;
        upGrade.part = (uint)part;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqEquipUpgrade>(upGrade);
        Game.GetNetManager().SendProtocolToGS(ms,MsgID.MsgIDReqEquipUpgradeCS,SendNetPackgeFrom.NetPanelLoginGame);
        upGrade = null;
        ms = null;
    }

    /// <summary>
    /// 发送请求研磨
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="part"></param>
    /// <param name="state"></param>
    /// <param name="Soul"></param>
    /// <param name="times"></param>
    public static void SendEquipQuench(ulong hero, int part, List<byte> states, int Soul, int times)
    {
        NGReqEquipQuench quench = new NGReqEquipQuench();
        quench.hero = hero;
        quench.part = (uint)part;
        quench.times = (ushort)times;
        // The state bytes are copied one by one into the message list; times was truncated to
        // ushort above.
        for (int i = 0; i < states.Count; i++)
        {
            quench.states.Add(states[i]);
        }

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqEquipQuench>(quench);
        Game.GetNetManager().SendProtocolToGS(ms,MsgID.MsgIDReqEquipQuenchCS,SendNetPackgeFrom.NetPanelLoginGame);
        quench = null;
        ms = null;
    }

    /// <summary>
    /// 发送请求镶嵌
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="EquipType"></param>
    public static void SendEquipGemInsert(ulong hero, List<GemItem> gemItems)
    {
        NGReqEquipGemInsert gem = new NGReqEquipGemInsert();
        gem.hero = hero;
        // An empty list still sends a request, with no gems in it.
        if (gemItems.Count > 0)
        {
            for (int i = 0; i < gemItems.Count; i++)
            {
                gem.gems.Add(gemItems[i]);
            }
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqEquipGemInsert>(gem);
        Game.GetNetManager().SendProtocolToGS(ms,MsgID.MsgIDReqEquipGemInsertCS,SendNetPackgeFrom.NetPanelLoginGame);
        gem = null;
        ms = null;
    }

    /// <summary>
    /// 发送请求宝石升级
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="part"></param>
    /// <param name="index"></param>
    public static void SendEquipGemUpgrade(ulong hero, int part, int index)
    {
        // Acked through MsgIDAckEquipGemUpgradeSC, which leads to AlterEquipGemUpgrade rebuilding
        // battle power.
        NGReqEquipGemUpgrade gem = new NGReqEquipGemUpgrade();
        gem.hero = hero;
        gem.part = (uint)part;
        gem.index = (uint)index;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqEquipGemUpgrade>(gem);
        Game.GetNetManager().SendProtocolToGS(ms,MsgID.MsgIDReqEquipGemUpgradeCS,SendNetPackgeFrom.NetPanelLoginGame);
        gem = null;
        ms = null;
    }
}
