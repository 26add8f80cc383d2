/*
 * Fills one in-memory lookup dictionary per configuration table, and every Load method follows the
 * same sequence. Each method builds the table's file path from dbPath and empties its dictionary.
 * The shared loadFromXML flag then picks one of two routes. In the first, the path, the dictionary
 * and the matching dbStoreList list go to LoadCommon. In the second, the dbStoreList list is read
 * through LoadXMLData by bare table name, but only when it is null or empty, and GenDicFromList
 * then builds the dictionary from that list. Each method returns the boolean from whichever helper
 * ran last. Every table is keyed by int except SkillSound, which is keyed by string.
 */
using ProtoBuf;
using UnityEngine;


namespace SanGuo.DB
{
    public partial class DBStore
    {
		/// <summary>
		/// Every Load method in this class has this shape, so the steps are explained once here;
		/// the others differ only in table name, dictionary, list and record type. The method
		/// returns whatever its final helper returns, so a false from LoadCommon or GenDicFromList
		/// reaches the caller unchanged.
		/// </summary>
		public bool LoadPeakArenaAddTimesCost()
		{
			// The path joins dbPath with the table name, with no extension added here. It is used
			// only on the loadFromXML route, because the other route passes the bare table name
			// instead.
			string xmlfile = dbPath + "PeakArenaAddTimesCost";
			// Clearing comes before the branch, so both routes start from an empty dictionary. A
			// second call rebuilds the dictionary rather than adding to entries left from the
			// first call.
			mPeakArenaAddTimesCostDic.Clear();
			
			// loadFromXML is shared by every Load method, so one setting chooses the route for
			// every table loaded while it holds.
			if (loadFromXML)
			{
				// On this route LoadCommon receives the destination dictionary, the dbStoreList
				// list and the record type together, and its result is returned directly, so
				// nothing below runs.
				return LoadCommon<int, PeakArenaAddTimesCost> (xmlfile, mPeakArenaAddTimesCostDic, dbStoreList.listPeakArenaAddTimesCost, typeof(PeakArenaAddTimesCost));
			}

			// The list is read only when it is null or holds zero entries. For example, if
			// listPeakArenaAddTimesCost already holds three records from an earlier call,
			// LoadXMLData is skipped and the dictionary is rebuilt from those same three. Fresh
			// data is read only after the list has been emptied.
			if (null == dbStoreList.listPeakArenaAddTimesCost || dbStoreList.listPeakArenaAddTimesCost.Count == 0)
			{
				// LoadXMLData gets the bare table name, not the dbPath-based xmlfile, so this
				// route does not depend on dbPath at all.
				LoadXMLData<PeakArenaAddTimesCost>("PeakArenaAddTimesCost", dbStoreList.listPeakArenaAddTimesCost);
			}

			// The int type argument sets the key type and must match how mPeakArenaAddTimesCostDic
			// is declared. The record type is passed both as the generic argument and as a runtime
			// Type value.
			return GenDicFromList<int, PeakArenaAddTimesCost>(mPeakArenaAddTimesCostDic, dbStoreList.listPeakArenaAddTimesCost, typeof(PeakArenaAddTimesCost));
		}

		/// <summary>
		/// Loads PeakArenaBase into mPeakArenaBaseDic with int keys. When loadFromXML is false,
		/// listPeakArenaBase is the source, and it is read from data only if it is still null or
		/// empty.
		/// </summary>
		public bool LoadPeakArenaBase()
		{
			string xmlfile = dbPath + "PeakArenaBase";
			mPeakArenaBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PeakArenaBase> (xmlfile, mPeakArenaBaseDic, dbStoreList.listPeakArenaBase, typeof(PeakArenaBase));
			}

			if (null == dbStoreList.listPeakArenaBase || dbStoreList.listPeakArenaBase.Count == 0)
			{
				LoadXMLData<PeakArenaBase>("PeakArenaBase", dbStoreList.listPeakArenaBase);
			}

			return GenDicFromList<int, PeakArenaBase>(mPeakArenaBaseDic, dbStoreList.listPeakArenaBase, typeof(PeakArenaBase));
		}

		/// <summary>
		/// PeakArenaFormat follows the same sequence. Because the dictionary is cleared before
		/// either route runs, the older entries in mPeakArenaFormatDic are gone whether or not the
		/// load that follows succeeds.
		/// </summary>
		public bool LoadPeakArenaFormat()
		{
			string xmlfile = dbPath + "PeakArenaFormat";
			mPeakArenaFormatDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PeakArenaFormat> (xmlfile, mPeakArenaFormatDic, dbStoreList.listPeakArenaFormat, typeof(PeakArenaFormat));
			}

			if (null == dbStoreList.listPeakArenaFormat || dbStoreList.listPeakArenaFormat.Count == 0)
			{
				LoadXMLData<PeakArenaFormat>("PeakArenaFormat", dbStoreList.listPeakArenaFormat);
			}

			return GenDicFromList<int, PeakArenaFormat>(mPeakArenaFormatDic, dbStoreList.listPeakArenaFormat, typeof(PeakArenaFormat));
		}

		/// <summary>
		/// For PeakArenaMatch, a non-empty listPeakArenaMatch with loadFromXML false means no data
		/// is read at all; mPeakArenaMatchDic is rebuilt purely from the list already held.
		/// </summary>
		public bool LoadPeakArenaMatch()
		{
			string xmlfile = dbPath + "PeakArenaMatch";
			mPeakArenaMatchDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PeakArenaMatch> (xmlfile, mPeakArenaMatchDic, dbStoreList.listPeakArenaMatch, typeof(PeakArenaMatch));
			}

			if (null == dbStoreList.listPeakArenaMatch || dbStoreList.listPeakArenaMatch.Count == 0)
			{
				LoadXMLData<PeakArenaMatch>("PeakArenaMatch", dbStoreList.listPeakArenaMatch);
			}

			return GenDicFromList<int, PeakArenaMatch>(mPeakArenaMatchDic, dbStoreList.listPeakArenaMatch, typeof(PeakArenaMatch));
		}

		/// <summary>
		/// PeakArenaReward returns only the last helper's boolean, so a caller loading several
		/// tables has to check each call's result separately to spot which table failed.
		/// </summary>
		public bool LoadPeakArenaReward()
		{
			string xmlfile = dbPath + "PeakArenaReward";
			mPeakArenaRewardDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PeakArenaReward> (xmlfile, mPeakArenaRewardDic, dbStoreList.listPeakArenaReward, typeof(PeakArenaReward));
			}

			if (null == dbStoreList.listPeakArenaReward || dbStoreList.listPeakArenaReward.Count == 0)
			{
				LoadXMLData<PeakArenaReward>("PeakArenaReward", dbStoreList.listPeakArenaReward);
			}

			return GenDicFromList<int, PeakArenaReward>(mPeakArenaRewardDic, dbStoreList.listPeakArenaReward, typeof(PeakArenaReward));
		}

		/// <summary>
		/// Plot records go into mPlotDic. The dbPath suffix, the LoadXMLData name and the generic
		/// type all read Plot, and they must stay in step if the table is renamed.
		/// </summary>
		public bool LoadPlot()
		{
			string xmlfile = dbPath + "Plot";
			mPlotDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Plot> (xmlfile, mPlotDic, dbStoreList.listPlot, typeof(Plot));
			}

			if (null == dbStoreList.listPlot || dbStoreList.listPlot.Count == 0)
			{
				LoadXMLData<Plot>("Plot", dbStoreList.listPlot);
			}

			return GenDicFromList<int, Plot>(mPlotDic, dbStoreList.listPlot, typeof(Plot));
		}

		/// <summary>
		/// PlotRole fills mPlotRoleDic with int keys. The file suffix, the list and the record type
		/// are all PlotRole, so only this one table is touched.
		/// </summary>
		public bool LoadPlotRole()
		{
			string xmlfile = dbPath + "PlotRole";
			mPlotRoleDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PlotRole> (xmlfile, mPlotRoleDic, dbStoreList.listPlotRole, typeof(PlotRole));
			}

			if (null == dbStoreList.listPlotRole || dbStoreList.listPlotRole.Count == 0)
			{
				LoadXMLData<PlotRole>("PlotRole", dbStoreList.listPlotRole);
			}

			return GenDicFromList<int, PlotRole>(mPlotRoleDic, dbStoreList.listPlotRole, typeof(PlotRole));
		}

		/// <summary>
		/// Loads PowerSet. The same listPowerSet object feeds both routes, so data placed there by
		/// LoadXMLData stays in dbStoreList after this call returns.
		/// </summary>
		public bool LoadPowerSet()
		{
			string xmlfile = dbPath + "PowerSet";
			mPowerSetDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PowerSet> (xmlfile, mPowerSetDic, dbStoreList.listPowerSet, typeof(PowerSet));
			}

			if (null == dbStoreList.listPowerSet || dbStoreList.listPowerSet.Count == 0)
			{
				LoadXMLData<PowerSet>("PowerSet", dbStoreList.listPowerSet);
			}

			return GenDicFromList<int, PowerSet>(mPowerSetDic, dbStoreList.listPowerSet, typeof(PowerSet));
		}

		/// <summary>
		/// PrologueSubtitle follows the shared sequence. When this table is reloaded with
		/// loadFromXML false, the dictionary changes only if listPrologueSubtitle was altered
		/// between calls.
		/// </summary>
		public bool LoadPrologueSubtitle()
		{
			string xmlfile = dbPath + "PrologueSubtitle";
			mPrologueSubtitleDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PrologueSubtitle> (xmlfile, mPrologueSubtitleDic, dbStoreList.listPrologueSubtitle, typeof(PrologueSubtitle));
			}

			if (null == dbStoreList.listPrologueSubtitle || dbStoreList.listPrologueSubtitle.Count == 0)
			{
				LoadXMLData<PrologueSubtitle>("PrologueSubtitle", dbStoreList.listPrologueSubtitle);
			}

			return GenDicFromList<int, PrologueSubtitle>(mPrologueSubtitleDic, dbStoreList.listPrologueSubtitle, typeof(PrologueSubtitle));
		}

		/// <summary>
		/// PromotionsBase: mPromotionsBaseDic is emptied at the start of each call, so code holding
		/// this dictionary sees it empty until the chosen helper has filled it again.
		/// </summary>
		public bool LoadPromotionsBase()
		{
			string xmlfile = dbPath + "PromotionsBase";
			mPromotionsBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PromotionsBase> (xmlfile, mPromotionsBaseDic, dbStoreList.listPromotionsBase, typeof(PromotionsBase));
			}

			if (null == dbStoreList.listPromotionsBase || dbStoreList.listPromotionsBase.Count == 0)
			{
				LoadXMLData<PromotionsBase>("PromotionsBase", dbStoreList.listPromotionsBase);
			}

			return GenDicFromList<int, PromotionsBase>(mPromotionsBaseDic, dbStoreList.listPromotionsBase, typeof(PromotionsBase));
		}

		/// <summary>
		/// PropTransformation records are keyed by int in mPropTransformationDic. The key type
		/// given to LoadCommon and to GenDicFromList is the same, so both routes yield the same
		/// dictionary shape.
		/// </summary>
		public bool LoadPropTransformation()
		{
			string xmlfile = dbPath + "PropTransformation";
			mPropTransformationDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PropTransformation> (xmlfile, mPropTransformationDic, dbStoreList.listPropTransformation, typeof(PropTransformation));
			}

			if (null == dbStoreList.listPropTransformation || dbStoreList.listPropTransformation.Count == 0)
			{
				LoadXMLData<PropTransformation>("PropTransformation", dbStoreList.listPropTransformation);
			}

			return GenDicFromList<int, PropTransformation>(mPropTransformationDic, dbStoreList.listPropTransformation, typeof(PropTransformation));
		}

		/// <summary>
		/// PushMessages: the path built from dbPath reaches only LoadCommon, so changing dbPath
		/// affects this table only while loadFromXML is true.
		/// </summary>
		public bool LoadPushMessages()
		{
			string xmlfile = dbPath + "PushMessages";
			mPushMessagesDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, PushMessages> (xmlfile, mPushMessagesDic, dbStoreList.listPushMessages, typeof(PushMessages));
			}

			if (null == dbStoreList.listPushMessages || dbStoreList.listPushMessages.Count == 0)
			{
				LoadXMLData<PushMessages>("PushMessages", dbStoreList.listPushMessages);
			}

			return GenDicFromList<int, PushMessages>(mPushMessagesDic, dbStoreList.listPushMessages, typeof(PushMessages));
		}

		/// <summary>
		/// QuenchProp follows the shared sequence. The null test is written first in the condition,
		/// so Count is never read on a null listQuenchProp.
		/// </summary>
		public bool LoadQuenchProp()
		{
			string xmlfile = dbPath + "QuenchProp";
			mQuenchPropDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, QuenchProp> (xmlfile, mQuenchPropDic, dbStoreList.listQuenchProp, typeof(QuenchProp));
			}

			if (null == dbStoreList.listQuenchProp || dbStoreList.listQuenchProp.Count == 0)
			{
				LoadXMLData<QuenchProp>("QuenchProp", dbStoreList.listQuenchProp);
			}

			return GenDicFromList<int, QuenchProp>(mQuenchPropDic, dbStoreList.listQuenchProp, typeof(QuenchProp));
		}

		/// <summary>
		/// Loads QuestionRank into mQuestionRankDic. With loadFromXML true, listQuestionRank is
		/// still handed to LoadCommon, so both the dictionary and the list are available to that
		/// helper.
		/// </summary>
		public bool LoadQuestionRank()
		{
			string xmlfile = dbPath + "QuestionRank";
			mQuestionRankDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, QuestionRank> (xmlfile, mQuestionRankDic, dbStoreList.listQuestionRank, typeof(QuestionRank));
			}

			if (null == dbStoreList.listQuestionRank || dbStoreList.listQuestionRank.Count == 0)
			{
				LoadXMLData<QuestionRank>("QuestionRank", dbStoreList.listQuestionRank);
			}

			return GenDicFromList<int, QuestionRank>(mQuestionRankDic, dbStoreList.listQuestionRank, typeof(QuestionRank));
		}

		/// <summary>
		/// Ranking: as with every table here, the boolean comes straight from LoadCommon or
		/// GenDicFromList, and this method adds no check of its own.
		/// </summary>
		public bool LoadRanking()
		{
			string xmlfile = dbPath + "Ranking";
			mRankingDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Ranking> (xmlfile, mRankingDic, dbStoreList.listRanking, typeof(Ranking));
			}

			if (null == dbStoreList.listRanking || dbStoreList.listRanking.Count == 0)
			{
				LoadXMLData<Ranking>("Ranking", dbStoreList.listRanking);
			}

			return GenDicFromList<int, Ranking>(mRankingDic, dbStoreList.listRanking, typeof(Ranking));
		}

		/// <summary>
		/// RecruitBase follows the shared sequence, with RecruitBase used for the file suffix, the
		/// LoadXMLData name, the list, the dictionary and the record type.
		/// </summary>
		public bool LoadRecruitBase()
		{
			string xmlfile = dbPath + "RecruitBase";
			mRecruitBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RecruitBase> (xmlfile, mRecruitBaseDic, dbStoreList.listRecruitBase, typeof(RecruitBase));
			}

			if (null == dbStoreList.listRecruitBase || dbStoreList.listRecruitBase.Count == 0)
			{
				LoadXMLData<RecruitBase>("RecruitBase", dbStoreList.listRecruitBase);
			}

			return GenDicFromList<int, RecruitBase>(mRecruitBaseDic, dbStoreList.listRecruitBase, typeof(RecruitBase));
		}

		/// <summary>
		/// RecruitShowList: when loadFromXML is false and the list is empty, two steps run in
		/// order. LoadXMLData fills listRecruitShowList first, then GenDicFromList reads it, and
		/// swapping them would build from an empty list.
		/// </summary>
		public bool LoadRecruitShowList()
		{
			string xmlfile = dbPath + "RecruitShowList";
			mRecruitShowListDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RecruitShowList> (xmlfile, mRecruitShowListDic, dbStoreList.listRecruitShowList, typeof(RecruitShowList));
			}

			if (null == dbStoreList.listRecruitShowList || dbStoreList.listRecruitShowList.Count == 0)
			{
				LoadXMLData<RecruitShowList>("RecruitShowList", dbStoreList.listRecruitShowList);
			}

			return GenDicFromList<int, RecruitShowList>(mRecruitShowListDic, dbStoreList.listRecruitShowList, typeof(RecruitShowList));
		}

		/// <summary>
		/// RelicsStrength records end up in mRelicsStrengthDic keyed by int. The dictionary is
		/// emptied before either route, even one that returns early through LoadCommon.
		/// </summary>
		public bool LoadRelicsStrength()
		{
			string xmlfile = dbPath + "RelicsStrength";
			mRelicsStrengthDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RelicsStrength> (xmlfile, mRelicsStrengthDic, dbStoreList.listRelicsStrength, typeof(RelicsStrength));
			}

			if (null == dbStoreList.listRelicsStrength || dbStoreList.listRelicsStrength.Count == 0)
			{
				LoadXMLData<RelicsStrength>("RelicsStrength", dbStoreList.listRelicsStrength);
			}

			return GenDicFromList<int, RelicsStrength>(mRelicsStrengthDic, dbStoreList.listRelicsStrength, typeof(RelicsStrength));
		}

		/// <summary>
		/// RelicsTask follows the shared sequence. A non-empty listRelicsTask is reused unchanged,
		/// so it acts as a cache across calls until something else empties it.
		/// </summary>
		public bool LoadRelicsTask()
		{
			string xmlfile = dbPath + "RelicsTask";
			mRelicsTaskDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RelicsTask> (xmlfile, mRelicsTaskDic, dbStoreList.listRelicsTask, typeof(RelicsTask));
			}

			if (null == dbStoreList.listRelicsTask || dbStoreList.listRelicsTask.Count == 0)
			{
				LoadXMLData<RelicsTask>("RelicsTask", dbStoreList.listRelicsTask);
			}

			return GenDicFromList<int, RelicsTask>(mRelicsTaskDic, dbStoreList.listRelicsTask, typeof(RelicsTask));
		}

		/// <summary>
		/// Loads RelicsUpgrade. Both helpers are given typeof(RelicsUpgrade) alongside the generic
		/// argument, and the two must name the same type.
		/// </summary>
		public bool LoadRelicsUpgrade()
		{
			string xmlfile = dbPath + "RelicsUpgrade";
			mRelicsUpgradeDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RelicsUpgrade> (xmlfile, mRelicsUpgradeDic, dbStoreList.listRelicsUpgrade, typeof(RelicsUpgrade));
			}

			if (null == dbStoreList.listRelicsUpgrade || dbStoreList.listRelicsUpgrade.Count == 0)
			{
				LoadXMLData<RelicsUpgrade>("RelicsUpgrade", dbStoreList.listRelicsUpgrade);
			}

			return GenDicFromList<int, RelicsUpgrade>(mRelicsUpgradeDic, dbStoreList.listRelicsUpgrade, typeof(RelicsUpgrade));
		}

		/// <summary>
		/// Rising follows the shared sequence, filling mRisingDic from LoadCommon or from
		/// listRising depending on loadFromXML.
		/// </summary>
		public bool LoadRising()
		{
			string xmlfile = dbPath + "Rising";
			mRisingDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Rising> (xmlfile, mRisingDic, dbStoreList.listRising, typeof(Rising));
			}

			if (null == dbStoreList.listRising || dbStoreList.listRising.Count == 0)
			{
				LoadXMLData<Rising>("Rising", dbStoreList.listRising);
			}

			return GenDicFromList<int, Rising>(mRisingDic, dbStoreList.listRising, typeof(Rising));
		}

		/// <summary>
		/// RoleAvatar uses int keys. Only the source of the data differs between the routes: the
		/// dictionary, list and record type passed are the same on both.
		/// </summary>
		public bool LoadRoleAvatar()
		{
			string xmlfile = dbPath + "RoleAvatar";
			mRoleAvatarDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RoleAvatar> (xmlfile, mRoleAvatarDic, dbStoreList.listRoleAvatar, typeof(RoleAvatar));
			}

			if (null == dbStoreList.listRoleAvatar || dbStoreList.listRoleAvatar.Count == 0)
			{
				LoadXMLData<RoleAvatar>("RoleAvatar", dbStoreList.listRoleAvatar);
			}

			return GenDicFromList<int, RoleAvatar>(mRoleAvatarDic, dbStoreList.listRoleAvatar, typeof(RoleAvatar));
		}

		/// <summary>
		/// RoleBase: calling this again after loadFromXML has changed switches the route for this
		/// table alone. Other tables keep what their own last call produced.
		/// </summary>
		public bool LoadRoleBase()
		{
			string xmlfile = dbPath + "RoleBase";
			mRoleBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RoleBase> (xmlfile, mRoleBaseDic, dbStoreList.listRoleBase, typeof(RoleBase));
			}

			if (null == dbStoreList.listRoleBase || dbStoreList.listRoleBase.Count == 0)
			{
				LoadXMLData<RoleBase>("RoleBase", dbStoreList.listRoleBase);
			}

			return GenDicFromList<int, RoleBase>(mRoleBaseDic, dbStoreList.listRoleBase, typeof(RoleBase));
		}

		/// <summary>
		/// RoleExp follows the shared sequence. The LoadXMLData step is skipped whenever
		/// listRoleExp already has at least one entry.
		/// </summary>
		public bool LoadRoleExp()
		{
			string xmlfile = dbPath + "RoleExp";
			mRoleExpDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RoleExp> (xmlfile, mRoleExpDic, dbStoreList.listRoleExp, typeof(RoleExp));
			}

			if (null == dbStoreList.listRoleExp || dbStoreList.listRoleExp.Count == 0)
			{
				LoadXMLData<RoleExp>("RoleExp", dbStoreList.listRoleExp);
			}

			return GenDicFromList<int, RoleExp>(mRoleExpDic, dbStoreList.listRoleExp, typeof(RoleExp));
		}

		/// <summary>
		/// Loads RoleModel into mRoleModelDic. On the list route the result depends entirely on
		/// what listRoleModel holds at the moment GenDicFromList runs.
		/// </summary>
		public bool LoadRoleModel()
		{
			string xmlfile = dbPath + "RoleModel";
			mRoleModelDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RoleModel> (xmlfile, mRoleModelDic, dbStoreList.listRoleModel, typeof(RoleModel));
			}

			if (null == dbStoreList.listRoleModel || dbStoreList.listRoleModel.Count == 0)
			{
				LoadXMLData<RoleModel>("RoleModel", dbStoreList.listRoleModel);
			}

			return GenDicFromList<int, RoleModel>(mRoleModelDic, dbStoreList.listRoleModel, typeof(RoleModel));
		}

		/// <summary>
		/// RoleNameBase follows the shared sequence with int keys. The table name appears twice as
		/// a string, once for the path and once for LoadXMLData, and both must agree.
		/// </summary>
		public bool LoadRoleNameBase()
		{
			string xmlfile = dbPath + "RoleNameBase";
			mRoleNameBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RoleNameBase> (xmlfile, mRoleNameBaseDic, dbStoreList.listRoleNameBase, typeof(RoleNameBase));
			}

			if (null == dbStoreList.listRoleNameBase || dbStoreList.listRoleNameBase.Count == 0)
			{
				LoadXMLData<RoleNameBase>("RoleNameBase", dbStoreList.listRoleNameBase);
			}

			return GenDicFromList<int, RoleNameBase>(mRoleNameBaseDic, dbStoreList.listRoleNameBase, typeof(RoleNameBase));
		}

		/// <summary>
		/// Rules records go into mRulesDic. The method always clears first and always ends by
		/// returning a helper's boolean; there is no path that returns without calling one.
		/// </summary>
		public bool LoadRules()
		{
			string xmlfile = dbPath + "Rules";
			mRulesDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Rules> (xmlfile, mRulesDic, dbStoreList.listRules, typeof(Rules));
			}

			if (null == dbStoreList.listRules || dbStoreList.listRules.Count == 0)
			{
				LoadXMLData<Rules>("Rules", dbStoreList.listRules);
			}

			return GenDicFromList<int, Rules>(mRulesDic, dbStoreList.listRules, typeof(Rules));
		}

		/// <summary>
		/// RulesAward follows the shared sequence, reading listRulesAward only when it is null or
		/// has a count of zero.
		/// </summary>
		public bool LoadRulesAward()
		{
			string xmlfile = dbPath + "RulesAward";
			mRulesAwardDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, RulesAward> (xmlfile, mRulesAwardDic, dbStoreList.listRulesAward, typeof(RulesAward));
			}

			if (null == dbStoreList.listRulesAward || dbStoreList.listRulesAward.Count == 0)
			{
				LoadXMLData<RulesAward>("RulesAward", dbStoreList.listRulesAward);
			}

			return GenDicFromList<int, RulesAward>(mRulesAwardDic, dbStoreList.listRulesAward, typeof(RulesAward));
		}

		/// <summary>
		/// Loads Scene. Because mSceneDic is emptied at the start, a lookup made while this call is
		/// running may find nothing.
		/// </summary>
		public bool LoadScene()
		{
			string xmlfile = dbPath + "Scene";
			mSceneDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Scene> (xmlfile, mSceneDic, dbStoreList.listScene, typeof(Scene));
			}

			if (null == dbStoreList.listScene || dbStoreList.listScene.Count == 0)
			{
				LoadXMLData<Scene>("Scene", dbStoreList.listScene);
			}

			return GenDicFromList<int, Scene>(mSceneDic, dbStoreList.listScene, typeof(Scene));
		}

		/// <summary>
		/// SevenDayShop follows the shared sequence, with int keys and listSevenDayShop as the list
		/// route's source.
		/// </summary>
		public bool LoadSevenDayShop()
		{
			string xmlfile = dbPath + "SevenDayShop";
			mSevenDayShopDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SevenDayShop> (xmlfile, mSevenDayShopDic, dbStoreList.listSevenDayShop, typeof(SevenDayShop));
			}

			if (null == dbStoreList.listSevenDayShop || dbStoreList.listSevenDayShop.Count == 0)
			{
				LoadXMLData<SevenDayShop>("SevenDayShop", dbStoreList.listSevenDayShop);
			}

			return GenDicFromList<int, SevenDayShop>(mSevenDayShopDic, dbStoreList.listSevenDayShop, typeof(SevenDayShop));
		}

		/// <summary>
		/// SevenDayTask: the list route builds mSevenDayTaskDic from whatever listSevenDayTask
		/// holds, whether it was just read by LoadXMLData or kept from before.
		/// </summary>
		public bool LoadSevenDayTask()
		{
			string xmlfile = dbPath + "SevenDayTask";
			mSevenDayTaskDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SevenDayTask> (xmlfile, mSevenDayTaskDic, dbStoreList.listSevenDayTask, typeof(SevenDayTask));
			}

			if (null == dbStoreList.listSevenDayTask || dbStoreList.listSevenDayTask.Count == 0)
			{
				LoadXMLData<SevenDayTask>("SevenDayTask", dbStoreList.listSevenDayTask);
			}

			return GenDicFromList<int, SevenDayTask>(mSevenDayTaskDic, dbStoreList.listSevenDayTask, typeof(SevenDayTask));
		}

		/// <summary>
		/// ShareBase follows the shared sequence. Its dbStoreList list survives dictionary clears,
		/// so only the dictionary is rebuilt on each call.
		/// </summary>
		public bool LoadShareBase()
		{
			string xmlfile = dbPath + "ShareBase";
			mShareBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, ShareBase> (xmlfile, mShareBaseDic, dbStoreList.listShareBase, typeof(ShareBase));
			}

			if (null == dbStoreList.listShareBase || dbStoreList.listShareBase.Count == 0)
			{
				LoadXMLData<ShareBase>("ShareBase", dbStoreList.listShareBase);
			}

			return GenDicFromList<int, ShareBase>(mShareBaseDic, dbStoreList.listShareBase, typeof(ShareBase));
		}

		/// <summary>
		/// Loads ShieldWord into mShieldWordDic with int keys, through LoadCommon or through
		/// listShieldWord as loadFromXML selects.
		/// </summary>
		public bool LoadShieldWord()
		{
			string xmlfile = dbPath + "ShieldWord";
			mShieldWordDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, ShieldWord> (xmlfile, mShieldWordDic, dbStoreList.listShieldWord, typeof(ShieldWord));
			}

			if (null == dbStoreList.listShieldWord || dbStoreList.listShieldWord.Count == 0)
			{
				LoadXMLData<ShieldWord>("ShieldWord", dbStoreList.listShieldWord);
			}

			return GenDicFromList<int, ShieldWord>(mShieldWordDic, dbStoreList.listShieldWord, typeof(ShieldWord));
		}

		/// <summary>
		/// ShopReset follows the shared sequence. The path built from dbPath is computed on both
		/// routes but passed on only when loadFromXML is true.
		/// </summary>
		public bool LoadShopReset()
		{
			string xmlfile = dbPath + "ShopReset";
			mShopResetDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, ShopReset> (xmlfile, mShopResetDic, dbStoreList.listShopReset, typeof(ShopReset));
			}

			if (null == dbStoreList.listShopReset || dbStoreList.listShopReset.Count == 0)
			{
				LoadXMLData<ShopReset>("ShopReset", dbStoreList.listShopReset);
			}

			return GenDicFromList<int, ShopReset>(mShopResetDic, dbStoreList.listShopReset, typeof(ShopReset));
		}

		/// <summary>
		/// Shopitem records are keyed by int in mShopitemDic. The file suffix and LoadXMLData name
		/// keep the lowercase spelling used in the type name.
		/// </summary>
		public bool LoadShopitem()
		{
			string xmlfile = dbPath + "Shopitem";
			mShopitemDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Shopitem> (xmlfile, mShopitemDic, dbStoreList.listShopitem, typeof(Shopitem));
			}

			if (null == dbStoreList.listShopitem || dbStoreList.listShopitem.Count == 0)
			{
				LoadXMLData<Shopitem>("Shopitem", dbStoreList.listShopitem);
			}

			return GenDicFromList<int, Shopitem>(mShopitemDic, dbStoreList.listShopitem, typeof(Shopitem));
		}

		/// <summary>
		/// Shopturn follows the shared sequence, again matching the lowercase spelling of its type
		/// in the file suffix and the LoadXMLData name.
		/// </summary>
		public bool LoadShopturn()
		{
			string xmlfile = dbPath + "Shopturn";
			mShopturnDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Shopturn> (xmlfile, mShopturnDic, dbStoreList.listShopturn, typeof(Shopturn));
			}

			if (null == dbStoreList.listShopturn || dbStoreList.listShopturn.Count == 0)
			{
				LoadXMLData<Shopturn>("Shopturn", dbStoreList.listShopturn);
			}

			return GenDicFromList<int, Shopturn>(mShopturnDic, dbStoreList.listShopturn, typeof(Shopturn));
		}

		/// <summary>
		/// SignPay follows the shared sequence, filling mSignPayDic and returning the helper's
		/// result.
		/// </summary>
		public bool LoadSignPay()
		{
			string xmlfile = dbPath + "SignPay";
			mSignPayDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SignPay> (xmlfile, mSignPayDic, dbStoreList.listSignPay, typeof(SignPay));
			}

			if (null == dbStoreList.listSignPay || dbStoreList.listSignPay.Count == 0)
			{
				LoadXMLData<SignPay>("SignPay", dbStoreList.listSignPay);
			}

			return GenDicFromList<int, SignPay>(mSignPayDic, dbStoreList.listSignPay, typeof(SignPay));
		}

		/// <summary>
		/// SignReward: an empty listSignReward triggers LoadXMLData first, and a populated one goes
		/// straight to GenDicFromList.
		/// </summary>
		public bool LoadSignReward()
		{
			string xmlfile = dbPath + "SignReward";
			mSignRewardDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SignReward> (xmlfile, mSignRewardDic, dbStoreList.listSignReward, typeof(SignReward));
			}

			if (null == dbStoreList.listSignReward || dbStoreList.listSignReward.Count == 0)
			{
				LoadXMLData<SignReward>("SignReward", dbStoreList.listSignReward);
			}

			return GenDicFromList<int, SignReward>(mSignRewardDic, dbStoreList.listSignReward, typeof(SignReward));
		}

		/// <summary>
		/// Loads Skill into mSkillDic keyed by int. This table is separate from SkillBase,
		/// SkillElement and the other Skill tables, each of which has its own dictionary and list.
		/// </summary>
		public bool LoadSkill()
		{
			string xmlfile = dbPath + "Skill";
			mSkillDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Skill> (xmlfile, mSkillDic, dbStoreList.listSkill, typeof(Skill));
			}

			if (null == dbStoreList.listSkill || dbStoreList.listSkill.Count == 0)
			{
				LoadXMLData<Skill>("Skill", dbStoreList.listSkill);
			}

			return GenDicFromList<int, Skill>(mSkillDic, dbStoreList.listSkill, typeof(Skill));
		}

		/// <summary>
		/// SkillBase follows the shared sequence. Reloading it leaves mSkillDic and the other skill
		/// dictionaries untouched.
		/// </summary>
		public bool LoadSkillBase()
		{
			string xmlfile = dbPath + "SkillBase";
			mSkillBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SkillBase> (xmlfile, mSkillBaseDic, dbStoreList.listSkillBase, typeof(SkillBase));
			}

			if (null == dbStoreList.listSkillBase || dbStoreList.listSkillBase.Count == 0)
			{
				LoadXMLData<SkillBase>("SkillBase", dbStoreList.listSkillBase);
			}

			return GenDicFromList<int, SkillBase>(mSkillBaseDic, dbStoreList.listSkillBase, typeof(SkillBase));
		}

		/// <summary>
		/// SkillElement follows the shared sequence with int keys and listSkillElement as its
		/// source.
		/// </summary>
		public bool LoadSkillElement()
		{
			string xmlfile = dbPath + "SkillElement";
			mSkillElementDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SkillElement> (xmlfile, mSkillElementDic, dbStoreList.listSkillElement, typeof(SkillElement));
			}

			if (null == dbStoreList.listSkillElement || dbStoreList.listSkillElement.Count == 0)
			{
				LoadXMLData<SkillElement>("SkillElement", dbStoreList.listSkillElement);
			}

			return GenDicFromList<int, SkillElement>(mSkillElementDic, dbStoreList.listSkillElement, typeof(SkillElement));
		}

		/// <summary>
		/// SkillGift: the dictionary is cleared, then filled either by LoadCommon or from
		/// listSkillGift, reading that list only when it is null or empty.
		/// </summary>
		public bool LoadSkillGift()
		{
			string xmlfile = dbPath + "SkillGift";
			mSkillGiftDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SkillGift> (xmlfile, mSkillGiftDic, dbStoreList.listSkillGift, typeof(SkillGift));
			}

			if (null == dbStoreList.listSkillGift || dbStoreList.listSkillGift.Count == 0)
			{
				LoadXMLData<SkillGift>("SkillGift", dbStoreList.listSkillGift);
			}

			return GenDicFromList<int, SkillGift>(mSkillGiftDic, dbStoreList.listSkillGift, typeof(SkillGift));
		}

		/// <summary>
		/// SkillPoint follows the shared sequence, returning false from whichever helper reports
		/// failure.
		/// </summary>
		public bool LoadSkillPoint()
		{
			string xmlfile = dbPath + "SkillPoint";
			mSkillPointDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SkillPoint> (xmlfile, mSkillPointDic, dbStoreList.listSkillPoint, typeof(SkillPoint));
			}

			if (null == dbStoreList.listSkillPoint || dbStoreList.listSkillPoint.Count == 0)
			{
				LoadXMLData<SkillPoint>("SkillPoint", dbStoreList.listSkillPoint);
			}

			return GenDicFromList<int, SkillPoint>(mSkillPointDic, dbStoreList.listSkillPoint, typeof(SkillPoint));
		}

		/// <summary>
		/// SkillSound is the one table here keyed by string rather than int. Both helper calls use
		/// string as the key type, so mSkillSoundDic must be declared with string keys and lookups
		/// take a string.
		/// </summary>
		public bool LoadSkillSound()
		{
			string xmlfile = dbPath + "SkillSound";
			mSkillSoundDic.Clear();
			
			if (loadFromXML)
			{
				// Same string key type as the GenDicFromList call below, so both routes produce a
				// string-keyed dictionary.
				return LoadCommon<string, SkillSound> (xmlfile, mSkillSoundDic, dbStoreList.listSkillSound, typeof(SkillSound));
			}

			if (null == dbStoreList.listSkillSound || dbStoreList.listSkillSound.Count == 0)
			{
				LoadXMLData<SkillSound>("SkillSound", dbStoreList.listSkillSound);
			}

			return GenDicFromList<string, SkillSound>(mSkillSoundDic, dbStoreList.listSkillSound, typeof(SkillSound));
		}

		/// <summary>
		/// SkillTree returns to int keys and otherwise follows the shared sequence.
		/// </summary>
		public bool LoadSkillTree()
		{
			string xmlfile = dbPath + "SkillTree";
			mSkillTreeDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SkillTree> (xmlfile, mSkillTreeDic, dbStoreList.listSkillTree, typeof(SkillTree));
			}

			if (null == dbStoreList.listSkillTree || dbStoreList.listSkillTree.Count == 0)
			{
				LoadXMLData<SkillTree>("SkillTree", dbStoreList.listSkillTree);
			}

			return GenDicFromList<int, SkillTree>(mSkillTreeDic, dbStoreList.listSkillTree, typeof(SkillTree));
		}

		/// <summary>
		/// Loads Skin into mSkinDic. Reading from listSkin happens only after LoadXMLData has had a
		/// chance to fill an empty list.
		/// </summary>
		public bool LoadSkin()
		{
			string xmlfile = dbPath + "Skin";
			mSkinDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, Skin> (xmlfile, mSkinDic, dbStoreList.listSkin, typeof(Skin));
			}

			if (null == dbStoreList.listSkin || dbStoreList.listSkin.Count == 0)
			{
				LoadXMLData<Skin>("Skin", dbStoreList.listSkin);
			}

			return GenDicFromList<int, Skin>(mSkinDic, dbStoreList.listSkin, typeof(Skin));
		}

		/// <summary>
		/// SnowmanBase follows the shared sequence with int keys and listSnowmanBase as the list
		/// route's source.
		/// </summary>
		public bool LoadSnowmanBase()
		{
			string xmlfile = dbPath + "SnowmanBase";
			mSnowmanBaseDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SnowmanBase> (xmlfile, mSnowmanBaseDic, dbStoreList.listSnowmanBase, typeof(SnowmanBase));
			}

			if (null == dbStoreList.listSnowmanBase || dbStoreList.listSnowmanBase.Count == 0)
			{
				LoadXMLData<SnowmanBase>("SnowmanBase", dbStoreList.listSnowmanBase);
			}

			return GenDicFromList<int, SnowmanBase>(mSnowmanBaseDic, dbStoreList.listSnowmanBase, typeof(SnowmanBase));
		}

		/// <summary>
		/// SnowmanQuestion follows the same sequence. As with every table, a false return means
		/// mSnowmanQuestionDic was cleared at the start and the helper reported failure.
		/// </summary>
		public bool LoadSnowmanQuestion()
		{
			string xmlfile = dbPath + "SnowmanQuestion";
			mSnowmanQuestionDic.Clear();
			
			if (loadFromXML)
			{
				return LoadCommon<int, SnowmanQuestion> (xmlfile, mSnowmanQuestionDic, dbStoreList.listSnowmanQuestion, typeof(SnowmanQuestion));
			}

			if (null == dbStoreList.listSnowmanQuestion || dbStoreList.listSnowmanQuestion.Count == 0)
			{
				LoadXMLData<SnowmanQuestion>("SnowmanQuestion", dbStoreList.listSnowmanQuestion);
			}

			return GenDicFromList<int, SnowmanQuestion>(mSnowmanQuestionDic, dbStoreList.listSnowmanQuestion, typeof(SnowmanQuestion));
		}
	}
}
