/*
 * Client view of one equipped item, built from the server's equipment record, the hero's level and
 * the hero's full equipment list. Init loads the equipment table row, then derives the upgrade
 * flag, the display flag, the gem slots and the property dictionary, in that order, because each
 * step reads what the earlier ones set. The upgrade check reads the currency and bag state and
 * compares this item's star with every other equipped item. Gem changes and successful upgrades
 * update the server record in place and recompute the affected state. Recycle materials are
 * rebuilt from tables on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;
/// <summary>
/// 英雄装备数据
/// </summary>
   [Serializable]
   public class HeroEquip : HeroEquipBasis
   {

       /// <summary>
       /// The values run from 0 to 5 in declared order and line up with the int slot numbers stored
       /// in Pos.
       /// </summary>
       public enum EquipPos
       {
           QL,   
           BH,
           ZQ,
           XW,
           GC,
           TS,
       }

       /// <summary>
       /// Starts as an empty instance, but Init replaces it with the table lookup result, which the
       /// checks below test for null.
       /// </summary>
       private Equip equip = new Equip();                                   // 装备基表数据
       private List<Gem> gemList = new List<Gem>();                         // 宝石列表
       private EquipKV equipKV = new EquipKV();                             // 服务器装备数据
       private bool showPlateBl;                                            // 是否显示装备

       public HeroEquip()
       {

       }

       /// <summary>
       /// 构造函数
       /// </summary>       
       public HeroEquip(EquipKV info,int heroLevel, List<EquipKV> equip)
       {
           // Init depends on the table row and on the full equipment list passed in, which is used
           // for the star-gap check.
           Init(info, heroLevel, equip);         
       }

       /// <summary>
       /// 装备基表数据
       /// </summary>
       public Equip EquipDB
       {
           get { return equip; }
           set { equip = value; }
       }


       /// <summary>
       /// 宝石列表
       /// </summary>
       public List<Gem> GemList
       {
           get { return gemList; }
           set { gemList = value; }
       }

       /// <summary>
       /// 服务器装备数据
       /// </summary>
       public EquipKV ServerEquip
       {
           get { return equipKV; }
           set { equipKV = value; }
       }

       /// <summary>
       /// 设置装备回收获得材料列表
       /// </summary>
       private List<IDCount> SetEquipRecycleItem()
       {
           // Keyed by item id so that the same item coming from several material groups ends up as
           // one entry.
           Dictionary<int, IDCount> equipRecycleItemDic = new Dictionary<int, IDCount>();
           HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
           // Packs part, job and star into one key; for example, Part 3, Job 2, Star 5 gives
           // 30205. The key stays distinct only while Job and Star are below 100.
           Int32 temKey = EquipDB.Part * 10000 + EquipDB.Job * 100 + EquipDB.Star;
           if (heroProxy.GetEquipRecycleDB.ContainsKey(temKey))
           {
               EquipRecycle equipRecycle = heroProxy.GetEquipRecycleDB[temKey];
               if (equipRecycle.MaterialGroup.Count > 0)
               {
                   for (int i = 0; i < equipRecycle.MaterialGroup.Count; i++)
                   {
                       EquipMaterialGroup equipMaterialGroup = DBStore.instance.getEquipMaterialGroup(equipRecycle.MaterialGroup[i]);
                       if (equipMaterialGroup != null)
                       {
                           if (equipMaterialGroup.Items.Count > 0)
                           {
                               for (int j = 0; j < equipMaterialGroup.Items.Count; j++)
                               {
                                   if (equipRecycleItemDic.ContainsKey(equipMaterialGroup.Items[j].id))
                                   {
                                       // Counts are added for repeated items. For example, item 7
                                       // ×2 in one group and ×3 in another becomes one entry with
                                       // count 5.
                                       equipRecycleItemDic[equipMaterialGroup.Items[j].id].count += equipMaterialGroup.Items[j].count;
                                   }
                                   else
                                   {
                                       // The first occurrence is cloned, so adding counts later
                                       // never changes the IDCount held by the material group
                                       // table.
                                       equipRecycleItemDic.Add(equipMaterialGroup.Items[j].id, PublicFunction.Clone<IDCount>(equipMaterialGroup.Items[j]));
                                   }

                               }
                           }
                       }
                   }
               }
           }
           else
           {
               // When no recycle row exists for the key, the error is logged and the method
               // returns an empty list.
               UnityEngine.Debug.LogError("炼化装备：　star"+EquipDB.Star+ "job"+EquipDB.Job+ "part"+EquipDB.Part);
           }
           return new List<IDCount>(equipRecycleItemDic.Values);
       }
       /// <summary>
       /// Rebuilt from the tables on every read, each time as a new list.
       /// </summary>
       public List<IDCount> GetRecycleItem
       {
           get { return SetEquipRecycleItem(); }
       }

       /// <summary>
       /// 是否显示升级
       /// </summary>
       public bool ShowPlateBl
       {
           // Read-only. It is written only by Init, EequipPlateUpgrade and RefreshConsume.
           get { return showPlateBl; }
       }

       /// <summary>
       /// 英雄装备初始化
       /// </summary>
       public void Init(EquipKV info,int heroLv, List<EquipKV> serverequip)
       {
           // The server record is stored first, then the table row is loaded, because every check
           // below reads equip.
           ServerEquip = info;
           Tid = (int)info.equipment.tid;                      
           equip = DBStore.instance.getEquip(Tid);
           Pos = (int)info.pos;
           // JudgeEquipPlate also resets, and may set, LevelMaxBl and MinEquipID.
           PlateBl = JudgeEquipPlate(heroLv, serverequip);
           // Reads PlateBl, so it must follow the upgrade check.
           showPlateBl = JudgeShowEquipPlate(heroLv);
           InitGem(info.equipment.stones);
           // Runs last, so the object passed in already has its tid, table row, position and gem
           // slots filled.
           HeroEquipProperty = CalculateProperty.GetInstance().CalculateHeroEquipProperty(this, heroLv);
       }

       /// <summary>
       ///  宝石初始化
       /// </summary>
       public void InitGem(List<uint> gemS)
       {
           // The list is rebuilt so that each index equals its slot index. A missing table row or
           // an empty slot list leaves it empty.
           gemList.Clear();
           if (equip != null && equip.GemSlot.Count > 0)
           {
               for (int i = 0; i < equip.GemSlot.Count; i++)
               {
                   Gem g = new Gem();
                   // A nonzero slot with a matching server stone gets that stone id, the slot
                   // index and the slot value. A nonzero slot with no server entry keeps a default
                   // Gem. A zero slot gets an empty gem at its index.
                   if (equip.GemSlot[i] != 0)
                   {
                       if (i < gemS.Count)
                       {
                           g = new Gem((int)gemS[i], true, i, equip.GemSlot[i]);
                       }
                   }
                   else
                   {
                       g = new Gem(0, false, i, 0);
                   }
                   gemList.Add(g);
               }
           }
       }

       /// <summary>
       /// 设置宝石
       /// </summary>
       public void SetGem(int pos, int tid, int heroLv)
       {
           // Writes into the server stone list in place. pos must be a valid index there,
           // otherwise the list indexer throws.
           ServerEquip.equipment.stones[pos] = (uint)tid;
           if (gemList.Count > 0)
           {
               for (int i = 0; i < gemList.Count; i++)
               {
                   // Gems are matched by their Pos value rather than by list index; every gem with
                   // that Pos is updated.
                   if (gemList[i].Pos == pos)
                   {
                       gemList[i].SetGem(tid);
                   }
               }
           }

           // Properties are recomputed with the hero level passed in, because gems feed into the
           // calculation.
           HeroEquipProperty = CalculateProperty.GetInstance().CalculateHeroEquipProperty(this, heroLv);
       }


       /// <summary>
       /// 是否显示升级
       /// </summary>
       /// <param name="heroLevel">英雄等级</param>
       /// <returns></returns>
       private bool JudgeShowEquipPlate(int heroLevel)
       {
           // Shown only when the forge module is open for this hero level and the upgrade check
           // has already passed.
           if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_EQUIP_FORGE, heroLevel) && PlateBl)
           {
               return true;
           }
           return false;
       }

       /// <summary>
       /// 装备是否升级
       /// </summary>
       /// <param name="heroLevel">英雄等级</param>
       /// <returns></returns>
       private bool JudgeEquipPlate(int heroLevel, List<EquipKV> serverEquip)
       {

           // Both the equipment system and the forge system must be open for the player; then the
           // table row must exist and the hero must reach PlateOpenLevel, where equal passes.
           if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_EQUIP) && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_EQUIP_FORGE))
           {
               if (equip != null)
               {
                   // 玩家等级和英雄等级
                   if (equip.PlateOpenLevel > heroLevel)
                   {
                       return false;
                   }

                   // 消耗物品银币
                   if (equip.Cost.Count > 0)
                   {
                       for (int i = 0; i < equip.Cost.Count; i++)
                       {
                           // Every currency cost must be affordable; the first one that is not
                           // returns false.
                           if (!ErrorCodeWnd.PlayerInfoCoin(equip.Cost[i].id, equip.Cost[i].count, true))
                           {
                               return false;
                           }
                       }
                   }

                   // 强化物品碎片类
                   if (equip.PlateCostItems.Count > 0)
                   {
                       for (int i = 0; i < equip.PlateCostItems.Count; i++)
                       {
                           // Every forge material must be in the bag in the required amount.
                           if (!ErrorCodeWnd.playerBagCheckJudge(equip.PlateCostItems[i].id, equip.PlateCostItems[i].count))
                           {
                               return false;
                           }
                       }
                   }

               }
               else
               {
                   return false;
               }
           }
           else
           {
               return false;
           }
           // The star-gap check runs only when every earlier check has passed. After an earlier
           // failure, LevelMaxBl and MinEquipID keep their previous values.
           if (EquipLevelMax(serverEquip) == false)
           {
               return false;
           }
           return true;
       }

       private bool EquipLevelMax(List<EquipKV> equip)
       {
           

           // Both are reset first so that a check with no blocking item clears any earlier result.
           MinEquipID = 0;
           LevelMaxBl = false;
           if (equip.Count > 0)
           {
               for (int j = 0; j < equip.Count; j++)
               {
                   // Equipment is skipped by tid, so this item and any other entry with the same
                   // tid are never compared.
                   if (equip[j].equipment.tid != Tid)
                   {
                       Equip tempEquip = DBStore.instance.getEquip((int)equip[j].equipment.tid);
                       // The gap threshold comes from equip-base entry 24. For example, with
                       // threshold 2, this item at star 5 against another at star 3 gives 2 ≥ 2
                       // and blocks the upgrade.
                       if (this.equip.Star - tempEquip.Star >= DBStore.instance.getEquipBase(24).Value)
                       {
                           LevelMaxBl = true;
                           MinEquipID = (int)equip[j].equipment.tid;
                           // The first blocking item found is recorded and stops the scan.
                           return false;
                       }
                   }
               }
           }
           return true;
       }

       /// <summary>
       /// 强化成功后进行升级后判断
       /// </summary>
       public void EequipPlateUpgrade(int tid, int heroLv, List<EquipKV> serverEquip)
       {
           Tid = tid;
           equip = DBStore.instance.getEquip(Tid);
           // The new tid is written into the server record so that later refreshes, which read
           // ServerEquip, see the upgraded item.
           ServerEquip.equipment.tid = (uint)tid;
           PlateBl = JudgeEquipPlate(heroLv, serverEquip);
           showPlateBl = JudgeShowEquipPlate(heroLv);
           InitGem(ServerEquip.equipment.stones);
           HeroEquipProperty = CalculateProperty.GetInstance().CalculateHeroEquipProperty(this, heroLv);
       }

       /// <summary>
       /// 升级成功重置消耗
       /// </summary>
       /// <param name="herolv">英雄等级</param>
       /// <param name="serverEquip">服务器装备列表</param>
       public void RefreshConsume(int herolv, List<EquipKV> serverEquip)
       {
           // Recomputes the flags and rebuilds the gems after consumption; the tid and property
           // dictionary stay unchanged.
           PlateBl = JudgeEquipPlate(herolv, serverEquip);
           showPlateBl = JudgeShowEquipPlate(herolv);
           InitGem(ServerEquip.equipment.stones);
       }

   }
