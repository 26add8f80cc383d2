using System.Collections.Generic;
using SanGuo.Protocol;
using System;
using SanGuo.DB;
using HeroProperty = CommonDefine.HeroProperty;

namespace Assets.Scripts.View.UI.Hero
{
	[Serializable]
	public class CalculateProperty : ICalculateProperty
	{
		/// <summary>
		/// Value type holding four integer parts of one attribute. AllProperty is the running total
		/// that ends up displayed, ABSProperty the flat part, PercentageProperty a percentage of a
		/// flat part and HeroPercentageProperty a percentage applied to the hero values it is
		/// merged into; both percentages use 100000 as 100%. Because this is a struct, reading it
		/// out of a dictionary yields a copy, so every change made in this class is stored back
		/// with an indexer assignment or Add.
		/// </summary>
		[Serializable]
		public struct HeroPropertyData
		{
			private int allProperty;
			private int absProperty;
			private int percentageProperty;
			private int heroPercentageProperty;

			/// <summary>
			/// Arguments are taken in the order total, flat, percentage, hero-percentage. Most
			/// callers pass the same number for the first two and zero for both percentages, which
			/// describes a purely flat bonus.
			/// </summary>
			public HeroPropertyData (int all,int abs,int percentage,int heroPercentage)
			{
				allProperty = all;
				absProperty = abs;
				percentageProperty = percentage;
				heroPercentageProperty = heroPercentage;
			}

			public int AllProperty{ get { return allProperty; } set { allProperty = value; } }
			public int ABSProperty{ get { return absProperty; } set { absProperty = value; } }
			public int PercentageProperty{ get { return percentageProperty; } set { percentageProperty = value; } }
			public int HeroPercentageProperty{ get { return heroPercentageProperty; } set { heroPercentageProperty = value; } }

		}

		/// <summary>
		/// Private tags whose only use here is choosing the label that ShowLogProperty puts after
		/// the hero id; their integer values play no part in any calculation.
		/// </summary>
		private enum modueID
		{
			hero = 0,
			skill = 1,
			fetters = 2,
			equip = 3,
			artifact = 4,
			relics = 5,
			talent = 6,
			evolution = 7,
			heroBase = 8,
			offic = 9,
			soul = 10,
			treasure = 11,
			home = 12,
			All = 13,
		}

		/// <summary>
		/// Holds the single shared instance. The class has no instance fields, so the shared object
		/// only serves as the entry point to the methods and carries no state between calls.
		/// </summary>
		private static CalculateProperty _instance=null;

		/// <summary>
		/// Creates the instance on the first call and returns the same object on every later call.
		/// </summary>
		public static CalculateProperty GetInstance()
		{
			if(_instance == null)
			{
				_instance = new CalculateProperty();
			}
			return _instance;
		}

        /// <summary>
        /// 出阵显示用的
        /// </summary>
        /// <param name="heroProperty"></param>
        /// <param name="soulProperty"></param>
        /// <param name="skillProperty"></param>
        /// <param name="fettersProperty"></param>
        /// <param name="equipProperty"></param>
        /// <param name="artifactProperty"></param>
        /// <param name="relicsProperty"></param>
        /// <param name="talentProperty"></param>
        /// <param name="evolutionProperty"></param>
        /// <param name="officProperty"></param>
        /// <returns></returns>
		public Dictionary<HeroProperty, int> NewCalculateAllProperty(int heroId,Dictionary<HeroProperty,HeroPropertyData> heroProperty,Dictionary<HeroProperty,HeroPropertyData> soulProperty,
            Dictionary<HeroProperty, HeroPropertyData> skillProperty, Dictionary<HeroProperty, HeroPropertyData> fettersProperty, 
            Dictionary<HeroProperty, HeroPropertyData> equipProperty, Dictionary<HeroProperty, HeroPropertyData> artifactProperty, 
            Dictionary<HeroProperty, HeroPropertyData> relicsProperty, Dictionary<HeroProperty, HeroPropertyData> talentProperty, 
            Dictionary<HeroProperty, HeroPropertyData> evolutionProperty, Dictionary<HeroProperty, HeroPropertyData> officProperty,
            Dictionary<HeroProperty, HeroPropertyData> armsProperty,Dictionary<HeroProperty,HeroPropertyData> treasureProperty,
            Dictionary<HeroProperty,HeroPropertyData> homeProperty)
		{
			// ex is the returned map: every non-Fight key of the merged table mapped to its
			// AllProperty, plus Fight mapped to the separately summed heroFight.
			Dictionary<HeroProperty, int> ex = new Dictionary<HeroProperty, int>();
			Dictionary<HeroProperty,HeroPropertyData> showProerty = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty, HeroPropertyData> resultProperty = new Dictionary<HeroProperty, HeroPropertyData>();
			// resultProperty is taken from PublicFunction.Clone(heroProperty), replacing the empty
			// dictionary made on the line above; every merge helper below writes into
			// resultProperty, and heroProperty is only read from here on.
			resultProperty = PublicFunction.Clone(heroProperty);
			// heroFight collects two kinds of contribution per source: the AllProperty of a Fight
			// entry the source table already carries, and the extra fight figure returned by the
			// merge helper used for that source.
			int heroFight = 0;
			if(heroProperty.ContainsKey(CommonDefine.HeroProperty.Fight))
            {
				heroFight += heroProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}
			// Element 0 of CalculateHeroBasisFight over the raw hero table is added on top of any
			// stored hero Fight value.
			heroFight += CalculateFight.GetInstance().CalculateHeroBasisFight(heroProperty)[0];

			// After each stage both the merged table and the stage's input table are logged,
			// followed by the running fight total, so the effect of every source can be read in
			// order.
			if(Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId)
			{
				ShowLogProperty(heroId,resultProperty,modueID.hero);
				ShowLogProperty(heroId,heroProperty,modueID.hero);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #region 战魂

            // Soul is merged with NewBasisProperty, which adds the soul's flat values into
            // ABSProperty as well as the total. That makes soul the only source in this method
            // whose flat values join the base that later hero-percentages scale.
            if (soulProperty.ContainsKey(CommonDefine.HeroProperty.Fight))
            {
                heroFight += soulProperty[CommonDefine.HeroProperty.Fight].AllProperty;
            }

            // The returned figure is the fight of the soul table itself, added next to any Fight
            // entry the soul table already had.
            int soulFight = NewBasisProperty(soulProperty, resultProperty);
            heroFight += soulFight;

            if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId)
            {
                ShowLogProperty(heroId, resultProperty, modueID.soul);
                ShowLogProperty(heroId, soulProperty, modueID.soul);
                Game.GetUIManager().debug(string.Format("{0}战斗力{1}", heroId, heroFight));
            }

            #endregion


            #region 突破

            // Evolution and every later source go through NewAccumulationProperty, which adds
            // percentage bonuses on top of the flat totals; the order of the regions below
            // therefore decides which base each hero-percentage sees.
            if (evolutionProperty.ContainsKey(CommonDefine.HeroProperty.Fight))
            {
                heroFight += evolutionProperty[CommonDefine.HeroProperty.Fight].AllProperty;
            }

            // The figure returned here covers only the hero-percentage gains evolution produced,
            // since the flat fight of the source is already counted through its own Fight entry
            // just above.
            int evolutionFight = NewAccumulationProperty(evolutionProperty, resultProperty);
            heroFight += evolutionFight;

            if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId)
            {
                ShowLogProperty(heroId, resultProperty, modueID.evolution);
                ShowLogProperty(heroId, evolutionProperty, modueID.evolution);
                Game.GetUIManager().debug(string.Format("{0}战斗力{1}", heroId, heroFight));
            }

            #endregion


            #region 技能
            // Skill is merged after soul and evolution, so a skill hero-percentage scales the
            // ABSProperty built so far: the hero base, the soul flat part and any hero-percentage
            // gains made by earlier stages.
            if (skillProperty.ContainsKey (CommonDefine.HeroProperty.Fight)) {
				heroFight += skillProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int skillFight = NewAccumulationProperty (skillProperty, resultProperty);
            heroFight += skillFight;

			if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.skill);
				ShowLogProperty (heroId, skillProperty, modueID.skill);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 天赋
            // Talent follows skill; a hero-percentage from talent sees any ABSProperty that
            // skill's hero-percentage added.
            if (talentProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += talentProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int talentFight = NewAccumulationProperty (talentProperty, resultProperty);
            heroFight += talentFight;

			if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.talent);
				ShowLogProperty (heroId, talentProperty, modueID.talent);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 天命
            // The equip stage uses the same helper; equip tables built by AllEquipProperty carry
            // no HeroPercentageProperty, so for them only flat values and the PercentageProperty
            // bonus apply.
            if (equipProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += equipProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int equipFight = NewAccumulationProperty (equipProperty, resultProperty);
            heroFight += equipFight;

			if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.equip);
				ShowLogProperty (heroId, equipProperty, modueID.equip);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 神兵
            if (artifactProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += artifactProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int artifactFight = NewAccumulationProperty (artifactProperty, resultProperty);
            heroFight += artifactFight;

            if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.artifact);
				ShowLogProperty (heroId, artifactProperty, modueID.artifact);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 羁绊
            // Fetter tables built by HeroFettersProperty can carry HeroPercentageProperty from
            // BasePercent rows, which this stage applies to the ABSProperty accumulated through
            // the artifact stage.
            if (fettersProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += fettersProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int fettersFight = NewAccumulationProperty (fettersProperty, resultProperty);
            heroFight += fettersFight;

            if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.fetters);
				ShowLogProperty (heroId, fettersProperty, modueID.fetters);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 兵法
            // Arms totals are merged after fetters and before relics, with the same helper and the
            // same running fight sum.
            if (armsProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += armsProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int armsFight = NewAccumulationProperty (armsProperty, resultProperty);
            heroFight += armsFight;

			if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.fetters);
				ShowLogProperty (heroId, armsProperty, modueID.fetters);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 神器
            if (relicsProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += relicsProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int relicsFight = NewAccumulationProperty (relicsProperty, resultProperty);
            heroFight += relicsFight;

			if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.relics);
				ShowLogProperty (heroId, relicsProperty, modueID.relics);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 官职
            // Office comes late in the order, so its hero-percentage scales a base that already
            // includes the hero-percentage gains of every earlier stage.
            if (officProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += officProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int officFight = NewAccumulationProperty (officProperty, resultProperty);
            heroFight += officFight;

			if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.offic);
				ShowLogProperty (heroId, officProperty, modueID.offic);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 宝物
            // Treasure tables from AllTreasureProperty hold only flat values and a Fight entry, so
            // this stage adds totals and its stored fight.
            if (treasureProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += treasureProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int treasureFight = NewAccumulationProperty (treasureProperty, resultProperty);
            heroFight += treasureFight;

            if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.treasure);
				ShowLogProperty (heroId, treasureProperty, modueID.treasure);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion


            #region 官邸
            // Home is the last stage; a hero-percentage here would see the largest accumulated
            // base of the whole chain.
            if (homeProperty.ContainsKey(CommonDefine.HeroProperty.Fight)) {
				heroFight += homeProperty[CommonDefine.HeroProperty.Fight].AllProperty;
			}

			int homeFight = NewAccumulationProperty (homeProperty, resultProperty);
            heroFight += homeFight;

			if (Game.Instance().propertyDebug && Game.Instance().DebugHeroID == heroId) {
				ShowLogProperty(heroId,resultProperty,modueID.home);
				ShowLogProperty (heroId, homeProperty, modueID.home);
				Game.GetUIManager().debug(string.Format("{0}战斗力{1}",heroId,heroFight));
			}

            #endregion

			// The loop leaves Fight out so that heroFight, written after the loop, is the only
			// fight value in the result; the merged Fight entry in resultProperty is only a sum of
			// stored Fight totals.
			List<HeroProperty> allPro = new List<HeroProperty>(resultProperty.Keys);
			if(allPro.Count > 0) {
				for(int i =0;i<allPro.Count;i++) {
					if(allPro[i] != CommonDefine.HeroProperty.Fight) {
						ex[allPro[i]] = resultProperty[allPro[i]].AllProperty;
					}
				}
			}
			ex[CommonDefine.HeroProperty.Fight] = heroFight;

			return ex;
		}

        /// <summary>
        /// Adds each source key's AllProperty and ABSProperty into dataProperty, creating
        /// zero-based entries for keys the target lacks; both percentage fields of the source are
        /// ignored. Example: target HP {total 1000, flat 1000} plus source HP {200, 200} leaves HP
        /// at {1200, 1200}. The returned fight is element 0 of CalculateHeroBasisFight over the
        /// source table, not over the merged one.
        /// </summary>
        private int NewBasisProperty(Dictionary<HeroProperty, HeroPropertyData> property,
            Dictionary<HeroProperty,HeroPropertyData> dataProperty)
		{
			int fight = 0;

			List<HeroProperty> key = new List<HeroProperty>(property.Keys);
			if(key.Count > 0)
			{
				for(int i = 0; i< key.Count; i++)
				{
					if(dataProperty.ContainsKey(key[i]))
					{
						HeroPropertyData data = dataProperty[key[i]];
						data.AllProperty += property[key[i]].AllProperty;
						data.ABSProperty += property[key[i]].ABSProperty;

						// The write-back is needed because data is a copy of the struct held in
						// the dictionary.
						dataProperty[key[i]] = data;
					}
					else
					{
						HeroPropertyData data; 
						data = new HeroPropertyData();
						data.AllProperty += property[key[i]].AllProperty;
						data.ABSProperty += property[key[i]].ABSProperty;

						dataProperty[key[i]] = data;
					}
				}
			}

			fight = CalculateFight.GetInstance().CalculateHeroBasisFight(property)[0];

			return fight;
		}

		/// <summary>
		/// For each source key it adds the source AllProperty, then two percentage bonuses.
		/// PercentageProperty scales the source's own ABSProperty and goes into AllProperty only;
		/// HeroPercentageProperty scales the ABSProperty already in dataProperty and goes into both
		/// AllProperty and ABSProperty. Only the hero-percentage increments are gathered in
		/// result_percent, and the returned fight is element 0 of CalculateHeroBasisFight over
		/// those increments. Division by 100000f treats 100000 as 100%, and each int cast truncates
		/// toward zero.
		/// </summary>
		private int NewAccumulationProperty(Dictionary<HeroProperty,HeroPropertyData>property,Dictionary<HeroProperty,HeroPropertyData> dataProperty)
		{
			int fight = 0;

			List<HeroProperty> key = new List<HeroProperty>(property.Keys);

            //百分比属性
            Dictionary<HeroProperty, HeroPropertyData> result_percent = new Dictionary<HeroProperty, HeroPropertyData>();

			if(key.Count > 0)
			{
				for(int i = 0; i< key.Count; i++)
				{
					// The flat AllProperty of the source is added to the total only; the target's
					// ABSProperty is not raised by it, so flat bonuses from these stages never
					// feed the base scaled by later hero-percentages.
					if(dataProperty.ContainsKey(key[i]))
                    {
						HeroPropertyData data = dataProperty[key[i]];
						data.AllProperty += property[key[i]].AllProperty;
						if(property[key[i]].PercentageProperty > 0)
                        {
							// Example: source flat 2000 with PercentageProperty 5000 gives 2000 ×
							// 0.05 = 100 added to the total; the target's flat part is unchanged.
							int temp = (int) (property[key[i]].ABSProperty * (property[key[i]].PercentageProperty/100000f));
							data.AllProperty += temp;							
						}
						if(property[key[i]].HeroPercentageProperty > 0)
                        {
							// Example: accumulated flat 10000 with HeroPercentageProperty 10000
							// gives 1000, added to both total and flat part, so a later source's
							// hero-percentage scales 11000.
							int temp2 = (int) (data.ABSProperty * (property[key[i]].HeroPercentageProperty/100000f));
							HeroPropertyData temp3 = new HeroPropertyData();
							temp3.ABSProperty = temp2;
							// Add cannot collide here: key lists the source dictionary's keys,
							// each once, and result_percent is new for every call.
							result_percent.Add(key[i],temp3);
							data.AllProperty += temp2;                            
							data.ABSProperty += temp2;
						}
						dataProperty[key[i]] = data;
					}
					else
					{
						// A key missing from dataProperty starts from a zeroed struct and is
						// stored after the same total and percentage steps as above.
						HeroPropertyData data;
	                    data = new HeroPropertyData();
						data.AllProperty += property[key[i]].AllProperty;
						if(property[key[i]].PercentageProperty > 0)
                        {
							int temp = (int) (property[key[i]].ABSProperty * (property[key[i]].PercentageProperty/100000f));
							data.AllProperty += temp;
						}
                        if (property[key[i]].HeroPercentageProperty > 0) 
                        {
							int temp2 = (int) (data.ABSProperty * (property[key[i]].HeroPercentageProperty/100000f));
							HeroPropertyData temp3 = new HeroPropertyData();
							temp3.ABSProperty = temp2;
							result_percent.Add(key[i],temp3);
							data.AllProperty += temp2;
							data.ABSProperty += temp2;
						}
						dataProperty[key[i]] = data;
					}
				}
			}

            // An empty result_percent is what CalculateHeroBasisFight receives when no source key
            // had a hero-percentage; the source's own Fight entry is counted by the caller, not
            // here.
            fight = CalculateFight.GetInstance().CalculateHeroBasisFight(result_percent)[0];

			return fight;
		}

		/// <summary>
		/// Older merge path: for each HeroProperty value it starts a zero entry, adds the hero
		/// table, replaces that entry with the hero value boosted by the summed hero-percentages of
		/// skill, fetters and office (also stored in basisProperty), then stacks the flat values of
		/// skill, fetters, equip, artifact, relics, talent, evolution and office on top. Fight is
		/// rebuilt from basisProperty, and each output value is ABSProperty plus ABSProperty times
		/// PercentageProperty over 100000. Soul, arms, treasure and home are not part of this path.
		/// </summary>
		public Dictionary<HeroProperty, int> CalculateAllProperty(int heroId ,Dictionary<HeroProperty,HeroPropertyData> heroProperty, Dictionary<HeroProperty, HeroPropertyData> skillProperty, Dictionary<HeroProperty, HeroPropertyData> fettersProperty, Dictionary<HeroProperty, HeroPropertyData> equipProperty, Dictionary<HeroProperty, HeroPropertyData> artifactProperty, Dictionary<HeroProperty, HeroPropertyData> relicsProperty, Dictionary<HeroProperty, HeroPropertyData> talentProperty, Dictionary<HeroProperty, HeroPropertyData> evolutionProperty,Dictionary<HeroProperty,HeroPropertyData> officProperty)
		{
			// showProerty ends with an entry for every enum value, zero where no source has the
			// key.
			Dictionary<HeroProperty,HeroPropertyData> showProerty = new Dictionary<HeroProperty, HeroPropertyData>();
			Type pType = typeof(HeroProperty);
			// basisProperty receives only the percent-boosted hero values written by
			// AccumulationPercentageProperty; the fight of the boosted base is computed from it
			// further down.
			Dictionary<HeroProperty,HeroPropertyData> basisProperty = new Dictionary<HeroProperty, HeroPropertyData>();
			Array pArray = Enum.GetValues(pType);
			// Enum.GetValues lists every declared value, so each pass handles one key across all
			// sources before moving on to the next key.
			for (int i = 0; i < pArray.Length; i++) {
				showProerty.Add((HeroProperty)pArray.GetValue(i), new HeroPropertyData(0,0,0,0));
				// This call must come before the hero-percentage step below so that the hero table
				// is the only thing boosted; flat bonuses added afterwards are not scaled.
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, heroProperty, (HeroProperty)pArray.GetValue(i));
				// Example: hero Atk total and flat 1000, skill hero-percentage 5000 and office
				// 10000 sum to 15000, so the entry becomes 1000 + 1000 × 15000 / 100000 = 1150.
				// The entry's HeroPercentageProperty is dropped in the process.
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationPercentageProperty(showProerty, basisProperty, skillProperty, fettersProperty, officProperty, (HeroProperty)pArray.GetValue(i));
                // From here on each source only adds total, flat part and percentage through
                // AccumulationProperty; HeroPercentageProperty of the sources has already been
                // used in the step above.
                showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, skillProperty, (HeroProperty)pArray.GetValue(i));
                showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, fettersProperty, (HeroProperty)pArray.GetValue(i));
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, equipProperty, (HeroProperty)pArray.GetValue(i));
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, artifactProperty, (HeroProperty)pArray.GetValue(i));
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, relicsProperty, (HeroProperty)pArray.GetValue(i));
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, talentProperty, (HeroProperty)pArray.GetValue(i));
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, evolutionProperty, (HeroProperty)pArray.GetValue(i));
				showProerty[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(showProerty, officProperty, (HeroProperty)pArray.GetValue(i));
			}
			
			// With propertyDebug on, a DebugHeroID of 0 logs every hero and any other value logs
			// only that hero; both branches print the same nine input tables.
			if(Game.Instance().propertyDebug)
			{
				if(Game.Instance().DebugHeroID == 0)
				{
					ShowLogProperty(heroId, heroProperty, modueID.hero);
					ShowLogProperty(heroId, skillProperty, modueID.skill);
					ShowLogProperty(heroId, fettersProperty, modueID.fetters);
					ShowLogProperty(heroId, equipProperty, modueID.equip);
					ShowLogProperty(heroId, artifactProperty, modueID.artifact);
					ShowLogProperty(heroId, relicsProperty, modueID.relics);
					ShowLogProperty(heroId, talentProperty, modueID.talent);
					ShowLogProperty(heroId, evolutionProperty, modueID.evolution);
					ShowLogProperty(heroId, officProperty, modueID.offic);
				}
				else if(heroId == Game.Instance().DebugHeroID)
				{
					ShowLogProperty(heroId, heroProperty, modueID.hero);
					ShowLogProperty(heroId, skillProperty, modueID.skill);
					ShowLogProperty(heroId, fettersProperty, modueID.fetters);
					ShowLogProperty(heroId, equipProperty, modueID.equip);
					ShowLogProperty(heroId, artifactProperty, modueID.artifact);
					ShowLogProperty(heroId, relicsProperty, modueID.relics);
					ShowLogProperty(heroId, talentProperty, modueID.talent);
					ShowLogProperty(heroId, evolutionProperty, modueID.evolution);
					ShowLogProperty(heroId, officProperty, modueID.offic);
				}
			}
			
			Dictionary<HeroProperty, int> ex = new Dictionary<HeroProperty, int>();

			// The fight of the boosted base goes into basisProperty's Fight entry: element 1 of
			// CalculateHeroBasisFight into the total and element 0 into the flat part, each added
			// to any Fight value the hero table carried.
			if(basisProperty.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = basisProperty[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(basisProperty)[1];
				nData.ABSProperty = basisProperty[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(basisProperty)[0];
				basisProperty[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(basisProperty)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(basisProperty)[0];
				basisProperty.Add(CommonDefine.HeroProperty.Fight,nData);
			}
			
			if(Game.Instance().propertyDebug)
			{
				if(Game.Instance().DebugHeroID == 0)
				{
					ShowLogProperty(heroId, basisProperty, modueID.heroBase);
				}
				else if(heroId == Game.Instance().DebugHeroID)
				{
					ShowLogProperty(heroId, basisProperty, modueID.heroBase);
				}
			}
			
			// The stacked Fight entry, which holds the sources' own Fight values, is raised by the
			// basis fight so that the final flat Fight covers both.
			if(showProerty.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = showProerty[CommonDefine.HeroProperty.Fight].AllProperty + basisProperty[CommonDefine.HeroProperty.Fight].AllProperty;
				nData.ABSProperty = showProerty[CommonDefine.HeroProperty.Fight].ABSProperty + basisProperty[CommonDefine.HeroProperty.Fight].ABSProperty;
				showProerty[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  basisProperty[CommonDefine.HeroProperty.Fight].AllProperty;
				nData.ABSProperty =  basisProperty[CommonDefine.HeroProperty.Fight].ABSProperty;
				showProerty.Add(CommonDefine.HeroProperty.Fight,nData);
			}

			// Each output value is ABSProperty plus the truncated ABSProperty × PercentageProperty
			// / 100000; AllProperty plays no part here. Example: flat 2000 with PercentageProperty
			// 20000 gives 2000 + 400 = 2400.
			List<HeroProperty> key = new List<HeroProperty>(showProerty.Keys);
			if(key.Count > 0)
			{
				for(int i =0; i<key.Count; i++)
				{
					if(showProerty.ContainsKey(key[i]))
					{
						int allProperty = 0;
						allProperty = showProerty[key[i]].ABSProperty + (int)(showProerty[key[i]].ABSProperty * (showProerty[key[i]].PercentageProperty/100000f));
						if(ex.ContainsKey(key[i]))
						{
							ex[key[i]] += allProperty;
						}
						else
						{
							ex.Add(key[i],allProperty);
						}
					}
				}
			}
			if(Game.Instance().propertyDebug)
			{
				if(Game.Instance().DebugHeroID == 0)
				{
					ShowLogProperty(heroId, ex);
				}
				else if(heroId == Game.Instance().DebugHeroID)
				{
					ShowLogProperty(heroId, ex);
				}
			}
			return ex;
		}

		/// <summary>
		/// Builds one line from the hero id and a fixed label, then an "enumNumber|value;" pair for
		/// each non-zero entry, and sends it to the UI manager's debug output.
		/// </summary>
		private void ShowLogProperty(int heroID,Dictionary<HeroProperty, int> heroProperty)
		{
			string log = heroID.ToString();
			log += "总属性：";
			foreach(HeroProperty temp in heroProperty.Keys)
			{
				if(heroProperty[temp] != 0)
				{
					log += ((int)temp) + "|" + heroProperty[temp]+";";
				}
			}
			Game.GetUIManager().debug(log);
		}

		/// <summary>
		/// Writes four debug lines for a table: totals, flat parts, hero-percentages and
		/// percentages, each as "enumNumber|value;" pairs after the hero id, a kind word and the
		/// module label chosen by the switch below.
		/// </summary>
		private void ShowLogProperty(int heroID,Dictionary<HeroProperty, HeroPropertyData> heroProperty, modueID type)
		{
			string allLog = heroID.ToString() + "绝对值";
			string heroPercentLog = heroID.ToString() + "基础百分比";
			string percentLog = heroID.ToString() + "百分比";
			string absLog = heroID.ToString() + "基础值";
			switch(type)
			{
				case modueID.artifact:
					allLog += "神兵：";
					heroPercentLog += "神兵：";
					percentLog += "神兵：";
					absLog += "神兵：";
					break;
				case modueID.equip:
					allLog += "天命：";
					heroPercentLog += "天命：";
					percentLog += "天命：";
					absLog += "天命：";
					break;
				case modueID.evolution:
					allLog += "突破：";
					heroPercentLog += "突破：";
					percentLog += "突破：";
					absLog += "突破：";
					break;
				case modueID.fetters:
					allLog += "羁绊：";
					heroPercentLog += "羁绊：";
					percentLog += "羁绊：";
					absLog += "羁绊：";
					break;
				case modueID.hero:
					allLog += "武将基础：";
					heroPercentLog += "武将基础：";
					percentLog += "武将基础：";
					absLog += "武将基础：";
					break;
				case modueID.relics:
					allLog += "神器：";
					heroPercentLog += "神器：";
					percentLog += "神器：";
					absLog += "神器：";
					break;
				case modueID.skill:
					allLog += "技能：";
					heroPercentLog += "技能：";
					percentLog += "技能：";
					absLog += "技能：";
					break;
				case modueID.talent:
					allLog += "天赋：";
					heroPercentLog += "天赋：";
					percentLog += "天赋：";
					absLog += "天赋：";
					break;
				case modueID.heroBase:
					allLog += "武将百分比：";
					heroPercentLog += "武将百分比：";
					percentLog += "武将百分比：";
					absLog += "武将百分比：";
					break;
				case modueID.offic:
					allLog += "武将官职：";
					heroPercentLog += "武将官职：";
					percentLog += "武将官职：";
					absLog += "武将官职：";
					break;
				case modueID.All:
					allLog += "总属性：";
					heroPercentLog += "总属性：";
					percentLog += "总属性：";
					absLog += "总属性：";
					break;
				case modueID.soul:
					allLog += "武将战魂：";
					heroPercentLog += "武将战魂：";
					percentLog += "武将战魂：";
					absLog += "武将战魂：";
					break;
				case modueID.treasure:
					allLog += "武将宝物：   ";
					heroPercentLog += "武将宝物：  ";
					percentLog += "武将宝物：   ";
					absLog += "武将宝物：   ";
					break;
				case modueID.home:
					allLog += "武将家园：   ";
					heroPercentLog += "武将家园：  ";
					percentLog += "武将家园：   ";
					absLog += "武将家园：   ";
					break;
			}
			// Only entries with a non-zero total are listed.
			foreach(HeroProperty temp in heroProperty.Keys)
			{
				if(heroProperty[temp].AllProperty != 0)
				{
					allLog += ((int)temp) + "|" + heroProperty[temp].AllProperty+";";
				}
			}
			Game.GetUIManager().debug(allLog);
			
			// The flat-part line uses the same non-zero-total filter as the totals line, so both
			// lines list the same keys.
			foreach(HeroProperty temp in heroProperty.Keys)
			{
				if(heroProperty[temp].AllProperty != 0)
				{
					absLog += ((int)temp) + "|" + heroProperty[temp].ABSProperty+";";
				}
			}
			Game.GetUIManager().debug(absLog);
			
			// The two percentage lines filter on their own field, so they can list keys whose
			// total is zero.
			foreach(HeroProperty temp in heroProperty.Keys)
			{
				if(heroProperty[temp].HeroPercentageProperty != 0)
				{
					heroPercentLog += ((int)temp) + "|" + heroProperty[temp].HeroPercentageProperty+";";
				}
			}
			Game.GetUIManager().debug(heroPercentLog);
			
			foreach(HeroProperty temp in heroProperty.Keys)
			{
				if(heroProperty[temp].PercentageProperty != 0)
				{
					percentLog += ((int)temp) + "|" + heroProperty[temp].PercentageProperty+";";
				}
			}
			Game.GetUIManager().debug(percentLog);
		}

		/// <summary>
		/// Projects a table to plain ints, keeping only keys whose AllProperty is non-zero and
		/// dropping the percentage fields; an empty input gives an empty map.
		/// </summary>
		public Dictionary<HeroProperty,int> CalculateHeroProperty(Dictionary<HeroProperty,HeroPropertyData> heroProperty)
		{
			Dictionary<HeroProperty,int> ex = new Dictionary<HeroProperty, int>();
			List<HeroProperty> key = new List<HeroProperty>(heroProperty.Keys);
			if(key.Count > 0)
			{
				for(int i =0; i<key.Count; i++)
				{
					if(heroProperty.ContainsKey(key[i]))
					{
						if(heroProperty[key[i]].AllProperty != 0)
						{
							if(ex.ContainsKey(key[i]))
							{
								ex[key[i]] = heroProperty[key[i]].AllProperty;
							}
							else
							{
								ex.Add(key[i],heroProperty[key[i]].AllProperty);
							}
						}
					}
				}
			}
			return ex;
		}
		/// <summary>
		/// 英雄基础属性 英明属性
		/// </summary>
		/// <returns>The properties.</returns>
		/// <param name="heroID">Hero I.</param>
		public Dictionary<HeroProperty,HeroPropertyData> HeroProperty(int heroID,int star,int level)
		{
			// Adds the database base stats and the star growth table for every enum value, so the
			// result has an entry for each HeroProperty, zero where neither source has the key.
			// When the hero id is unknown the base table is null, which AccumulationProperty
			// treats as an empty source.
			Dictionary<HeroProperty,HeroPropertyData> compute = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty,HeroPropertyData> heroProperty = HeroBasisProperty(heroID);
			Dictionary<HeroProperty,HeroPropertyData> starProperty = HeroStarProperty(heroID,star,level);
			Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for (int i = 0; i < pArray.Length; i++)
			{
				compute.Add((HeroProperty)pArray.GetValue(i),new HeroPropertyData(0,0,0,0));
				compute[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(compute,heroProperty,(HeroProperty)pArray.GetValue(i));
				compute[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(compute,starProperty,(HeroProperty)pArray.GetValue(i));
			}
			return compute;
		}

		/// <summary>
		/// Returns the sum of the heroType entries of data and value; a null, empty or key-less
		/// dictionary adds nothing. HeroPercentageProperty is copied from neither side, so the
		/// result carries zero there. Example: data Atk {100, 100, 0} and value Atk {50, 50, 2000}
		/// give {150, 150, 2000}. Callers store the result back under heroType, so the running
		/// entry grows with each call.
		/// </summary>
		private HeroPropertyData AccumulationProperty(Dictionary<HeroProperty,HeroPropertyData>data,Dictionary<HeroProperty,HeroPropertyData>value,HeroProperty heroType)
		{
			HeroPropertyData sum = new HeroPropertyData();
			if(data != null)
			{
				if(data.Count > 0)
				{
					if(data.ContainsKey(heroType))
					{
						sum.AllProperty = data[heroType].AllProperty;
						sum.ABSProperty = data[heroType].ABSProperty;
						sum.PercentageProperty = data[heroType].PercentageProperty;
					}
				}
			}
			if(value != null)
			{
				if(value.Count > 0)
				{
					if(value.ContainsKey(heroType))
					{
						sum.AllProperty += value[heroType].AllProperty;
						sum.ABSProperty += value[heroType].ABSProperty;
						sum.PercentageProperty += value[heroType].PercentageProperty;
					}
				}
			}
			return sum;
		}

		/// <summary>
		/// Boosts the heroType entry of heroProperty by the sum of the HeroPercentageProperty
		/// values of the three tables passed third to fifth, stores the boosted copy in
		/// heroDataProperty and returns it. If heroProperty lacks heroType, a zeroed struct is
		/// returned and heroDataProperty is left as it was. The three percentage tables must not be
		/// null because ContainsKey is called on them directly.
		/// </summary>
		private HeroPropertyData AccumulationPercentageProperty(Dictionary<HeroProperty,HeroPropertyData>heroProperty, Dictionary<HeroProperty,HeroPropertyData> heroDataProperty,
			Dictionary<HeroProperty, HeroPropertyData> heroGiftProperty, Dictionary<HeroProperty, HeroPropertyData> heroFetterProperty, Dictionary<HeroProperty, HeroPropertyData> heroOfficProperty, CommonDefine.HeroProperty heroType)
		{
			HeroPropertyData data = new HeroPropertyData();
			if(heroProperty != null)
			{
				if(heroProperty.Count > 0)
				{
					if(heroProperty.ContainsKey(heroType))
					{
						int allPercent = 0;
						if(heroGiftProperty.ContainsKey(heroType))
						{
							allPercent += heroGiftProperty[heroType].HeroPercentageProperty;
						}
						if(heroFetterProperty.ContainsKey(heroType))
						{
							allPercent += heroFetterProperty[heroType].HeroPercentageProperty;
						}
						if(heroOfficProperty.ContainsKey(heroType))
						{
							allPercent += heroOfficProperty[heroType].HeroPercentageProperty;
						}
						// The product is computed in long so a large stat times a large percentage
						// does not overflow int before the division by 100000; the cast back to
						// int truncates.
						data.AllProperty = heroProperty[heroType].AllProperty + (int)((long)heroProperty[heroType].AllProperty * allPercent / 100000);
						data.ABSProperty = heroProperty[heroType].ABSProperty + (int)((long)heroProperty[heroType].ABSProperty * allPercent / 100000);
						data.PercentageProperty = heroProperty[heroType].PercentageProperty;

						if(heroDataProperty.ContainsKey(heroType))
						{
							heroDataProperty[heroType] = data;
						}
						else
						{
							heroDataProperty.Add(heroType,data);
						}
					}
				}
			}
			return data;
		}

		/// <summary>
		/// 武将基础属性
		/// </summary>
		/// <returns>The basis property.</returns>
		/// <param name="heroID">Hero I.</param>
		private Dictionary<HeroProperty,HeroPropertyData> HeroBasisProperty(int heroID)
		{
			// An unknown hero id gives null rather than an empty table; callers that hand this to
			// AccumulationProperty then get no base values for the hero.
			SanGuo.DB.Hero hero = DBStore.instance.getHero(heroID);
			if(hero != null)
			{
				return CalculateHeroBasisProperty(hero);
			}
			return null;
		}
		/// <summary>
		/// 英雄星级属性 英雄增幅数据
		/// </summary>
		/// <returns>The star property.</returns>
		/// <param name="heroID">Hero I.</param>
		/// <param name="level">Level.</param>
		public Dictionary<HeroProperty,HeroPropertyData> HeroStarProperty(int heroID,int star,int level)
		{
			// Returns an empty table when no star row matches the hero and star. Otherwise each of
			// the five main stats gets the level-scaled growth from HeroBasisStarProperty, stored
			// as both total and flat part, and the raw growth numbers of the row are stored under
			// the five Growth keys.
			Dictionary<HeroProperty,HeroPropertyData> basisData = new Dictionary<HeroProperty, HeroPropertyData>();
			HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(heroID,star);
			if(heroStar != null)
			{
				basisData.Add(CommonDefine.HeroProperty.HP, new HeroPropertyData(HeroBasisStarProperty(CommonDefine.HeroProperty.HP,heroStar,level),HeroBasisStarProperty(CommonDefine.HeroProperty.HP,heroStar,level),0,0));
				basisData.Add(CommonDefine.HeroProperty.Atk,new HeroPropertyData(HeroBasisStarProperty(CommonDefine.HeroProperty.Atk,heroStar,level),HeroBasisStarProperty(CommonDefine.HeroProperty.Atk,heroStar,level),0,0));
				basisData.Add(CommonDefine.HeroProperty.Matk,new HeroPropertyData(HeroBasisStarProperty(CommonDefine.HeroProperty.Matk,heroStar,level),HeroBasisStarProperty(CommonDefine.HeroProperty.Matk,heroStar,level),0,0));
				basisData.Add(CommonDefine.HeroProperty.DEF, new HeroPropertyData(HeroBasisStarProperty(CommonDefine.HeroProperty.DEF,heroStar,level),HeroBasisStarProperty(CommonDefine.HeroProperty.DEF,heroStar,level),0,0));
				basisData.Add(CommonDefine.HeroProperty.MDEF,new HeroPropertyData(HeroBasisStarProperty(CommonDefine.HeroProperty.MDEF,heroStar,level),HeroBasisStarProperty(CommonDefine.HeroProperty.MDEF,heroStar,level),0,0));
				basisData.Add(CommonDefine.HeroProperty.HPGrowth, new HeroPropertyData(heroStar.HpGrowth,heroStar.HpGrowth,0,0));
				basisData.Add(CommonDefine.HeroProperty.ATKGrowth,new HeroPropertyData(heroStar.PatkGrowth,heroStar.PatkGrowth,0,0));
				basisData.Add(CommonDefine.HeroProperty.DEFGrowth,new HeroPropertyData(heroStar.PdefGrowth,heroStar.PdefGrowth,0,0));
				basisData.Add(CommonDefine.HeroProperty.MATKGrowth,new HeroPropertyData(heroStar.MatkGrowth,heroStar.MatkGrowth,0,0));
				basisData.Add(CommonDefine.HeroProperty.MDEFGrowth,new HeroPropertyData(heroStar.MdefGrowth,heroStar.MdefGrowth,0,0));
			}
			return basisData;
		}

		/// <summary>
		/// Chooses the star row's growth field for the stat and turns it into a level-scaled value
		/// through HeroBasisPropertyGrow; stats other than HP, Atk, DEF, Matk and MDEF return 0,
		/// and a null row uses a growth of 0, which also yields 0.
		/// </summary>
		private int HeroBasisStarProperty(HeroProperty id,HeroStar heroStar,int level)
		{
			switch (id)
			{
				case CommonDefine.HeroProperty.HP:
					if(heroStar != null)
                    {
						return HeroBasisPropertyGrow(id,level,heroStar.HpGrowth);
					}
					return HeroBasisPropertyGrow(id,level,0);
				case CommonDefine.HeroProperty.Atk:
					if(heroStar != null)
                    {
						return HeroBasisPropertyGrow(id,level,heroStar.PatkGrowth);
					}
					return HeroBasisPropertyGrow(id,level,0);
				case CommonDefine.HeroProperty.DEF:
					if(heroStar != null)
                    {
						return HeroBasisPropertyGrow(id,level,heroStar.PdefGrowth);
					}
					return HeroBasisPropertyGrow(id,level,0);
				case CommonDefine.HeroProperty.Matk:
					if(heroStar != null)
                    {
						return HeroBasisPropertyGrow(id,level,heroStar.MatkGrowth);
					}
					return HeroBasisPropertyGrow(id,level,0);
				case CommonDefine.HeroProperty.MDEF:
					if(heroStar != null)
                    {
						return HeroBasisPropertyGrow(id,level,heroStar.MdefGrowth);
					}
					return HeroBasisPropertyGrow(id,level,0);
				default: return 0;
			}
		}

		private Dictionary<HeroProperty, HeroPropertyData> HeroSolderProperty()
		{
			return null;
		}
		
		private Dictionary<HeroProperty, HeroPropertyData> HeroSkillProperty()
		{
			return null;
		}

		public Dictionary<HeroProperty,HeroPropertyData> HeroEvolutionProperty(int evolutionID)
		{
			// Sums the evolution row's EvolutionPropId pairs as flat values by property id, so an
			// id listed twice adds up. A Fight entry is then added or extended with
			// CalculateHeroBasisFight over the table, element 1 into the total and element 0 into
			// the flat part; an unknown evolution id still returns a table holding that Fight
			// entry.
			Dictionary<HeroProperty, HeroPropertyData> evo = new Dictionary<HeroProperty, HeroPropertyData>();
			if(DBStore.instance.HeroEvolutionDic().ContainsKey(evolutionID))
			{
				SanGuo.DB.HeroEvolution dbEvolution = DBStore.instance.getHeroEvolution(evolutionID);
				if(dbEvolution != null)
				{
					if(dbEvolution.EvolutionPropId.Count > 0)
                    {
						for(int i=0;i<dbEvolution.EvolutionPropId.Count;i++)
                        {
							HeroPropertyData d = new HeroPropertyData();
							if(evo.ContainsKey((HeroProperty)dbEvolution.EvolutionPropId[i].id))
                            {
								d.ABSProperty = evo[(HeroProperty)dbEvolution.EvolutionPropId[i].id].ABSProperty + dbEvolution.EvolutionPropId[i].count;
								d.AllProperty = evo[(HeroProperty)dbEvolution.EvolutionPropId[i].id].AllProperty + dbEvolution.EvolutionPropId[i].count;
								d.PercentageProperty = evo[(HeroProperty)dbEvolution.EvolutionPropId[i].id].PercentageProperty;
								evo[(HeroProperty)dbEvolution.EvolutionPropId[i].id] = d;
							}
                            else
                            {
								d.ABSProperty = dbEvolution.EvolutionPropId[i].count;
								d.AllProperty = dbEvolution.EvolutionPropId[i].count;
								evo.Add((HeroProperty)dbEvolution.EvolutionPropId[i].id,d);
							}
						}
					}
				}
			}

			if(evo.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = evo[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(evo)[1];
				nData.ABSProperty = evo[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(evo)[0];
				evo[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(evo)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(evo)[0];
				evo.Add(CommonDefine.HeroProperty.Fight,nData);
			}
			return evo;
		}

		/// <summary>
		/// 战魂属性
		/// </summary>
		/// <returns>The soul property.</returns>
		/// <param name="soul">Soul.</param>
		/// <param name="heroLvel">Hero level.</param>
		public Dictionary<HeroProperty ,HeroPropertyData> HeroSoulProperty(List<IDCCampRes> soul,int heroLvel)
		{
			// For each soul entry it looks up a soul row by the entry's id and count. For each
			// growth pair of that row, HeroBasisSoulProperty first adds the level-scaled growth to
			// the matching main stat, then the raw growth count is added under the growth key
			// itself. Null or empty lists and missing rows add nothing.
			Dictionary<HeroProperty, HeroPropertyData> soulP = new Dictionary<HeroProperty, HeroPropertyData>();
			if(soul != null)
			{
				if(soul.Count > 0)
				{
					for(int i = 0; i < soul.Count; i++)
					{
						SanGuo.DB.HeroSoulSec heroSoul = DBStore.instance.getHeroSoulSecbySoulTypeAndSoulLv((int)soul[i].id,(int)soul[i].count);
						if(heroSoul != null)
						{
							if(heroSoul.Growth.Count > 0)
							{
								for(int j=0 ; j < heroSoul.Growth.Count ; j++)
								{
									HeroBasisSoulProperty((CommonDefine.HeroProperty)heroSoul.Growth[j].id,heroSoul.Growth[j].count,heroLvel,soulP);
									if(soulP.ContainsKey((CommonDefine.HeroProperty)heroSoul.Growth[j].id))
									{
										HeroPropertyData data = soulP[(CommonDefine.HeroProperty)heroSoul.Growth[j].id];
										data.ABSProperty += heroSoul.Growth[j].count;
										data.AllProperty += heroSoul.Growth[j].count;
										soulP[(CommonDefine.HeroProperty)heroSoul.Growth[j].id] = data;
									}
                                    else
                                    {
										HeroPropertyData data = new HeroPropertyData();
										data.ABSProperty += heroSoul.Growth[j].count;
										data.AllProperty += heroSoul.Growth[j].count;
										soulP.Add((CommonDefine.HeroProperty)heroSoul.Growth[j].id,data);
									}
								}
							}
						}
					}
				}
			}
			return soulP;
		}

		/// <summary>
		/// Maps a growth key to its main stat (HPGrowth to HP, ATKGrowth to Atk, DEFGrowth to DEF,
		/// MATKGrowth to Matk, MDEFGrowth to MDEF) and adds HeroBasisPropertyGrow(stat, level,
		/// count) to that stat's total and flat part in data, creating the entry when absent; any
		/// other key changes nothing. Example: ATKGrowth count 5 at level 40 with an Atk base Value
		/// of 2.0 adds (int)(5 × 2.0 × 40) = 400.
		/// </summary>
		private void HeroBasisSoulProperty(CommonDefine.HeroProperty id,int count,int level,Dictionary<CommonDefine.HeroProperty, HeroPropertyData>data)
		{
			HeroPropertyData dataM = new HeroPropertyData();
			switch (id)
			{
				case CommonDefine.HeroProperty.HPGrowth:
					if(data.ContainsKey(CommonDefine.HeroProperty.HP))
                    {
						dataM = data[CommonDefine.HeroProperty.HP];
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,count);
						data[CommonDefine.HeroProperty.HP] = dataM;
					}
					else
					{
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,count);
						data.Add(CommonDefine.HeroProperty.HP,dataM);
					}
					break;
				case CommonDefine.HeroProperty.ATKGrowth:
					if(data.ContainsKey(CommonDefine.HeroProperty.Atk))
                    {
						dataM = data[CommonDefine.HeroProperty.Atk];
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,count);
						data[CommonDefine.HeroProperty.Atk] = dataM;
					}
					else
					{
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,count);
						data.Add(CommonDefine.HeroProperty.Atk,dataM);
					}
					break;
				case CommonDefine.HeroProperty.DEFGrowth:
					if(data.ContainsKey(CommonDefine.HeroProperty.DEF))
                    {
						dataM = data[CommonDefine.HeroProperty.DEF];
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,count);
						data[CommonDefine.HeroProperty.DEF] = dataM;
					}
					else
					{
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,count);
						data.Add(CommonDefine.HeroProperty.DEF,dataM);
					}
					break;
				case CommonDefine.HeroProperty.MATKGrowth:
					if(data.ContainsKey(CommonDefine.HeroProperty.Matk))
                    {
						dataM = data[CommonDefine.HeroProperty.Matk];
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,count);
						data[CommonDefine.HeroProperty.Matk] = dataM;
					}
					else
					{
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,count);
						data.Add(CommonDefine.HeroProperty.Matk,dataM);
					}
					break;
				case CommonDefine.HeroProperty.MDEFGrowth:
					if(data.ContainsKey(CommonDefine.HeroProperty.MDEF))
                    {
						dataM = data[CommonDefine.HeroProperty.MDEF];
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,count);
						data[CommonDefine.HeroProperty.MDEF] = dataM;
					}
					else
					{
						dataM.ABSProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,count);
						dataM.AllProperty += HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,count);
						data.Add(CommonDefine.HeroProperty.MDEF,dataM);
					}
					break;
			}
		}
		/// <summary>
		/// 天赋属性
		/// </summary>
		/// <returns>The gift property.</returns>
		public Dictionary<HeroProperty,HeroPropertyData> SkillProperty(int skillID,int level,int heroLevel)
		{
			// Looks up the gift row, then its skill row for the given level; if either is missing
			// the result is empty. Value pairs add flat amounts, Percent pairs add a percentage
			// and boost the current total at once, BasePercent pairs only raise
			// HeroPercentageProperty for a merge step to apply later. Growth keys are then
			// expanded at heroLevel and the row's Fight value is added to the Fight entry.
			Dictionary<HeroProperty, HeroPropertyData> giftProerty = new Dictionary<HeroProperty, HeroPropertyData>();
			if(DBStore.instance.HeroGiftDic().ContainsKey(skillID))
			{
				HeroGift db = DBStore.instance.getHeroGift(skillID);
				if(db != null)
				{
					HeroGiftSkill skill = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(db.GiftSkillID,level);
					if(skill != null)
                    {
						if(skill.Value.Count > 0)
                        {
							for(int i=0;i<skill.Value.Count;i++)
                            {
								HeroPropertyData d = new HeroPropertyData();
								if(giftProerty.ContainsKey((HeroProperty)skill.Value[i].id))
                                {
									d.AllProperty = giftProerty[(HeroProperty)skill.Value[i].id].AllProperty + skill.Value[i].count;
									d.ABSProperty = giftProerty[(HeroProperty)skill.Value[i].id].ABSProperty + skill.Value[i].count;
									d.PercentageProperty = giftProerty[(HeroProperty)skill.Value[i].id].PercentageProperty;
									giftProerty[(HeroProperty)skill.Value[i].id] = d;
								}
                                else
                                {
									d.AllProperty = skill.Value[i].count;
									d.ABSProperty = skill.Value[i].count;
									giftProerty.Add((HeroProperty)skill.Value[i].id,d);
								}
							}
						}
						
						// Percent pairs run after Value pairs, so the boost covers the flat
						// amounts just added for the same key.
						if(skill.Percent.Count > 0)
                        {
							for(int i=0;i<skill.Percent.Count;i++)
                            {
								HeroPropertyData d = new HeroPropertyData();
								if(giftProerty.ContainsKey((HeroProperty)skill.Percent[i].id))
                                {
									d.PercentageProperty = giftProerty[(HeroProperty)skill.Percent[i].id].PercentageProperty + skill.Percent[i].count;
									// The total grows by its current value times count / 100000
									// while the flat part stays put. Example: total 800 with count
									// 25000 becomes 800 + 200 = 1000.
									d.AllProperty = giftProerty[(HeroProperty)skill.Percent[i].id].AllProperty  + (PercentProperty(giftProerty[(HeroProperty)skill.Percent[i].id].AllProperty,skill.Percent[i].count));
									d.ABSProperty = giftProerty[(HeroProperty)skill.Percent[i].id].ABSProperty;
									giftProerty[(HeroProperty)skill.Percent[i].id] = d;
								}
                                else
                                {
									// A percentage for a key with no flat value yet stores only
									// the percentage, leaving total and flat part at zero.
									d.PercentageProperty = skill.Percent[i].count;
									giftProerty.Add((HeroProperty)skill.Percent[i].id,d);
								}
							}
						}

						if(skill.BasePercent.Count > 0)
                        {
							for(int i=0;i<skill.BasePercent.Count;i++)
                            {
								HeroPropertyData d = new HeroPropertyData();
								if(giftProerty.ContainsKey((HeroProperty)skill.BasePercent[i].id))
                                {
									d.PercentageProperty = giftProerty[(HeroProperty)skill.BasePercent[i].id].PercentageProperty ;
									d.AllProperty = giftProerty[(HeroProperty)skill.BasePercent[i].id].AllProperty;
									d.ABSProperty = giftProerty[(HeroProperty)skill.BasePercent[i].id].ABSProperty;
									// BasePercent pairs keep total, flat part and percentage as
									// they are and only accumulate HeroPercentageProperty.
									d.HeroPercentageProperty = skill.BasePercent[i].count + giftProerty[(HeroProperty)skill.BasePercent[i].id].HeroPercentageProperty;
                                    giftProerty[(HeroProperty)skill.BasePercent[i].id] = d;
								}
                                else
                                {
									d.HeroPercentageProperty = skill.BasePercent[i].count;
									giftProerty.Add((HeroProperty)skill.BasePercent[i].id,d);
								}
							}
						}

						// Runs after all three lists so growth keys placed in the Value list are
						// expanded into their main stats at the hero's level.
						CalculatePrpopertyGrow(giftProerty,heroLevel);
						if(giftProerty.ContainsKey(CommonDefine.HeroProperty.Fight))
						{
							HeroPropertyData nData = new HeroPropertyData();
							nData.AllProperty = giftProerty[CommonDefine.HeroProperty.Fight].AllProperty + skill.Fight;
							nData.ABSProperty = giftProerty[CommonDefine.HeroProperty.Fight].ABSProperty + skill.Fight;
							giftProerty[CommonDefine.HeroProperty.Fight] = nData;
						}
						else
						{
							HeroPropertyData nData = new HeroPropertyData();
							nData.AllProperty =  skill.Fight;
							nData.ABSProperty =  skill.Fight;
							giftProerty.Add(CommonDefine.HeroProperty.Fight,nData);
						}
					}
				}
			}

			return giftProerty;
		}

		/// <summary>
		/// Returns max scaled by percent / 100000 and truncated toward zero. Example:
		/// PercentProperty(3000, 5000) = 150.
		/// </summary>
		private int PercentProperty(int max,int percent)
		{
			return (int)(max * (percent/100000f));
		}

		/// <summary>
		/// Adds every field of every skill's SkillProperty table key by key, both percentages
		/// included. No fight of its own is computed, so any Fight entries in the skill tables are
		/// simply summed; skillList must not be null.
		/// </summary>
		public Dictionary<HeroProperty, HeroPropertyData> AllSkillProperty(List<HeroSkill> skillList)
		{
			Dictionary<HeroProperty, HeroPropertyData> data = new Dictionary<HeroProperty, HeroPropertyData>();
			for(int i =0;i<skillList.Count;i++)
			{
				List<HeroProperty> allPro = new List<HeroProperty>(skillList[i].SkillProperty.Keys);
				if(allPro.Count > 0)
				{
					for(int j =0;j<allPro.Count;j++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(data.ContainsKey(allPro[j]))
						{
							nData.ABSProperty = data[allPro[j]].ABSProperty + skillList[i].SkillProperty[allPro[j]].ABSProperty;
							nData.AllProperty = data[allPro[j]].AllProperty + skillList[i].SkillProperty[allPro[j]].AllProperty;
							nData.HeroPercentageProperty = data[allPro[j]].HeroPercentageProperty + skillList[i].SkillProperty[allPro[j]].HeroPercentageProperty;
							nData.PercentageProperty = data[allPro[j]].PercentageProperty + skillList[i].SkillProperty[allPro[j]].PercentageProperty;
							data[allPro[j]] = nData;
						}
						else
						{
							nData.ABSProperty = skillList[i].SkillProperty[allPro[j]].ABSProperty;
							nData.AllProperty = skillList[i].SkillProperty[allPro[j]].AllProperty;
							nData.HeroPercentageProperty = skillList[i].SkillProperty[allPro[j]].HeroPercentageProperty;
							nData.PercentageProperty = skillList[i].SkillProperty[allPro[j]].PercentageProperty;
							data.Add(allPro[j],nData);
						}
					}
				}
			}
			return data;
		}

		/// <summary>
		/// Sums the flat Prop pairs of the two building levels, either of which may be null, then
		/// raises the Fight entry by CalculateHeroBasisFight of the sum, element 1 into the total
		/// and element 0 into the flat part.
		/// </summary>
		public Dictionary<HeroProperty ,HeroPropertyData> HomeProperty(HomeBuildingLevel military,HomeBuildingLevel wall)
		{
			Dictionary<HeroProperty, HeroPropertyData> data = new Dictionary<HeroProperty, HeroPropertyData>();
			if(military != null)
            {
				if(military.Prop.Count > 0)
                {
					for(int i=0;i<military.Prop.Count;i++)
                    {
						HeroPropertyData d = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)military.Prop[i].id))
                        {
							d = data[(HeroProperty)military.Prop[i].id];
							d.ABSProperty += military.Prop[i].count;
							d.AllProperty += military.Prop[i].count;
							data[(HeroProperty)military.Prop[i].id] = d;
						}
                        else
                        {
							d.ABSProperty = military.Prop[i].count;
							d.AllProperty = military.Prop[i].count;
							data.Add((HeroProperty)military.Prop[i].id,d);
						}
					}
				}
			}
			if(wall != null)
            {
				if(wall.Prop.Count > 0)
                {
					for(int i=0;i<wall.Prop.Count;i++)
                    {
						HeroPropertyData d = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)wall.Prop[i].id))
                        {
							d = data[(HeroProperty)wall.Prop[i].id];
							d.ABSProperty += wall.Prop[i].count;
							d.AllProperty += wall.Prop[i].count;
							data[(HeroProperty)wall.Prop[i].id] = d;
						}
                        else
                        {
							d.ABSProperty = wall.Prop[i].count;
							d.AllProperty = wall.Prop[i].count;
							data.Add((HeroProperty)wall.Prop[i].id,d);
						}
					}
				}
			}
			if(data.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = data[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(data)[1];
				nData.ABSProperty = data[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(data)[0];
				data[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(data)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(data)[0];
				data.Add(CommonDefine.HeroProperty.Fight,nData);
			}
			return data;
		}

		/// <summary>
		/// 羁绊属性
		/// </summary>
		/// <returns>The fetters property.</returns>
		/// <param name="fetters">Fetters.</param>
		public Dictionary<HeroProperty,HeroPropertyData> CalculateHeroFetters(Dictionary<int,HeroFetters> fetters)
		{
			// Sums the prepared property tables of the fetters whose OpenFetter flag is set;
			// fetters with the flag cleared contribute nothing. fetters must not be null.
			Dictionary<HeroProperty,HeroPropertyData> ex = new Dictionary<HeroProperty, HeroPropertyData>();
			List<HeroFetters> map = new List<HeroFetters>(fetters.Values);
			for(int i =0; i<map.Count; i++)
			{
				if(map[i].OpenFetter)
				{
					List<HeroProperty> key = new List<HeroProperty>(map[i].HeroFettersProperty.Keys);
					if(key.Count > 0)
					{
						for(int j =0; j<key.Count; j++)
						{
							HeroPropertyData data = new HeroPropertyData();
							if(ex.ContainsKey(key[j]))
							{
								data.ABSProperty = ex[key[j]].ABSProperty + map[i].HeroFettersProperty[key[j]].ABSProperty;
								data.AllProperty = ex[key[j]].AllProperty + map[i].HeroFettersProperty[key[j]].AllProperty;
								data.PercentageProperty = ex[key[j]].PercentageProperty + map[i].HeroFettersProperty[key[j]].PercentageProperty;
								data.HeroPercentageProperty = ex[key[j]].HeroPercentageProperty;
								ex[key[j]] = data;
							}
							else
							{
								data.ABSProperty = map[i].HeroFettersProperty[key[j]].ABSProperty;
								data.AllProperty = map[i].HeroFettersProperty[key[j]].AllProperty;
								data.PercentageProperty = map[i].HeroFettersProperty[key[j]].PercentageProperty;
								data.HeroPercentageProperty = map[i].HeroFettersProperty[key[j]].HeroPercentageProperty;
								ex.Add(key[j],data);
							}
						}
					}
				}
			}
			return ex;
		}
		/// <summary>
		/// 羁绊属性
		/// </summary>
		/// <returns>The fetters property.</returns>
		/// <param name="level">Level.</param>
		/// <param name="fetters">Fetters.</param>
		public Dictionary<HeroProperty, HeroPropertyData> HeroFettersProperty(int level, SanGuo.DB.HeroFetters fetters, Dictionary<HeroProperty, HeroPropertyData> value)
		{
			// Starts from the value table's total, flat part and percentage, then, when fetters is
			// not null, applies its row: Value pairs add flat amounts, Percent pairs add a
			// percentage and boost the current total, BasePercent pairs raise
			// HeroPercentageProperty. Growth keys are then expanded at level and the row's Fight
			// value added; with a null row the result is only the copied value table.
			Dictionary<HeroProperty ,HeroPropertyData> fetter = new Dictionary<HeroProperty, HeroPropertyData>();
			if(value != null)
			{
				List<HeroProperty> Key = new List<HeroProperty>(value.Keys);
				if(Key.Count > 0)
				{
					for(int i = 0 ; i < Key.Count ; i++)
					{
						HeroPropertyData data = new HeroPropertyData();
						if(fetter.ContainsKey(Key[i]))
						{
							data.ABSProperty = fetter[Key[i]].ABSProperty + value[Key[i]].ABSProperty;
							data.AllProperty = fetter[Key[i]].AllProperty + value[Key[i]].AllProperty;
							data.PercentageProperty = fetter[Key[i]].PercentageProperty + value[Key[i]].PercentageProperty;
							fetter[Key[i]] = data;
						}
						else
						{
							data.ABSProperty = value[Key[i]].ABSProperty;
							data.AllProperty = value[Key[i]].AllProperty;
							data.PercentageProperty = value[Key[i]].PercentageProperty;
							fetter.Add(Key[i],data);
						}
					}
				}
			}

			if(fetters != null)
			{
				// This guard has no braces and governs only the for loop that follows it.
				if(fetters.Value.Count > 0)
					for(int i =0;i<fetters.Value.Count;i++)
				{
					HeroPropertyData nData = new HeroPropertyData();
					if(fetter.ContainsKey((HeroProperty)fetters.Value[i].id))
					{
						nData.ABSProperty = fetter[(HeroProperty)fetters.Value[i].id].ABSProperty + fetters.Value[i].count;
						nData.AllProperty = fetter[(HeroProperty)fetters.Value[i].id].AllProperty + fetters.Value[i].count;
						nData.PercentageProperty = fetter[(HeroProperty)fetters.Value[i].id].PercentageProperty;
						fetter[(HeroProperty)fetters.Value[i].id] = nData;
					}
					else
					{
						nData.ABSProperty = fetters.Value[i].count;
						nData.AllProperty = fetters.Value[i].count;
						fetter.Add((HeroProperty)fetters.Value[i].id,nData);
					}
				}
				if(fetters.Percent.Count>0)
                {
					for(int i =0;i<fetters.Percent.Count;i++)
                    {
						HeroPropertyData nData = new HeroPropertyData();
						if(fetter.ContainsKey((HeroProperty)fetters.Percent[i].id))
                        {
							nData.ABSProperty = fetter[(HeroProperty)fetters.Percent[i].id].ABSProperty;
							// The boost scales the total built so far from the value table and the
							// Value pairs. Example: total 1200 with count 10000 adds 120.
							nData.AllProperty = fetter[(HeroProperty)fetters.Percent[i].id].AllProperty  + (PercentProperty(fetter[(HeroProperty)fetters.Percent[i].id].AllProperty,fetters.Percent[i].count));
							nData.PercentageProperty = fetter[(HeroProperty)fetters.Percent[i].id].PercentageProperty + fetters.Percent[i].count;
							fetter[(HeroProperty)fetters.Percent[i].id] = nData;
						}
						else
						{
							nData.PercentageProperty = fetters.Percent[i].count;
							fetter.Add((HeroProperty)fetters.Percent[i].id,nData);
						}
					}
				}

				if(fetters.BasePercent.Count>0)
                {
					for(int i =0;i<fetters.BasePercent.Count;i++)
                    {
						HeroPropertyData nData = new HeroPropertyData();
						if(fetter.ContainsKey((HeroProperty)fetters.BasePercent[i].id))
                        {
							nData.ABSProperty = fetter[(HeroProperty)fetters.BasePercent[i].id].ABSProperty;
							nData.AllProperty = fetter[(HeroProperty)fetters.BasePercent[i].id].AllProperty;
							nData.PercentageProperty = fetter[(HeroProperty)fetters.BasePercent[i].id].PercentageProperty;
							nData.HeroPercentageProperty = fetter[(HeroProperty)fetters.BasePercent[i].id].HeroPercentageProperty + fetters.BasePercent[i].count;
							fetter[(HeroProperty)fetters.BasePercent[i].id] = nData;
						}
						else
						{
							nData.HeroPercentageProperty = fetters.BasePercent[i].count;
							fetter.Add((HeroProperty)fetters.BasePercent[i].id,nData);
						}
					}
				}
				// Growth expansion happens after all three lists so that growth keys from any of
				// them reach their main stats.
				CalculatePrpopertyGrow(fetter,level);
				if(fetter.ContainsKey(CommonDefine.HeroProperty.Fight))
                {
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty = fetter[CommonDefine.HeroProperty.Fight].AllProperty + fetters.Fight;
					nData.ABSProperty = fetter[CommonDefine.HeroProperty.Fight].ABSProperty + fetters.Fight;
					fetter[CommonDefine.HeroProperty.Fight] = nData;
				}
                else
                {
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty =  fetters.Fight;
					nData.ABSProperty =  fetters.Fight;
					fetter.Add(CommonDefine.HeroProperty.Fight,nData);
				}
			}
			return fetter;
		}

		/// <summary>
		/// 装备总和加成属性
		/// </summary>
		/// <returns>The equip property.</returns>
		/// <param name="equipList">Equip list.</param>
		public Dictionary<HeroProperty,HeroPropertyData> AllEquipProperty(List<HeroEquip> equipList)
		{
			// Sums the per-equipment tables, skipping entries whose total is 0, then raises the
			// Fight entry by CalculateHeroBasisFight over the sum, so any Fight already carried by
			// an equipment table is kept and added to. HeroPercentageProperty is not carried into
			// the sum.
			Dictionary<HeroProperty ,HeroPropertyData> equipP = new Dictionary<HeroProperty, HeroPropertyData>();
			for(int i=0;i<equipList.Count;i++)
			{
				List<HeroProperty> key = new List<HeroProperty>(equipList[i].HeroEquipProperty.Keys);
				if(key.Count > 0)
				{
					for(int j=0;j<key.Count;j++)
					{
						if(equipList[i].HeroEquipProperty[key[j]].AllProperty != 0)
						{
							HeroPropertyData nData = new HeroPropertyData();
							if(equipP.ContainsKey(key[j]))
							{
								nData.ABSProperty = equipP[key[j]].ABSProperty + equipList[i].HeroEquipProperty[key[j]].ABSProperty;
								nData.AllProperty = equipP[key[j]].AllProperty + equipList[i].HeroEquipProperty[key[j]].AllProperty;
								nData.PercentageProperty = equipP[key[j]].PercentageProperty + equipList[i].HeroEquipProperty[key[j]].PercentageProperty;
								equipP[key[j]] = nData;
							}
							else
							{
								nData.ABSProperty = equipList[i].HeroEquipProperty[key[j]].ABSProperty;
								nData.AllProperty = equipList[i].HeroEquipProperty[key[j]].AllProperty;
								nData.PercentageProperty = equipList[i].HeroEquipProperty[key[j]].PercentageProperty;
								equipP.Add(key[j],nData);
							}
						}
					}
				}
			}

			if(equipP.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = equipP[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(equipP)[1];
				nData.ABSProperty = equipP[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(equipP)[0];
				equipP[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(equipP)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(equipP)[0];
				equipP.Add(CommonDefine.HeroProperty.Fight,nData);
			}
			return equipP;
		}

		/// <summary>
		/// 单个装备属性
		/// </summary>
		/// <returns>The equip property.</returns>
		/// <param name="equip">Equip.</param>
		public Dictionary<HeroProperty, HeroPropertyData> CalculateHeroEquipProperty(HeroEquip equip,int level)
		{
			// Starts from the base table of the equipment's database id, adds the table of every
			// socketed gem (slots with GemID 0 or a null table are skipped), then expands growth
			// keys at level. No Fight entry is written here; AllEquipProperty computes fight for
			// the summed equipment.
			Dictionary<HeroProperty, HeroPropertyData> equipP = EquipProperty(equip.EquipDB.ID);
			for(int i = 0 ; i < equip.GemList.Count ; i++)
			{
				if(equip.GemList[i].GemID != 0)
				{
					if(equip.GemList[i].GemProperty != null)
					{
						List<HeroProperty> key = new List<HeroProperty>(equip.GemList[i].GemProperty.Keys);
						if(key.Count > 0)
						{
							for(int j=0;j<key.Count;j++)
							{
								HeroPropertyData property = new HeroPropertyData();
								if(equipP.ContainsKey(key[j]))
								{
									property.ABSProperty = equipP[key[j]].ABSProperty + equip.GemList[i].GemProperty[key[j]].ABSProperty;
									property.AllProperty = equipP[key[j]].AllProperty + equip.GemList[i].GemProperty[key[j]].AllProperty;
									property.PercentageProperty = equipP[key[j]].PercentageProperty + equip.GemList[i].GemProperty[key[j]].PercentageProperty;
									equipP[key[j]] = property;
								}
								else
								{
									property.ABSProperty = equip.GemList[i].GemProperty[key[j]].ABSProperty;
									property.AllProperty = equip.GemList[i].GemProperty[key[j]].AllProperty;
									property.PercentageProperty = equip.GemList[i].GemProperty[key[j]].PercentageProperty;
									equipP.Add(key[j],property);
								}
							}
						}
					}
				}
			}

			CalculatePrpopertyGrow(equipP,level);
			return equipP;
		}

		/// <summary>
		/// 基础装备属性
		/// </summary>
		/// <returns>The property.</returns>
		/// <param name="equipID">Equip I.</param>
		public Dictionary<HeroProperty, HeroPropertyData> EquipProperty(int equipID)
		{
			// An unknown equipment id gives an empty table; otherwise each Property pair adds a
			// flat amount, and repeated ids add up.
			Dictionary<HeroProperty, HeroPropertyData>equipD = new Dictionary<HeroProperty, HeroPropertyData>();
			if(DBStore.instance.EquipDic().ContainsKey(equipID))
			{
				Equip item = DBStore.instance.getEquip(equipID);
				if(item.Property.Count > 0)
				{
					for(int i = 0 ; i < item.Property.Count ; i++)
					{
						HeroPropertyData d = new HeroPropertyData();
						if(equipD.ContainsKey((HeroProperty)item.Property[i].id))
						{
							d.AllProperty = equipD[(HeroProperty)item.Property[i].id].AllProperty + item.Property[i].count;
							d.ABSProperty = equipD[(HeroProperty)item.Property[i].id].ABSProperty + item.Property[i].count;
							d.PercentageProperty = equipD[(HeroProperty)item.Property[i].id].PercentageProperty;
							equipD[(HeroProperty)item.Property[i].id] = d;
						}
						else
						{
							d.AllProperty = item.Property[i].count;
							d.ABSProperty = item.Property[i].count;
							equipD.Add((HeroProperty)item.Property[i].id,d);
						}
					}
				}
			}

			return equipD;
		}

		/// <summary>
		/// 宝石属性
		/// </summary>
		/// <param name="gem"></param>
		/// <returns></returns>
		public Dictionary<HeroProperty, HeroPropertyData> GemProperty(SanGuo.DB.Gem gem)
		{
			// A null gem gives an empty table. One struct variable is reused across pairs; as a
			// value type it is copied on each Add or assignment, and its total and flat part are
			// set before every store.
			Dictionary<HeroProperty, HeroPropertyData>gemD = new Dictionary<HeroProperty, HeroPropertyData>();
			if(gem != null)
			{
				HeroPropertyData property = new HeroPropertyData();
				if(gem.PropValue.Count > 0)
				{
					for(int i = 0 ; i < gem.PropValue.Count ; i++)
					{
						if(gemD.ContainsKey((HeroProperty)gem.PropValue[i].id))
						{
							property.AllProperty = gemD[(HeroProperty)gem.PropValue[i].id].AllProperty + gem.PropValue[i].count;
							property.ABSProperty = gemD[(HeroProperty)gem.PropValue[i].id].ABSProperty + gem.PropValue[i].count;
							property.PercentageProperty = gemD[(HeroProperty)gem.PropValue[i].id].PercentageProperty;
							gemD[(HeroProperty)gem.PropValue[i].id] = property;
						}
						else 
						{
							property.AllProperty = gem.PropValue[i].count;
							property.ABSProperty = gem.PropValue[i].count;
							gemD.Add((HeroProperty)gem.PropValue[i].id,property);
						}
					}
				}
			}
			return gemD;
		}

		/// <summary>
		/// 计算英雄兵法属性
		/// </summary>
		/// <param name="prop">C兵法属性</param>
		/// <param name="skill">兵法技能属性</param>
		/// <returns>The arms property.</returns>
		public Dictionary<HeroProperty, HeroPropertyData> AllArmsProperty(ArmsProp prop, ArmsSkill skill)
		{
			// Sums the flat Prop pairs of the arms property and, when given, of the arms skill,
			// then sets Fight to any stored Fight plus CalculateHeroBasisFight of the sum plus the
			// skill's Power. prop must not be null; a null skill leaves its power at 0.
			int skillFight = 0;

			Dictionary<HeroProperty, HeroPropertyData> allArms = new Dictionary<HeroProperty, HeroPropertyData>();

			if(prop.Prop.Count > 0)
			{
				for(int i =0;i<prop.Prop.Count;i++)
				{
					HeroPropertyData data = new HeroPropertyData();
					if(allArms.ContainsKey((HeroProperty)prop.Prop[i].id))
					{
						data = allArms[(HeroProperty)prop.Prop[i].id];
						data.ABSProperty += prop.Prop[i].count;
						data.AllProperty += prop.Prop[i].count;
						allArms[(HeroProperty)prop.Prop[i].id] = data;
					}
					else
					{
						data.ABSProperty += prop.Prop[i].count;
						data.AllProperty += prop.Prop[i].count;
						allArms.Add((HeroProperty)prop.Prop[i].id,data);
					}
				}
			}

			if(skill != null)
			{
				skillFight = skill.Power;

				if(skill.Prop.Count > 0)
				{
					for(int i =0;i<skill.Prop.Count;i++)
					{
						HeroPropertyData data = new HeroPropertyData();
						if(allArms.ContainsKey((HeroProperty)skill.Prop[i].id))
						{
							data = allArms[(HeroProperty)skill.Prop[i].id];
							data.ABSProperty += skill.Prop[i].count;
							data.AllProperty += skill.Prop[i].count;
							allArms[(HeroProperty)skill.Prop[i].id] = data;
						}
						else
						{
							data.ABSProperty += skill.Prop[i].count;
							data.AllProperty += skill.Prop[i].count;
							allArms.Add((HeroProperty)skill.Prop[i].id,data);
						}
					}
				}
			}

			if(allArms.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = allArms[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(allArms)[1] + skillFight;
				nData.ABSProperty = allArms[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(allArms)[0] + skillFight;
				allArms[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(allArms)[1] + skillFight;
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(allArms)[0] + skillFight;
				allArms.Add(CommonDefine.HeroProperty.Fight,nData);
			}
			
			return allArms;
		}

		/// <summary>
		/// 计算神兵所有属性加成
		/// </summary>
		/// <param name="equipDic"></param>
		/// <returns></returns>
		public Dictionary<HeroProperty,HeroPropertyData> AllArtifactProperty(Dictionary<UInt64,ArtifactProxy.EquipBase>equipDic, int heroID)
		{
			// Sums each artifact's NewAllProperty table, leaving out Fight and zero-total entries,
			// and computes Fight from that sum alone. Artifacts whose SpeHero list contains heroID
			// also feed their star row into CalculateArtufactSkillProperty; those bonuses are
			// merged in last, after the fight step, so they reach the Fight entry only through the
			// Fight value they carry themselves.
			List<ArtifactProxy.EquipBase> equipDatas = new List<ArtifactProxy.EquipBase>(equipDic.Values);
			Dictionary<HeroProperty, HeroPropertyData>equipAll = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty,HeroPropertyData> skillProper = new Dictionary<HeroProperty, HeroPropertyData>();
			for(int i =0;i<equipDatas.Count;i++)
            {                
                List<HeroProperty> pKey = new List<HeroProperty>(equipDatas[i].NewAllProperty.Keys);
				if(pKey.Count > 0)
				{
					for(int j =0;j<pKey.Count;j++)
					{
						if(equipDatas[i].NewAllProperty[pKey[j]].AllProperty != 0 && pKey[j] != CommonDefine.HeroProperty.Fight)
						{
							HeroPropertyData nData = new HeroPropertyData();
							if(equipAll.ContainsKey(pKey[j]))
							{
								nData.ABSProperty = equipAll[pKey[j]].ABSProperty + equipDatas[i].NewAllProperty[pKey[j]].ABSProperty;
								nData.AllProperty = equipAll[pKey[j]].AllProperty + equipDatas[i].NewAllProperty[pKey[j]].AllProperty;
                                nData.PercentageProperty = equipAll[pKey[j]].PercentageProperty + equipDatas[i].NewAllProperty[pKey[j]].PercentageProperty;								
								equipAll[pKey[j]] = nData;
							}
							else
							{
								nData.ABSProperty = equipDatas[i].NewAllProperty[pKey[j]].ABSProperty;
								nData.AllProperty = equipDatas[i].NewAllProperty[pKey[j]].AllProperty;
								nData.PercentageProperty = equipDatas[i].NewAllProperty[pKey[j]].PercentageProperty;
								equipAll.Add(pKey[j],nData);
							}
						}
					}
				}


				// Passing 1 makes CalculateArtufactSkillProperty add the special bonus and its
				// power; skillProper is threaded through every call so bonuses from several
				// artifacts add up.
				if(equipDatas[i].Artifact != null && equipDatas[i].Artifact.SpeHero.Contains(heroID))
					skillProper = CalculateArtufactSkillProperty(1,equipDatas[i].Star,skillProper);
			}

			if(equipAll.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  equipAll[CommonDefine.HeroProperty.Fight].AllProperty+ CalculateFight.GetInstance().CalculateHeroBasisFight(equipAll)[1];
				nData.ABSProperty =  equipAll[CommonDefine.HeroProperty.Fight].ABSProperty+ CalculateFight.GetInstance().CalculateHeroBasisFight(equipAll)[0];
				equipAll[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(equipAll)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(equipAll)[0];
                equipAll.Add(CommonDefine.HeroProperty.Fight,nData);
			}

            // Keys present in both tables get summed totals, flat parts and percentages; keys only
            // in skillProper are added as they are; keys only in equipAll stay untouched.
            Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for (int i = 0; i < pArray.Length; i++) 
			{
				HeroPropertyData nData = new HeroPropertyData();
				if(equipAll.ContainsKey((HeroProperty)pArray.GetValue(i)))
				{
					if(skillProper.ContainsKey((HeroProperty)pArray.GetValue(i)))
					{
						nData.ABSProperty = equipAll[(HeroProperty)pArray.GetValue(i)].ABSProperty + skillProper[(HeroProperty)pArray.GetValue(i)].ABSProperty;
						nData.AllProperty = equipAll[(HeroProperty)pArray.GetValue(i)].AllProperty + skillProper[(HeroProperty)pArray.GetValue(i)].AllProperty;
						nData.PercentageProperty = equipAll[(HeroProperty)pArray.GetValue(i)].PercentageProperty + skillProper[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
						equipAll[(HeroProperty)pArray.GetValue(i)] = nData;
					}
				}
				else if(skillProper.ContainsKey((HeroProperty)pArray.GetValue(i)))
				{
					equipAll.Add((HeroProperty)pArray.GetValue(i),skillProper[(HeroProperty)pArray.GetValue(i)]);
				}
			}

			

			return equipAll;
		}

        /// <summary>
        /// 计算神兵属性
        /// </summary>
        /// <param name="level"></param>
        /// <param name="artifact"></param>
        /// <param name="strengthe"></param>
        /// <param name="star"></param>
        /// <returns></returns>
		public Dictionary<HeroProperty,HeroPropertyData> ArtifactProperty(int level,Artifact artifact, ArtifactStrengthen strengthe,ArtifactStar star,System.Collections.Generic.List<SanGuo.Protocol.StEquipIdCount> wash)
		{
			// Stacks the born properties, the star-scaled strengthen properties and the wash
			// properties for every enum value, expands growth keys at level, and finishes the
			// Fight entry with CalculateHeroBasisFight. The raw strengthen table is used only as
			// input to the star step, so its values count in the form that step returns.
			Dictionary<HeroProperty,HeroPropertyData> equipCompute = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty,HeroPropertyData> intitialPro = CalculateArtifactInitialProperty(artifact);
			Dictionary<HeroProperty,HeroPropertyData> strengthePro = CalculateArtifactStrengthePro(strengthe);
			Dictionary<HeroProperty,HeroPropertyData> starPro = CalculateArtifactStarPro(strengthePro,star);
			Dictionary<HeroProperty,HeroPropertyData> washPro = CalculateArtifactWashPro(wash);
			Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for (int i = 0; i < pArray.Length; i++) {
				equipCompute.Add((HeroProperty)pArray.GetValue(i),new HeroPropertyData(0,0,0,0));
				equipCompute[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(equipCompute,intitialPro,(HeroProperty)pArray.GetValue(i));
				equipCompute[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(equipCompute,starPro,(HeroProperty)pArray.GetValue(i));
				equipCompute[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(equipCompute,washPro,(HeroProperty)pArray.GetValue(i));
			}
			
			// Growth expansion runs after stacking so growth keys from born, strengthen and wash
			// tables all reach their main stats before fight is computed.
			CalculatePrpopertyGrow(equipCompute,level);

			if(equipCompute.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = equipCompute[CommonDefine.HeroProperty.Fight].AllProperty  + CalculateFight.GetInstance().CalculateHeroBasisFight(equipCompute)[1];
				nData.ABSProperty = equipCompute[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(equipCompute)[0];
				equipCompute[CommonDefine.HeroProperty.Fight] = nData;
			}
            else
            {
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(equipCompute)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(equipCompute)[0];
				equipCompute.Add(CommonDefine.HeroProperty.Fight,nData);
			}

			return equipCompute;
		}

        /// <summary>
        /// 单个神兵在武将身上产成的所有属性
        /// </summary>
        /// <param name="artifact"></param>
        /// <param name="strengthe"></param>
        /// <param name="star"></param>
        /// <returns>The artifact dasis prpperty.</returns>
		public Dictionary<HeroProperty,HeroPropertyData> ArtifactDasisPrpperty(Artifact artifact, ArtifactStrengthen strengthe,ArtifactStar star)
		{
			// Same stacking of born and star-scaled strengthen properties as ArtifactProperty,
			// without wash values, growth expansion or a Fight entry.
			Dictionary<HeroProperty,HeroPropertyData> equipCompute = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty,HeroPropertyData> intitialPro = CalculateArtifactInitialProperty(artifact);
			Dictionary<HeroProperty,HeroPropertyData> strengthePro = CalculateArtifactStrengthePro(strengthe);
			Dictionary<HeroProperty,HeroPropertyData> starPro = CalculateArtifactStarPro(strengthePro,star);
			Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for (int i = 0; i < pArray.Length; i++) {
				equipCompute.Add((HeroProperty)pArray.GetValue(i),new HeroPropertyData(0,0,0,0));
				equipCompute[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(equipCompute,intitialPro,(HeroProperty)pArray.GetValue(i));
				equipCompute[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(equipCompute,starPro,(HeroProperty)pArray.GetValue(i));
			}

			return equipCompute;
		}

		/// <summary>
		/// 神兵特殊计算力
		/// </summary>
		/// <param name="star"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		private Dictionary<HeroProperty, HeroPropertyData> CalculateArtufactSkillProperty(int SpeSkillPower,ArtifactStar star,Dictionary<HeroProperty,HeroPropertyData> data)
		{
			// With a null star row, data comes back unchanged. When SpeSkillPower is 1 the row's
			// PropID pairs add flat values and the row's SpeSkillPower is added to Fight; for
			// every non-null row SkillPower is added to Fight as well. data is changed in place
			// and also returned.
			if(star != null)
			{
				if(SpeSkillPower == 1)
				{
					if(star.PropID.Count > 0)
					{
						for(int i =0;i<star.PropID.Count;i++)
						{
							HeroPropertyData nData = new HeroPropertyData();
							if(data.ContainsKey((HeroProperty)star.PropID[i].id))
							{
								nData.ABSProperty = data[(HeroProperty)star.PropID[i].id].ABSProperty + star.PropID[i].count;
								nData.AllProperty = data[(HeroProperty)star.PropID[i].id].AllProperty + star.PropID[i].count;
								nData.PercentageProperty = data[(HeroProperty)star.PropID[i].id].PercentageProperty;
								data[(HeroProperty)star.PropID[i].id] = nData;
							}
							else
							{
								nData.ABSProperty = star.PropID[i].count;
								nData.AllProperty = star.PropID[i].count;
								data.Add((HeroProperty)star.PropID[i].id,nData);
							}
						}
					}

					if(data.ContainsKey(CommonDefine.HeroProperty.Fight))
					{
						HeroPropertyData nData = new HeroPropertyData();
						nData.AllProperty =  data[CommonDefine.HeroProperty.Fight].AllProperty + star.SpeSkillPower;
						nData.ABSProperty =  data[CommonDefine.HeroProperty.Fight].ABSProperty + star.SpeSkillPower;
						data[CommonDefine.HeroProperty.Fight] = nData;
					}
					else
					{
						HeroPropertyData nData = new HeroPropertyData();
						nData.AllProperty =  star.SpeSkillPower;
						nData.ABSProperty =  star.SpeSkillPower;
						data.Add(CommonDefine.HeroProperty.Fight,nData);
					}
				}

				if(data.ContainsKey(CommonDefine.HeroProperty.Fight))
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty =  data[CommonDefine.HeroProperty.Fight].AllProperty + star.SkillPower;
					nData.ABSProperty =  data[CommonDefine.HeroProperty.Fight].ABSProperty + star.SkillPower;
					data[CommonDefine.HeroProperty.Fight] = nData;
				}
				else
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty =  star.SkillPower;
					nData.ABSProperty =  star.SkillPower;
					data.Add(CommonDefine.HeroProperty.Fight,nData);
				}
			}
			return data;
		}

		/// <summary>
		/// 神兵基本属性
		/// </summary>
		/// <returns>The artifact property.</returns>
		/// <param name="artifact">Artifact.</param>
		private Dictionary<HeroProperty,HeroPropertyData> CalculateArtifactInitialProperty(Artifact artifact)
		{
			return CalculateHeroArtifactBasisProperty(artifact);
		}

		/// <summary>
		/// 神兵强化属性
		/// </summary>
		/// <returns>The artifact strengthe property.</returns>
		/// <param name="then">Then.</param>
		private Dictionary<HeroProperty, HeroPropertyData> CalculateArtifactStrengthePro(ArtifactStrengthen then)
		{
			// Pairs whose id is 0 are skipped; the others add flat values, with repeated ids
			// summed. A null row gives an empty table.
			Dictionary<HeroProperty, HeroPropertyData> thenPro = new Dictionary<HeroProperty, HeroPropertyData>();
			if(then != null)
			{
				if(then.Prop.Count > 0)
				{
					for(int i = 0 ; i < then.Prop.Count ; i++)
					{
						if(then.Prop[i].id != 0)
						{
							HeroPropertyData data = new HeroPropertyData();
							if(thenPro.ContainsKey((HeroProperty)then.Prop[i].id))
							{
								data.ABSProperty = thenPro[(HeroProperty)then.Prop[i].id].ABSProperty + then.Prop[i].count;
								data.AllProperty = thenPro[(HeroProperty)then.Prop[i].id].AllProperty + then.Prop[i].count;
								data.PercentageProperty = thenPro[(HeroProperty)then.Prop[i].id].PercentageProperty;
								thenPro[(HeroProperty)then.Prop[i].id] = data;
							}
							else
							{
								data.ABSProperty = then.Prop[i].count;
								data.AllProperty = then.Prop[i].count;
								thenPro.Add((HeroProperty)then.Prop[i].id,data);
							}
						}
					}
				}
			}

			return thenPro;
		}
		
		/// <summary>
		/// 神兵星级属性
		/// </summary>
		/// <returns>The artifact star property.</returns>
		/// <param name="thenPro">Then bro.</param>
		/// <param name="star">Star.</param>
		private Dictionary<HeroProperty, HeroPropertyData> CalculateArtifactStarPro(Dictionary<HeroProperty, HeroPropertyData> thenPro,ArtifactStar star)
		{
			// The dictionary copy constructor gives the result its own entries, so the scaled
			// values below do not overwrite the input table.
			Dictionary<HeroProperty, HeroPropertyData> thenPro2 = new Dictionary<HeroProperty, HeroPropertyData>(thenPro);
			if(star != null)
			{
				if(star.Id != 0)
				{
					// When a row with a non-zero Id exists, each non-zero entry's total and flat
					// part are replaced by themselves times GrowthRate / 100000, truncated.
					// Example: total 500 with GrowthRate 150000 becomes 750. Without such a row
					// the copy is returned unscaled.
					if(thenPro.Count > 0)
					{
						List<HeroProperty> lP = new List<HeroProperty>(thenPro.Keys);
						for(int i =0;i<lP.Count;i++)
						{
							if(thenPro[lP[i]].AllProperty != 0)
							{
								HeroPropertyData data = new HeroPropertyData();
								if(thenPro2.ContainsKey(lP[i]))
								{
									data.AllProperty = (int) (thenPro[lP[i]].AllProperty * (star.GrowthRate/100000f));
									data.ABSProperty = (int) (thenPro[lP[i]].ABSProperty * (star.GrowthRate/100000f));
									data.PercentageProperty = thenPro2[lP[i]].PercentageProperty;
									thenPro2[lP[i]] = data;
								}
								else
								{
									data.AllProperty = (int) (thenPro[lP[i]].AllProperty * (star.GrowthRate/100000f));
									data.ABSProperty = (int) (thenPro[lP[i]].ABSProperty * (star.GrowthRate/100000f));
									thenPro2.Add(lP[i],data);
								}
							}
						}
					}
				}
			}
			return thenPro2;
		}

		public Dictionary<HeroProperty, HeroPropertyData> CalculateArtifactWashPro(List<SanGuo.Protocol.StEquipIdCount> washPro)
		{
			// Each washed pair's dwId becomes the key and its dwCount, cast to int, a flat bonus;
			// repeated ids add up. washPro must not be null.
			Dictionary<HeroProperty, HeroPropertyData> washbro = new Dictionary<HeroProperty, HeroPropertyData>();
			if(washPro.Count > 0)
			{
				for(int  i= 0;i<washPro.Count;i++)
				{
					HeroPropertyData data = new HeroPropertyData();
					if(washbro.ContainsKey((HeroProperty)washPro[i].dwId))
					{
						data.ABSProperty = washbro[(HeroProperty)washPro[i].dwId].ABSProperty + (int)washPro[i].dwCount;
						data.AllProperty = washbro[(HeroProperty)washPro[i].dwId].AllProperty + (int)washPro[i].dwCount;
						data.PercentageProperty = washbro[(HeroProperty)washPro[i].dwId].PercentageProperty;
						washbro[(HeroProperty)washPro[i].dwId] = data;
					}
					else
					{
						data.ABSProperty = (int)washPro[i].dwCount;
						data.AllProperty = (int)washPro[i].dwCount;
						washbro.Add((HeroProperty)washPro[i].dwId,data);
					}
				}
			}
			return washbro;
		}

		#region 神器穿戴

		/// <summary>
		/// Sums the upgrade row's BaseElements pairs as flat values by id; a null row gives an
		/// empty table.
		/// </summary>
		private Dictionary<HeroProperty, HeroPropertyData> CalculateRelicsGradeProperty(RelicsUpgrade relicsUpgrade)
		{

			Dictionary<HeroProperty, HeroPropertyData> relicsProperty = new Dictionary<HeroProperty, HeroPropertyData>();
			
			if(relicsUpgrade != null)
			{
				if(relicsUpgrade.BaseElements.Count > 0)
				{
					for(int i = 0; i < relicsUpgrade.BaseElements.Count; i++)
					{
						HeroPropertyData data = new HeroPropertyData();
						
						if(relicsProperty.ContainsKey((HeroProperty)relicsUpgrade.BaseElements[i].id))
						{
							data.ABSProperty = relicsProperty[(HeroProperty)relicsUpgrade.BaseElements[i].id].ABSProperty + relicsUpgrade.BaseElements[i].count;
							data.AllProperty = relicsProperty[(HeroProperty)relicsUpgrade.BaseElements[i].id].AllProperty + relicsUpgrade.BaseElements[i].count;
							data.PercentageProperty = relicsProperty[(HeroProperty)relicsUpgrade.BaseElements[i].id].PercentageProperty;
							relicsProperty[(HeroProperty)relicsUpgrade.BaseElements[i].id] = data;
						}
						else
						{
							data.ABSProperty = relicsUpgrade.BaseElements[i].count;
							data.AllProperty = relicsUpgrade.BaseElements[i].count;
							relicsProperty.Add((HeroProperty)relicsUpgrade.BaseElements[i].id,data);
						}
					}
				}
			}
			return relicsProperty;
		}

		/// <summary>
		/// For each strength entry it looks up the strength row by type and level and adds the
		/// row's TotalValue pairs as flat values; entries without a row are skipped. The list must
		/// not be null.
		/// </summary>
		private Dictionary<HeroProperty, HeroPropertyData> CalculateRelicsUpgradeProperty(List<RelicsProxy.RelicsData.StrengthProperty> strengthProList)
		{
			Dictionary<HeroProperty, HeroPropertyData> relicsProperty = new Dictionary<HeroProperty, HeroPropertyData>();
			
			if(strengthProList.Count > 0)
			{
				for(int i = 0; i < strengthProList.Count; i++)
				{
					RelicsStrength strength = DBStore.instance.getRelicsStrengthbyTypeAndLevel((int)strengthProList[i].type, (int)strengthProList[i].level);
					
					if(strength != null && strength.TotalValue.Count > 0)
					{
						for(int j = 0; j < strength.TotalValue.Count; j++)
						{
							HeroPropertyData data = new HeroPropertyData();
							
							if(relicsProperty.ContainsKey((HeroProperty)strength.TotalValue[j].id))
							{
								data.ABSProperty = relicsProperty[(HeroProperty)strength.TotalValue[j].id].ABSProperty + strength.TotalValue[j].count;
								data.AllProperty = relicsProperty[(HeroProperty)strength.TotalValue[j].id].AllProperty + strength.TotalValue[j].count;
								data.PercentageProperty = relicsProperty[(HeroProperty)strength.TotalValue[j].id].PercentageProperty;
								relicsProperty[(HeroProperty)strength.TotalValue[j].id] = data;
							}
							else
							{
								data.ABSProperty = strength.TotalValue[j].count;
								data.AllProperty = strength.TotalValue[j].count;
								relicsProperty.Add((HeroProperty)strength.TotalValue[j].id,data);
							}
						}
					}
				}
			}
			return relicsProperty;
		}

		/// <summary>
		/// Adds the two tables field by field for every enum value, leaving out keys neither has
		/// and dropping HeroPercentageProperty, then finishes Fight with CalculateHeroBasisFight
		/// over the merged table. Either argument may be null.
		/// </summary>
		public Dictionary<HeroProperty, HeroPropertyData> CalculateRelicsProperty(Dictionary<HeroProperty,HeroPropertyData> upgradeData, Dictionary<HeroProperty,HeroPropertyData> gradeData)
		{
			Dictionary<HeroProperty,HeroPropertyData> showProerty = new Dictionary<HeroProperty, HeroPropertyData>();
			Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for (int i = 0; i < pArray.Length; i++) {
				HeroPropertyData data = new HeroPropertyData();

				if(upgradeData != null && upgradeData.ContainsKey((HeroProperty)pArray.GetValue(i)))
				{
					if(showProerty.ContainsKey((HeroProperty)pArray.GetValue(i)))
					{
						data.ABSProperty = showProerty[(HeroProperty)pArray.GetValue(i)].ABSProperty + upgradeData[(HeroProperty)pArray.GetValue(i)].ABSProperty;
						data.AllProperty = showProerty[(HeroProperty)pArray.GetValue(i)].AllProperty + upgradeData[(HeroProperty)pArray.GetValue(i)].AllProperty;
						data.PercentageProperty = showProerty[(HeroProperty)pArray.GetValue(i)].PercentageProperty + upgradeData[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
						showProerty[(HeroProperty)pArray.GetValue(i)] = data;
					}
					else
					{
						data.ABSProperty = upgradeData[(HeroProperty)pArray.GetValue(i)].ABSProperty;
						data.AllProperty = upgradeData[(HeroProperty)pArray.GetValue(i)].AllProperty;
						data.PercentageProperty = upgradeData[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
						showProerty.Add((HeroProperty)pArray.GetValue(i),data);
					}
				}
				if(gradeData != null && gradeData.ContainsKey((HeroProperty)pArray.GetValue(i)))
				{
					data = new HeroPropertyData();
					if(showProerty.ContainsKey((HeroProperty)pArray.GetValue(i)))
					{
						data.ABSProperty = showProerty[(HeroProperty)pArray.GetValue(i)].ABSProperty + gradeData[(HeroProperty)pArray.GetValue(i)].ABSProperty;
						data.AllProperty = showProerty[(HeroProperty)pArray.GetValue(i)].AllProperty + gradeData[(HeroProperty)pArray.GetValue(i)].AllProperty;
						data.PercentageProperty = showProerty[(HeroProperty)pArray.GetValue(i)].PercentageProperty + gradeData[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
						showProerty[(HeroProperty)pArray.GetValue(i)] = data;
					}
					else
					{
						data.ABSProperty = gradeData[(HeroProperty)pArray.GetValue(i)].ABSProperty;
						data.AllProperty = gradeData[(HeroProperty)pArray.GetValue(i)].AllProperty;
						data.PercentageProperty = gradeData[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
						showProerty.Add((HeroProperty)pArray.GetValue(i),data);
					}
				}
			}

			if(showProerty.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = showProerty[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(showProerty)[1];
				nData.ABSProperty = showProerty[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(showProerty)[0];
				showProerty[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(showProerty)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(showProerty)[0];
				showProerty.Add(CommonDefine.HeroProperty.Fight,nData);
			}
			
			return showProerty;
		}

		public Dictionary<HeroProperty, HeroPropertyData> CalculateAllRelicsProperty(RelicsUpgrade relicsUpgrade, List<RelicsProxy.RelicsData.StrengthProperty> strengthProList)
		{
			// CalculateRelicsProperty adds both tables field by field, so the order of the two
			// arguments does not change the result.
			return CalculateRelicsProperty(CalculateRelicsGradeProperty(relicsUpgrade),CalculateRelicsUpgradeProperty(strengthProList));
		}
		#endregion

		/// <summary>
		/// 所有神器加成属性
		/// </summary>
		/// <param name="relicsList">Relics list.</param>
		public Dictionary<HeroProperty ,HeroPropertyData> AllRelicsProperty(List<RelicsProxy.RelicsData> relicsList)
		{
			// Sums the NewAllProperty tables of relics whose IsOpen flag is set, skipping
			// zero-total entries. No fight is computed here, so Fight appears only if a relic
			// table carries a non-zero one.
			Dictionary<HeroProperty ,HeroPropertyData> relicP = new Dictionary<HeroProperty, HeroPropertyData>();
			if(relicsList.Count > 0)
			{
				for(int i = 0 ; i < relicsList.Count ; i++)
				{
					if(relicsList[i].IsOpen)
					{
						List<HeroProperty> key = new List<HeroProperty>(relicsList[i].NewAllProperty.Keys);
						if(key.Count > 0)
						{
							for(int j = 0 ; j < key.Count ; j++)
							{
								if(relicsList[i].NewAllProperty[key[j]].AllProperty != 0)
								{
									HeroPropertyData nData = new HeroPropertyData();
									if(relicP.ContainsKey(key[j]))
									{
										nData.ABSProperty = relicP[key[j]].ABSProperty + relicsList[i].NewAllProperty[key[j]].ABSProperty;
										nData.AllProperty = relicP[key[j]].AllProperty + relicsList[i].NewAllProperty[key[j]].AllProperty;
										nData.PercentageProperty = relicP[key[j]].PercentageProperty + relicsList[i].NewAllProperty[key[j]].PercentageProperty;
										relicP[key[j]] = nData;
									}
									else
									{
										nData.ABSProperty = relicsList[i].NewAllProperty[key[j]].ABSProperty;
										nData.AllProperty = relicsList[i].NewAllProperty[key[j]].AllProperty;
										nData.PercentageProperty = relicsList[i].NewAllProperty[key[j]].PercentageProperty;
										relicP.Add(key[j],nData);
									}
								}
							}
						}
					}
				}
			}
			return relicP;
		}

		/// <summary>
		/// 天赋天资属性
		/// </summary>
		/// <returns>The talent property.</returns>
		/// <param name="talentDB">Talent D.</param>
		public Dictionary<HeroProperty, HeroPropertyData> HeroTalentProperty(SanGuo.DB.Talent talentDB)
		{
			// Adds the talent row's TalentProp pairs as flat values, then raises Fight by
			// CalculateHeroBasisFight of the table; a null row still yields a table holding that
			// Fight entry.
			Dictionary<HeroProperty, HeroPropertyData> talentP = new Dictionary<HeroProperty, HeroPropertyData>();
			if(talentDB != null)
			{
				if(talentDB.TalentProp.Count > 0)
				{
					for(int i=0; i<talentDB.TalentProp.Count; i++)
					{
						HeroPropertyData data = new HeroPropertyData();
						if(talentP.ContainsKey((HeroProperty)talentDB.TalentProp[i].id))
						{
							data.ABSProperty = talentP[(HeroProperty)talentDB.TalentProp[i].id].ABSProperty + talentDB.TalentProp[i].count;
							data.AllProperty = talentP[(HeroProperty)talentDB.TalentProp[i].id].AllProperty + talentDB.TalentProp[i].count;
							data.PercentageProperty = talentP[(HeroProperty)talentDB.TalentProp[i].id].PercentageProperty;
							talentP[(HeroProperty)talentDB.TalentProp[i].id] = data;
						}
						else
						{
							data.ABSProperty = talentDB.TalentProp[i].count;
							data.AllProperty = talentDB.TalentProp[i].count;
							talentP.Add((HeroProperty)talentDB.TalentProp[i].id,data);
						}
					}
				}
			}

			if(talentP.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = talentP[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(talentP)[1];
				nData.ABSProperty = talentP[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(talentP)[0];
				talentP[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(talentP)[1];
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(talentP)[0];
				talentP.Add(CommonDefine.HeroProperty.Fight,nData);
			}

			return talentP;
		}

		/// <summary>
		/// 天赋技能属性
		/// </summary>
		/// <returns>The talent skill property.</returns>
		/// <param name="talentSkillList">Talent skill list.</param>
		public Dictionary<HeroProperty, HeroPropertyData> HeroTalentSkillProperty(List<TalentSkillData> talentSkillList)
		{
			// For each open talent skill it looks up the skill row, adds Absolute pairs as flat
			// values and Percent pairs as percentages only, without boosting the total as
			// SkillProperty does, then adds the row's SkillPower to Fight. Closed skills and
			// missing rows add nothing.
			Dictionary<HeroProperty,HeroPropertyData> talentSkill = new Dictionary<HeroProperty, HeroPropertyData>();
			if(talentSkillList.Count > 0)
			{
				for(int i=0;i<talentSkillList.Count;i++)
				{
					if(talentSkillList[i].skillOpen)
					{
						SanGuo.DB.TalentSkill skill = DBStore.instance.getTalentSkill(talentSkillList[i].skillID);
						if(skill != null)
						{
							if(skill.Absolute.Count > 0)
							{
								for(int j=0;j<skill.Absolute.Count;j++)
								{
									HeroPropertyData data = new HeroPropertyData();
									if(talentSkill.ContainsKey((HeroProperty)skill.Absolute[j].id))
									{
										data.ABSProperty = talentSkill[(HeroProperty)skill.Absolute[j].id].ABSProperty + skill.Absolute[j].count;
										data.AllProperty = talentSkill[(HeroProperty)skill.Absolute[j].id].AllProperty + skill.Absolute[j].count;
										data.PercentageProperty = talentSkill[(HeroProperty)skill.Absolute[j].id].PercentageProperty;
										talentSkill[(HeroProperty)skill.Absolute[j].id] = data;
									}
									else
									{
										data.ABSProperty = skill.Absolute[j].count;
										data.AllProperty = skill.Absolute[j].count;
										talentSkill.Add((HeroProperty)skill.Absolute[j].id,data);
									}
								}
							}
							if(skill.Percent.Count > 0)
							{
								for(int j=0;j<skill.Percent.Count;j++)
								{
									HeroPropertyData data = new HeroPropertyData();
									if(talentSkill.ContainsKey((HeroProperty)skill.Percent[j].id))
									{
										data.ABSProperty = talentSkill[(HeroProperty)skill.Percent[j].id].ABSProperty;
										data.AllProperty = talentSkill[(HeroProperty)skill.Percent[j].id].AllProperty;
										data.PercentageProperty = talentSkill[(HeroProperty)skill.Percent[j].id].PercentageProperty + skill.Percent[j].count;
										talentSkill[(HeroProperty)skill.Percent[j].id] = data;
									}
									else
									{
										data.PercentageProperty = skill.Percent[j].count;
										talentSkill.Add((HeroProperty)skill.Percent[j].id,data);
									}
								}
							}
							if(talentSkill.ContainsKey(CommonDefine.HeroProperty.Fight))
							{
								HeroPropertyData nData = new HeroPropertyData();
								nData.ABSProperty = talentSkill[CommonDefine.HeroProperty.Fight].ABSProperty + skill.SkillPower;
								nData.AllProperty = talentSkill[CommonDefine.HeroProperty.Fight].AllProperty + skill.SkillPower;
								talentSkill[CommonDefine.HeroProperty.Fight] = nData;
							}
							else
							{
								HeroPropertyData nData = new HeroPropertyData();
								nData.ABSProperty = skill.SkillPower;
								nData.AllProperty =  skill.SkillPower;
								talentSkill.Add(CommonDefine.HeroProperty.Fight,nData);
							}
						}
					}
				}
			}
			return talentSkill;
		}

		/// <summary>
		/// 计算天赋天资和天赋技能属性
		/// </summary>
		/// <param name="talentDB"></param>
		/// <param name="talentSkillList"></param>
		/// <returns></returns>
		public Dictionary<HeroProperty ,HeroPropertyData> AllHeroTalentProperty(SanGuo.DB.Talent talentDB, List<TalentSkillData> talentSkillList)
		{
			// Stacks the talent table and the talent-skill table for every enum value; the result
			// has an entry for each HeroProperty and, through AccumulationProperty, no
			// hero-percentage.
			Dictionary<HeroProperty, HeroPropertyData> talentP = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty, HeroPropertyData> talentProP = HeroTalentProperty(talentDB);
			Dictionary<HeroProperty, HeroPropertyData> talentSkillP = HeroTalentSkillProperty(talentSkillList);
			Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for (int i = 0; i < pArray.Length; i++) {
				talentP.Add((HeroProperty)pArray.GetValue(i),new HeroPropertyData(0,0,0,0));
				talentP[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(talentP,talentProP,(HeroProperty)pArray.GetValue(i));
				talentP[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(talentP,talentSkillP,(HeroProperty)pArray.GetValue(i));
			}

			return talentP;
		}

		public Dictionary<HeroProperty, HeroPropertyData> CalculateAllHeroTalentAndAwakeProperty(Dictionary<HeroProperty, HeroPropertyData> talentData, Dictionary<HeroProperty, HeroPropertyData> awakeData)
		{
			// Stacks the talent and awake tables for every enum value in the same way; either may
			// be null and then adds nothing.
			Dictionary<HeroProperty, HeroPropertyData> returnData = new Dictionary<HeroProperty, HeroPropertyData>();

			Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for (int i = 0; i < pArray.Length; i++) {
				returnData.Add((HeroProperty)pArray.GetValue(i),new HeroPropertyData(0,0,0,0));
				returnData[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(returnData,talentData,(HeroProperty)pArray.GetValue(i));
				returnData[(HeroProperty)pArray.GetValue(i)] = AccumulationProperty(returnData,awakeData,(HeroProperty)pArray.GetValue(i));
			}

			return returnData;
		}

		/// <summary>
		/// 计算觉醒加成属性
		/// </summary>
		/// <param name="awake"></param>
		public Dictionary<HeroProperty,HeroPropertyData> HeroAwakeProperty(SanGuo.DB.Awake awake)
		{
			// Absolute pairs add flat values, Percent pairs add percentages without touching
			// totals, and the row's SkillPower is added to Fight. A null row gives an empty table
			// with no Fight entry.
			Dictionary<HeroProperty, HeroPropertyData> awakeP = new Dictionary<HeroProperty, HeroPropertyData>();
			if(awake != null)
			{
				if(awake.Absolute.Count > 0)
				{
					for(int i =0;i<awake.Absolute.Count;i++)
					{
						HeroPropertyData data = new HeroPropertyData();
						if(awakeP.ContainsKey((HeroProperty)awake.Absolute[i].id))
						{
							data.ABSProperty = awakeP[(HeroProperty)awake.Absolute[i].id].ABSProperty + awake.Absolute[i].count;
							data.AllProperty = awakeP[(HeroProperty)awake.Absolute[i].id].AllProperty + awake.Absolute[i].count;
							data.PercentageProperty = awakeP[(HeroProperty)awake.Absolute[i].id].PercentageProperty;
							awakeP[(HeroProperty)awake.Absolute[i].id] = data;
						}
						else
						{
							data.ABSProperty = awake.Absolute[i].count;
							data.AllProperty = awake.Absolute[i].count;
							awakeP.Add((HeroProperty)awake.Absolute[i].id,data);
						}
					}
				}
				if(awake.Percent.Count > 0)
				{
					for(int i =0;i<awake.Percent.Count;i++)
					{
						HeroPropertyData data = new HeroPropertyData();
						if(awakeP.ContainsKey((HeroProperty)awake.Percent[i].id))
						{
							data.ABSProperty = awakeP[(HeroProperty)awake.Percent[i].id].ABSProperty;
							data.AllProperty = awakeP[(HeroProperty)awake.Percent[i].id].AllProperty;
							data.PercentageProperty = awakeP[(HeroProperty)awake.Percent[i].id].PercentageProperty + awake.Percent[i].count;
							awakeP[(HeroProperty)awake.Percent[i].id] = data;
						}
						else
						{
							data.PercentageProperty = awake.Percent[i].count;
							awakeP.Add((HeroProperty)awake.Percent[i].id,data);
						}
					}
				}
				if(awakeP.ContainsKey(CommonDefine.HeroProperty.Fight))
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.ABSProperty = awakeP[CommonDefine.HeroProperty.Fight].ABSProperty + awake.SkillPower;
					nData.AllProperty = awakeP[CommonDefine.HeroProperty.Fight].AllProperty + awake.SkillPower;
					awakeP[CommonDefine.HeroProperty.Fight] = nData;
				}
				else
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.ABSProperty = awake.SkillPower;
					nData.AllProperty =  awake.SkillPower;
					awakeP.Add(CommonDefine.HeroProperty.Fight,nData);
				}
			}


			return awakeP;
		}

		/// <summary>
		/// 宝物计算计算属性
		/// </summary>
		/// <returns>The treasure property.</returns>
		/// <param name="bProerty">Treasure properties.</param>
		/// <param name="grade">Treasure level.</param>
		public Dictionary<HeroProperty,HeroPropertyData> AllTreasureProperty(Dictionary<CommonDefine.HeroProperty,uint>bProerty,TreasureLevel grade)
		{
			// Turns the treasure values into flat int entries, then sets Fight to any stored Fight
			// plus CalculateHeroBasisFight of the table plus grade.SkillPower; grade must not be
			// null.
			Dictionary<HeroProperty,HeroPropertyData> treasureData = new Dictionary<HeroProperty, HeroPropertyData>();

			List<CommonDefine.HeroProperty> key = new List<HeroProperty>(bProerty.Keys);

			if(key.Count > 0)
			{
				for(int i =0;i<key.Count ; i++)
				{
					HeroPropertyData data = new HeroPropertyData();
					if(treasureData.ContainsKey(key[i]))
					{
						data = treasureData[key[i]];
						data.ABSProperty += (int)bProerty[key[i]];
						data.AllProperty += (int)bProerty[key[i]];
						treasureData[key[i]] = data;
					}
					else
					{
						data.ABSProperty = (int)bProerty[key[i]];
						data.AllProperty = (int)bProerty[key[i]];
						treasureData.Add(key[i],data);
					}
				}
			}

			if(treasureData.ContainsKey(CommonDefine.HeroProperty.Fight))
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty = treasureData[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(treasureData)[1] + grade.SkillPower;
				nData.ABSProperty = treasureData[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(treasureData)[0] + grade.SkillPower;
				treasureData[CommonDefine.HeroProperty.Fight] = nData;
			}
			else
			{
				HeroPropertyData nData = new HeroPropertyData();
				nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(treasureData)[1] + grade.SkillPower;
				nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(treasureData)[0] + grade.SkillPower;
				treasureData.Add(CommonDefine.HeroProperty.Fight,nData);
			}

			return treasureData;
		}

		/// <summary>
		/// 计算成长属性
		/// </summary>
		/// <param name="data">数据结构</param>
		/// <param name="level">当前英雄的lv</param>
		private void CalculatePrpopertyGrow(Dictionary<HeroProperty,HeroPropertyData> data,int level)
		{
			// For each growth key present, adds HeroBasisPropertyGrow(main stat, level, growth
			// total) to the matching main stat's total and flat part, creating the stat when
			// absent; the growth entries themselves stay in the table. Example: HPGrowth total 30
			// at level 50 with an HP base Value of 4 adds (int)(30 × 4 × 50) = 6000 to HP.
			if(data.ContainsKey(CommonDefine.HeroProperty.HPGrowth))
			{
				HeroPropertyData property = new HeroPropertyData();
				if(data.ContainsKey(CommonDefine.HeroProperty.HP))
				{
					property.AllProperty = data[CommonDefine.HeroProperty.HP].AllProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,data[CommonDefine.HeroProperty.HPGrowth].AllProperty);
					property.ABSProperty = data[CommonDefine.HeroProperty.HP].ABSProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,data[CommonDefine.HeroProperty.HPGrowth].AllProperty);
					property.PercentageProperty = data[CommonDefine.HeroProperty.HP].PercentageProperty;
					data[CommonDefine.HeroProperty.HP] = property;
				}
				else
				{
					property.AllProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,data[CommonDefine.HeroProperty.HPGrowth].AllProperty);
					property.ABSProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.HP,level,data[CommonDefine.HeroProperty.HPGrowth].AllProperty);
					data.Add(CommonDefine.HeroProperty.HP,property);
				}
			}
			if(data.ContainsKey(CommonDefine.HeroProperty.ATKGrowth))
			{
				HeroPropertyData property = new HeroPropertyData();
				if(data.ContainsKey(CommonDefine.HeroProperty.Atk))
				{
					property.AllProperty = data[CommonDefine.HeroProperty.Atk].AllProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,data[CommonDefine.HeroProperty.ATKGrowth].AllProperty);
					property.ABSProperty = data[CommonDefine.HeroProperty.Atk].ABSProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,data[CommonDefine.HeroProperty.ATKGrowth].AllProperty);
					property.PercentageProperty = data[CommonDefine.HeroProperty.Atk].PercentageProperty;
					data[CommonDefine.HeroProperty.Atk] = property;
				}
				else
				{
					property.AllProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,data[CommonDefine.HeroProperty.ATKGrowth].AllProperty);
					property.ABSProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.Atk,level,data[CommonDefine.HeroProperty.ATKGrowth].AllProperty);
					data.Add(CommonDefine.HeroProperty.Atk,property);
				}
			}
			if(data.ContainsKey(CommonDefine.HeroProperty.DEFGrowth))
			{
				HeroPropertyData property = new HeroPropertyData();
				if(data.ContainsKey(CommonDefine.HeroProperty.DEF))
				{
					property.AllProperty = data[CommonDefine.HeroProperty.DEF].AllProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,data[CommonDefine.HeroProperty.DEFGrowth].AllProperty);
					property.ABSProperty = data[CommonDefine.HeroProperty.DEF].ABSProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,data[CommonDefine.HeroProperty.DEFGrowth].AllProperty);
					property.PercentageProperty = data[CommonDefine.HeroProperty.DEF].PercentageProperty;
					data[CommonDefine.HeroProperty.DEF] = property;
				}
				else
				{
					property.AllProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,data[CommonDefine.HeroProperty.DEFGrowth].AllProperty);
					property.ABSProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.DEF,level,data[CommonDefine.HeroProperty.DEFGrowth].AllProperty);
					data.Add(CommonDefine.HeroProperty.DEF,property);
				}
			}
			if(data.ContainsKey(CommonDefine.HeroProperty.MATKGrowth))
			{
				HeroPropertyData property = new HeroPropertyData();
				if(data.ContainsKey(CommonDefine.HeroProperty.Matk))
				{
					property.AllProperty = data[CommonDefine.HeroProperty.Matk].AllProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,data[CommonDefine.HeroProperty.MATKGrowth].AllProperty);
					property.ABSProperty = data[CommonDefine.HeroProperty.Matk].ABSProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,data[CommonDefine.HeroProperty.MATKGrowth].AllProperty);
					property.PercentageProperty = data[CommonDefine.HeroProperty.Matk].PercentageProperty;
					data[CommonDefine.HeroProperty.Matk] = property;
				}
				else
				{
					property.AllProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,data[CommonDefine.HeroProperty.MATKGrowth].AllProperty);
					property.ABSProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.Matk,level,data[CommonDefine.HeroProperty.MATKGrowth].AllProperty);
					data.Add(CommonDefine.HeroProperty.Matk,property);
				}
			}
			if(data.ContainsKey(CommonDefine.HeroProperty.MDEFGrowth))
			{
				HeroPropertyData property = new HeroPropertyData();
				if(data.ContainsKey(CommonDefine.HeroProperty.MDEF))
				{
					property.AllProperty = data[CommonDefine.HeroProperty.MDEF].AllProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,data[CommonDefine.HeroProperty.MDEFGrowth].AllProperty);
					property.ABSProperty = data[CommonDefine.HeroProperty.MDEF].ABSProperty + HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,data[CommonDefine.HeroProperty.MDEFGrowth].AllProperty);
					property.PercentageProperty = data[CommonDefine.HeroProperty.MDEF].PercentageProperty;
					data[CommonDefine.HeroProperty.MDEF] = property;
				}
				else
				{
					property.AllProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,data[CommonDefine.HeroProperty.MDEFGrowth].AllProperty);
					property.ABSProperty = HeroBasisPropertyGrow(CommonDefine.HeroProperty.MDEF,level,data[CommonDefine.HeroProperty.MDEFGrowth].AllProperty);
					data.Add(CommonDefine.HeroProperty.MDEF,property);
				}
			}
		}
		/// <summary>
		/// 成长属性
		/// </summary>
		/// <returns>The bases property grow.</returns>
		/// <param name="id">属性</param>
		/// <param name="level">当前等级</param>
		/// <param name="growValue">成长值</param>
		private int HeroBasisPropertyGrow(CommonDefine.HeroProperty id,int level,int growValue)
		{
			// Chooses hero-base row 1, 2, 3, 4 or 5 for HP, Atk, DEF, Matk or MDEF and returns
			// HeroBasisGrow with that row's Value as the factor; a missing row uses a factor of 0
			// and any other stat returns 0. Each row is fetched twice, once for the null check and
			// once for the value.
			switch (id)
			{
				case CommonDefine.HeroProperty.HP:
					if(DBStore.instance.getHeroBase(1) != null)
					{
						return HeroBasisGrow(level,growValue,DBStore.instance.getHeroBase(1).Value);
					}
					else
					{
						return HeroBasisGrow(level,growValue,0);
					}

				case CommonDefine.HeroProperty.Atk:
					if(DBStore.instance.getHeroBase(2) != null)
					{
						return HeroBasisGrow(level,growValue,DBStore.instance.getHeroBase(2).Value);
					}
					else
					{
						return HeroBasisGrow(level,growValue,0);
					}
				case CommonDefine.HeroProperty.DEF:
					if(DBStore.instance.getHeroBase(3) != null)
					{
						return HeroBasisGrow(level,growValue,DBStore.instance.getHeroBase(3).Value);
					}
					else
					{
						return HeroBasisGrow(level,growValue,0);
					}

				case CommonDefine.HeroProperty.Matk:
					if(DBStore.instance.getHeroBase(4) != null)
					{
						return HeroBasisGrow(level,growValue,DBStore.instance.getHeroBase(4).Value);
					}
					else
					{
						return HeroBasisGrow(level,growValue,0);
					}

				case CommonDefine.HeroProperty.MDEF:
					if(DBStore.instance.getHeroBase(5) != null)
					{
						return HeroBasisGrow(level,growValue,DBStore.instance.getHeroBase(5).Value);
					}
					else
					{
						return HeroBasisGrow(level,growValue,0);
					}
				default: return 0;
			}
		}

		/// <summary>
		/// Base value plus level growth. Example: value 500, level 10, growth 3 and factor 2 give
		/// 500 + 60 = 560.
		/// </summary>
		private int HeroBasisProperty(int value, int lv,int growValue,float commandValue)
		{
			int result = 0;
			result = HeroBasisGrow(lv,growValue,commandValue) + value;
			return result;
		}
		
		/// <summary>
		/// Multiplies growth, factor and level in float and truncates toward zero. Example: 7 × 1.5
		/// × 30 = 315.
		/// </summary>
		private int HeroBasisGrow(int lv,int growValue,float commandValue)
		{
			return (int)(growValue*commandValue*lv);
		}

		/// <summary>
		/// Divides value by the Transformation of the level's row with integer division, so
		/// remainders are dropped; a missing row returns 0.
		/// </summary>
		private int HeroPropertyLevel(int value, int level)
		{
			PropTransformation trans = DBStore.instance.getPropTransformation(level);
			if(trans != null)
			{
				return value/trans.Transformation;
			}
			return 0;
		}

		/// <summary>
		/// 计算英雄的基础属性
		/// </summary>
		/// <returns>The hero basis property.</returns>
		/// <param name="hero">Hero.</param>
		private Dictionary<HeroProperty,HeroPropertyData> CalculateHeroBasisProperty(SanGuo.DB.Hero hero)
		{
			// Copies fifteen stats from the hero row as flat values with zero percentages; growth
			// keys and Fight are not set here.
			Dictionary<HeroProperty,HeroPropertyData> ex = new Dictionary<HeroProperty, HeroPropertyData>();
			ex.Add(CommonDefine.HeroProperty.Anger,new HeroPropertyData(hero.Anger,hero.Anger,0,0));
			ex.Add(CommonDefine.HeroProperty.HP,new HeroPropertyData(hero.HP,hero.HP,0,0));
			ex.Add(CommonDefine.HeroProperty.Atk,new HeroPropertyData(hero.Atk,hero.Atk,0,0));
			ex.Add(CommonDefine.HeroProperty.Matk,new HeroPropertyData(hero.Matk,hero.Matk,0,0));
			ex.Add(CommonDefine.HeroProperty.DEF,new HeroPropertyData(hero.DEF,hero.DEF,0,0));
			ex.Add(CommonDefine.HeroProperty.MDEF,new HeroPropertyData(hero.MDEF,hero.MDEF,0,0));
			ex.Add(CommonDefine.HeroProperty.Speed,new HeroPropertyData(hero.Speed,hero.Speed,0,0));
			ex.Add(CommonDefine.HeroProperty.Hit,new HeroPropertyData(hero.Hit,hero.Hit,0,0));
			ex.Add(CommonDefine.HeroProperty.Duck,new HeroPropertyData(hero.Duck,hero.Duck,0,0));
			ex.Add(CommonDefine.HeroProperty.Crit,new HeroPropertyData(hero.Crit,hero.Crit,0,0));
			ex.Add(CommonDefine.HeroProperty.CounterCrit,new HeroPropertyData(hero.CounterCrit,hero.CounterCrit,0,0));
			ex.Add(CommonDefine.HeroProperty.CounterATK,new HeroPropertyData(hero.CounterATK,hero.CounterATK,0,0));
			ex.Add(CommonDefine.HeroProperty.DCounterATK,new HeroPropertyData(hero.DCounterATK,hero.DCounterATK,0,0));
			ex.Add(CommonDefine.HeroProperty.Parry,new HeroPropertyData(hero.Parry,hero.Parry,0,0));
			ex.Add(CommonDefine.HeroProperty.DParry,new HeroPropertyData(hero.DParry,hero.DParry,0,0));
			return ex;
		}

		private Dictionary<HeroProperty,HeroPropertyData> CalculateHeroArtifactBasisProperty(Artifact artifact)
		{
			// Adds the artifact's BornProperty pairs as flat values, summing repeated ids; a null
			// artifact gives an empty table.
			Dictionary<HeroProperty, HeroPropertyData> prop = new Dictionary<HeroProperty, HeroPropertyData>();
			if(artifact != null)
			{
				if(artifact.BornProperty.Count > 0)
				{
					for(int i=0;i<artifact.BornProperty.Count;i++)
					{
						HeroPropertyData data = new HeroPropertyData();
						if(prop.ContainsKey((HeroProperty)artifact.BornProperty[i].id))
						{
							data.AllProperty = prop[(HeroProperty)artifact.BornProperty[i].id].AllProperty + artifact.BornProperty[i].count;
							data.ABSProperty = prop[(HeroProperty)artifact.BornProperty[i].id].ABSProperty + artifact.BornProperty[i].count;
							data.PercentageProperty = prop[(HeroProperty)artifact.BornProperty[i].id].PercentageProperty;
							prop[(HeroProperty)artifact.BornProperty[i].id] = data;
						}
						else
						{
							data.AllProperty = artifact.BornProperty[i].count;
							data.ABSProperty = artifact.BornProperty[i].count;
							prop.Add((HeroProperty)artifact.BornProperty[i].id,data);
						}
					}
				}
			}
			return prop;
		}

		/// <summary>
		/// 将声望、团队、任命属性汇总一起
		/// </summary>
		public Dictionary<HeroProperty, HeroPropertyData> CalculateHeroOffice(int Perstigelevel,int heroLevel, List<HeroOfficeProxy.OfficeData.OfficeBasic> office,int heroID)
		{
			// Combines three office sources for every enum value: the prestige table for the given
			// level, the team tables of every office added together, and the appointment tables of
			// the offices whose hero id equals heroID. All four fields, HeroPercentageProperty
			// included, are summed, and the result has an entry for each HeroProperty. office must
			// not be null.
			Dictionary<HeroProperty , HeroPropertyData> ex = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty ,HeroPropertyData> eID = CalculateHeroOfficePrestige(Perstigelevel,heroLevel);
			Dictionary<HeroProperty ,HeroPropertyData> office1LV = new Dictionary<HeroProperty, HeroPropertyData>();
			Dictionary<HeroProperty ,HeroPropertyData> office2LV = new Dictionary<HeroProperty, HeroPropertyData>();
			if(office.Count > 0)
			{
				for(int i = 0; i < office.Count; i++)
				{
					// A fresh dictionary per office keeps each office's Fight recomputation
					// separate, so the summed team Fight is the sum of the per-office fights.
					Dictionary<HeroProperty ,HeroPropertyData> teamLV = CalculateHeroOfficeTeam(new Dictionary<HeroProperty, HeroPropertyData>(),office[i].GetOfficID,office[i].GetOfficLv,heroLevel);
					foreach(KeyValuePair<HeroProperty, HeroPropertyData> pair in teamLV)
					{
						HeroPropertyData sum = office1LV.ContainsKey(pair.Key) ? office1LV[pair.Key] : new HeroPropertyData();
						sum.ABSProperty += pair.Value.ABSProperty;
						sum.AllProperty += pair.Value.AllProperty;
						sum.HeroPercentageProperty += pair.Value.HeroPercentageProperty;
						sum.PercentageProperty += pair.Value.PercentageProperty;
						office1LV[pair.Key] = sum;
					}
					if(office[i].GetOfficHeroId == heroID)
					{
						// office2LV is passed in and returned, so appointments accumulate in one
						// table; each call sets its Fight from the whole accumulated table rather
						// than adding to it.
						office2LV = CalculateHeroOfficeAppoint(office2LV,office[i].GetOfficID,office[i].GetOfficLv,heroLevel);
					}
				}
			}

			Type pType = typeof(HeroProperty);
			Array pArray = Enum.GetValues(pType);
			for(int i = 0; i < pArray.Length ; i++)
			{
				HeroPropertyData data = new HeroPropertyData();
				if(eID.ContainsKey((HeroProperty)pArray.GetValue(i)))
				{
					data.ABSProperty += eID[(HeroProperty)pArray.GetValue(i)].ABSProperty;
					data.AllProperty += eID[(HeroProperty)pArray.GetValue(i)].AllProperty;
					data.HeroPercentageProperty += eID[(HeroProperty)pArray.GetValue(i)].HeroPercentageProperty;
					data.PercentageProperty += eID[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
				}
				if(office1LV.ContainsKey((HeroProperty)pArray.GetValue(i)))
				{
					data.ABSProperty += office1LV[(HeroProperty)pArray.GetValue(i)].ABSProperty;
					data.AllProperty += office1LV[(HeroProperty)pArray.GetValue(i)].AllProperty;
					data.HeroPercentageProperty += office1LV[(HeroProperty)pArray.GetValue(i)].HeroPercentageProperty;
					data.PercentageProperty += office1LV[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
				}

				if(office2LV.ContainsKey((HeroProperty)pArray.GetValue(i)))
				{
					data.ABSProperty += office2LV[(HeroProperty)pArray.GetValue(i)].ABSProperty;
					data.AllProperty += office2LV[(HeroProperty)pArray.GetValue(i)].AllProperty;
					data.HeroPercentageProperty += office2LV[(HeroProperty)pArray.GetValue(i)].HeroPercentageProperty;
					data.PercentageProperty += office2LV[(HeroProperty)pArray.GetValue(i)].PercentageProperty;
				}
				ex.Add((HeroProperty)pArray.GetValue(i),data);
			}
			return ex;
		}

		/// <summary>
		/// 声望属性
		/// </summary>
		/// <returns>The hero office prestige.</returns>
		/// <param name="level">Level.</param>
		public Dictionary<HeroProperty, HeroPropertyData> CalculateHeroOfficePrestige(int level, int heroLevel)
		{
			// Value pairs add flat amounts, Percent pairs add a percentage and boost the current
			// total, BasePercent pairs raise HeroPercentageProperty; growth keys are then expanded
			// at heroLevel and Fight raised by CalculateHeroBasisFight. An unknown level gives an
			// empty table with no Fight entry.
			Dictionary<HeroProperty ,HeroPropertyData> ex = new Dictionary<HeroProperty, HeroPropertyData>();
			OfficePrestigeLevel office = DBStore.instance.getOfficePrestigeLevel(level);
			if(office != null)
			{
				if(office.Value.Count > 0)
				{
					for(int i = 0 ; i < office.Value.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(ex.ContainsKey((HeroProperty)office.Value[i].id))
						{
							nData.ABSProperty = ex[(HeroProperty)office.Value[i].id].ABSProperty + office.Value[i].count;
							nData.AllProperty = ex[(HeroProperty)office.Value[i].id].AllProperty + office.Value[i].count;
							nData.PercentageProperty = ex[(HeroProperty)office.Value[i].id].PercentageProperty;
							nData.HeroPercentageProperty = ex[(HeroProperty)office.Value[i].id].HeroPercentageProperty;
							ex[(HeroProperty)office.Value[i].id] = nData;
						}
						else
						{
							nData.ABSProperty = office.Value[i].count;
							nData.AllProperty = office.Value[i].count;
							ex.Add((HeroProperty)office.Value[i].id , nData);
						}
					}
				}
				if(office.Percent.Count > 0)
				{
					for(int i = 0 ; i < office.Percent.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(ex.ContainsKey((HeroProperty)office.Percent[i].id))
						{
							nData.ABSProperty = ex[(HeroProperty)office.Percent[i].id].ABSProperty;
							nData.AllProperty = ex[(HeroProperty)office.Percent[i].id].AllProperty + (PercentProperty(ex[(HeroProperty)office.Percent[i].id].AllProperty,office.Percent[i].count));
							nData.PercentageProperty = ex[(HeroProperty)office.Percent[i].id].PercentageProperty + office.Percent[i].count;
							nData.HeroPercentageProperty = ex[(HeroProperty)office.Percent[i].id].HeroPercentageProperty ;
							ex[(HeroProperty)office.Percent[i].id] = nData;
						}
						else
						{
							nData.PercentageProperty = office.Percent[i].count;
							ex.Add((HeroProperty)office.Percent[i].id , nData);
						}
					}
				}
				if(office.BasePercent.Count > 0)
				{
					for(int i = 0 ; i < office.BasePercent.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(ex.ContainsKey((HeroProperty)office.BasePercent[i].id))
						{
							nData.ABSProperty = ex[(HeroProperty)office.BasePercent[i].id].ABSProperty ;
							nData.AllProperty = ex[(HeroProperty)office.BasePercent[i].id].AllProperty;
							nData.PercentageProperty = ex[(HeroProperty)office.BasePercent[i].id].PercentageProperty;
							nData.HeroPercentageProperty = ex[(HeroProperty)office.BasePercent[i].id].HeroPercentageProperty + office.BasePercent[i].count;
							ex[(HeroProperty)office.BasePercent[i].id] = nData;
						}
						else
						{
							nData.HeroPercentageProperty = office.BasePercent[i].count;
							ex.Add((HeroProperty)office.BasePercent[i].id , nData);
						}
					}
				}
				CalculatePrpopertyGrow(ex,heroLevel);
				if(ex.ContainsKey(CommonDefine.HeroProperty.Fight))
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty =  ex[CommonDefine.HeroProperty.Fight].AllProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(ex)[1];
					nData.ABSProperty =  ex[CommonDefine.HeroProperty.Fight].ABSProperty + CalculateFight.GetInstance().CalculateHeroBasisFight(ex)[0];
					ex[CommonDefine.HeroProperty.Fight] = nData;
				}
				else
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(ex)[1];
					nData.ABSProperty =  CalculateFight.GetInstance().CalculateHeroBasisFight(ex)[0];
					ex.Add(CommonDefine.HeroProperty.Fight,nData);
				}
			}
			return ex;
		}

		/// <summary>
		/// 团队属性
		/// </summary>
		/// <returns>The hero office team.</returns>
		/// <param name="data">Data.</param>
		/// <param name="level">Level.</param>
		public Dictionary<HeroProperty , HeroPropertyData> CalculateHeroOfficeTeam(Dictionary<HeroProperty , HeroPropertyData> data,int officeID, int level, int heroLevel)
		{
			// Applies the office row's team lists to data in place and returns it, using the same
			// Value, Percent and BasePercent steps as the prestige table. Fight is set to
			// CalculateHeroBasisFight of the whole table rather than added, so an earlier Fight
			// value in data is replaced. A missing row returns data unchanged.
			Office office = DBStore.instance.getOfficebyOfficeIDAndLevel(officeID,level);
			if(office != null)
			{
				if(office.TeamValue.Count > 0)
				{
					for(int i = 0 ; i < office.TeamValue.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)office.TeamValue[i].id))
						{
							nData.ABSProperty = data[(HeroProperty)office.TeamValue[i].id].ABSProperty + office.TeamValue[i].count;
							nData.AllProperty = data[(HeroProperty)office.TeamValue[i].id].AllProperty + office.TeamValue[i].count;
							nData.PercentageProperty = data[(HeroProperty)office.TeamValue[i].id].PercentageProperty;
							nData.HeroPercentageProperty = data[(HeroProperty)office.TeamValue[i].id].HeroPercentageProperty;
							data[(HeroProperty)office.TeamValue[i].id] = nData;
						}
						else
						{
							nData.ABSProperty = office.TeamValue[i].count;
							nData.AllProperty = office.TeamValue[i].count;
							data.Add((HeroProperty)office.TeamValue[i].id , nData);
						}
					}
				}
				if(office.TeamPercent.Count > 0)
				{
					for(int i = 0 ; i < office.TeamPercent.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)office.TeamPercent[i].id))
						{
							nData.ABSProperty = data[(HeroProperty)office.TeamPercent[i].id].ABSProperty;
							nData.AllProperty = data[(HeroProperty)office.TeamPercent[i].id].AllProperty + PercentProperty(data[(HeroProperty)office.TeamPercent[i].id].AllProperty,office.TeamPercent[i].count);
							nData.PercentageProperty = data[(HeroProperty)office.TeamPercent[i].id].PercentageProperty + office.TeamPercent[i].count;
							nData.HeroPercentageProperty = data[(HeroProperty)office.TeamPercent[i].id].HeroPercentageProperty ;
							data[(HeroProperty)office.TeamPercent[i].id] = nData;

						}
						else
						{
							nData.PercentageProperty = office.TeamPercent[i].count;
							data.Add((HeroProperty)office.TeamPercent[i].id , nData);
						}
					}
				}
				if(office.TeamBasePercent.Count > 0)
				{
					for(int i = 0 ; i < office.TeamBasePercent.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)office.TeamBasePercent[i].id))
						{
							nData.ABSProperty = data[(HeroProperty)office.TeamBasePercent[i].id].ABSProperty ;
							nData.AllProperty = data[(HeroProperty)office.TeamBasePercent[i].id].AllProperty;
							nData.PercentageProperty = data[(HeroProperty)office.TeamBasePercent[i].id].PercentageProperty;
							nData.HeroPercentageProperty = data[(HeroProperty)office.TeamBasePercent[i].id].HeroPercentageProperty + office.TeamBasePercent[i].count;
							data[(HeroProperty)office.TeamBasePercent[i].id] = nData;
						}
						else
						{
							nData.HeroPercentageProperty = office.TeamBasePercent[i].count;
							data.Add((HeroProperty)office.TeamBasePercent[i].id , nData);
						}
					}
				}
				// Growth expansion runs before the fight step so the expanded main stats count
				// toward the fight.
				CalculatePrpopertyGrow(data,heroLevel);
				if(data.ContainsKey(CommonDefine.HeroProperty.Fight))
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[1];
					nData.ABSProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[0];
					data[CommonDefine.HeroProperty.Fight] = nData;
				}
				else
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[1];
					nData.ABSProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[0];
					data.Add(CommonDefine.HeroProperty.Fight,nData);
				}
			}
			return data;
		}

		/// <summary>
		/// 任命
		/// </summary>
		/// <returns>The hero office appoint.</returns>
		/// <param name="data">Data.</param>
		/// <param name="level">Level.</param>
		public Dictionary<HeroProperty , HeroPropertyData> CalculateHeroOfficeAppoint(Dictionary<HeroProperty , HeroPropertyData> data,int officeID ,int level, int heroLevel)
		{
			// Applies the office row's own Value, Percent and BasePercent lists to data in place,
			// the same way CalculateHeroOfficeTeam uses the team lists, and returns it. Fight is
			// again set from the whole table, so calls that share one data table each overwrite
			// it. A missing row returns data unchanged.
			Office office = DBStore.instance.getOfficebyOfficeIDAndLevel(officeID,level);
			if(office != null)
			{
				if(office.Value.Count > 0)
				{
					for(int i = 0 ; i < office.Value.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)office.Value[i].id))
						{
							nData.ABSProperty = data[(HeroProperty)office.Value[i].id].ABSProperty + office.Value[i].count;
							nData.AllProperty = data[(HeroProperty)office.Value[i].id].AllProperty + office.Value[i].count;
							nData.PercentageProperty = data[(HeroProperty)office.Value[i].id].PercentageProperty;
							nData.HeroPercentageProperty = data[(HeroProperty)office.Value[i].id].HeroPercentageProperty;
							data[(HeroProperty)office.Value[i].id] = nData;
						}
						else
						{
							nData.ABSProperty = office.Value[i].count;
							nData.AllProperty = office.Value[i].count;
							data.Add((HeroProperty)office.Value[i].id , nData);
						}
					}
				}
				if(office.Percent.Count > 0)
				{
					for(int i = 0 ; i < office.Percent.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)office.Percent[i].id))
						{
							nData.ABSProperty = data[(HeroProperty)office.Percent[i].id].ABSProperty;
							nData.AllProperty = data[(HeroProperty)office.Percent[i].id].AllProperty + PercentProperty(data[(HeroProperty)office.Percent[i].id].AllProperty,office.Percent[i].count);
							nData.PercentageProperty = data[(HeroProperty)office.Percent[i].id].PercentageProperty + office.Percent[i].count;
							nData.HeroPercentageProperty = data[(HeroProperty)office.Percent[i].id].HeroPercentageProperty ;
							data[(HeroProperty)office.Percent[i].id] = nData;
						}
						else
						{
							nData.PercentageProperty = office.Percent[i].count;
							data.Add((HeroProperty)office.Percent[i].id , nData);
						}
					}
				}
				if(office.BasePercent.Count > 0)
				{
					for(int i = 0 ; i < office.BasePercent.Count ; i++)
					{
						HeroPropertyData nData = new HeroPropertyData();
						if(data.ContainsKey((HeroProperty)office.BasePercent[i].id))
						{
							nData.ABSProperty = data[(HeroProperty)office.BasePercent[i].id].ABSProperty ;
							nData.AllProperty = data[(HeroProperty)office.BasePercent[i].id].AllProperty;
							nData.PercentageProperty = data[(HeroProperty)office.BasePercent[i].id].PercentageProperty;
							nData.HeroPercentageProperty = data[(HeroProperty)office.BasePercent[i].id].HeroPercentageProperty + office.BasePercent[i].count;
							data[(HeroProperty)office.BasePercent[i].id] = nData;
						}
						else
						{
							nData.HeroPercentageProperty = office.BasePercent[i].count;
							data.Add((HeroProperty)office.BasePercent[i].id , nData);
						}
					}
				}
				// Growth keys are expanded at heroLevel before Fight is computed, matching the
				// order used by the team and prestige builders.
				CalculatePrpopertyGrow(data,heroLevel);
				if(data.ContainsKey(CommonDefine.HeroProperty.Fight))
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[1];
					nData.ABSProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[0];
					data[CommonDefine.HeroProperty.Fight] = nData;
				}
				else
				{
					HeroPropertyData nData = new HeroPropertyData();
					nData.AllProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[1];
					nData.ABSProperty = CalculateFight.GetInstance().CalculateHeroBasisFight(data)[0];
					data.Add(CommonDefine.HeroProperty.Fight,nData);
				}
			}
			return data;
		}
	}
}
