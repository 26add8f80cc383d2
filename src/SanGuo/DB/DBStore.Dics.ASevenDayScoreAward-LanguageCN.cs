/*
 * Serves each configuration table through its own accessor. The accessor fills a dictionary field
 * for that table on the first request and afterwards hands back that same field. Every accessor
 * follows one shape: it tests the field's Count, calls the matching Load method when the Count is
 * zero, then returns the field. The only state involved is those fields, one per table, and no
 * accessor touches another table's field. Tables can therefore be requested in any order, and only
 * the ones actually asked for are loaded. Most tables are keyed by int, while CommitLike,
 * HomeFightEffect, Language and LanguageCN are keyed by string.
 */
using System.Collections.Generic;

namespace SanGuo.DB
{
    public partial class DBStore
    {
		/// <summary>
		/// Trace of the shared pattern. On the first call mASevenDayScoreAwardDic has Count 0, so
		/// LoadASevenDayScoreAward runs. If that leaves, say, 7 entries, the second call sees Count
		/// 7, skips the load and returns the same dictionary with no further work.
		/// </summary>
		public Dictionary<int, ASevenDayScoreAward> ASevenDayScoreAwardDic()
		{
			// Emptiness is the only marker of a loaded table. A table that legitimately has zero
			// rows therefore looks exactly like one never loaded, and every call to this accessor
			// repeats the load.
			if (mASevenDayScoreAwardDic.Count == 0)
			{
				// If the loader throws, the exception reaches the caller unchanged. As long as the
				// field is still empty afterwards, the next call simply tries the load again.
				LoadASevenDayScoreAward();
			}
			// The field itself is returned, not a copy. Every caller shares one dictionary, so any
			// Add, Remove or Clear made by one caller is seen by all later callers of this
			// accessor.
			return mASevenDayScoreAwardDic;
        }

		/// <summary>
		/// A caller holding the dictionary from this accessor keeps a reference to that object.
		/// Fetching it again yields the same object as long as nothing reassigns mASevenDayTaskDic.
		/// </summary>
		public Dictionary<int, ASevenDayTask> ASevenDayTaskDic()
		{
			// The field must already hold a dictionary before the first call. Reading Count on a
			// null field throws NullReferenceException instead of triggering a load.
			if (mASevenDayTaskDic.Count == 0)
			{
				LoadASevenDayTask();
			}
			// Calling Clear on the returned dictionary is enough to make the next call to this
			// accessor run LoadASevenDayTask again.
			return mASevenDayTaskDic;
        }

		/// <summary>
		/// ASevenDayTaskFinishAward has its own field and loader. The three ASevenDay tables can
		/// therefore be in any mix of loaded and empty at a given moment.
		/// </summary>
		public Dictionary<int, ASevenDayTaskFinishAward> ASevenDayTaskFinishAwardDic()
		{
			// Removing some entries but leaving at least one does not bring a reload, because the
			// check only fires at Count 0. The table then stays partial for the rest of its use.
			if (mASevenDayTaskFinishAwardDic.Count == 0)
			{
				LoadASevenDayTaskFinishAward();
			}
			return mASevenDayTaskFinishAwardDic;
        }

		/// <summary>
		/// Looking up an id with the indexer on the returned dictionary throws KeyNotFoundException
		/// when the id is absent. TryGetValue reports the same absence by returning false instead.
		/// </summary>
		public Dictionary<int, ActiveReward> ActiveRewardDic()
		{
			if (mActiveRewardDic.Count == 0)
			{
				LoadActiveReward();
			}
			return mActiveRewardDic;
        }

		public Dictionary<int, Activity> ActivityDic()
		{
			// Count on a Dictionary is a stored value, so this check costs the same on every call.
			// Callers can call the accessor each time they need a row rather than caching its
			// result.
			if (mActivityDic.Count == 0)
			{
				LoadActivity();
			}
			return mActivityDic;
        }

		/// <summary>
		/// Activity and ActivityBase are separate fields. Code that reads both pays for two loads
		/// on first use, one in each accessor.
		/// </summary>
		public Dictionary<int, ActivityBase> ActivityBaseDic()
		{
			if (mActivityBaseDic.Count == 0)
			{
				LoadActivityBase();
			}
			return mActivityBaseDic;
        }

		public Dictionary<int, ActivityFight> ActivityFightDic()
		{
			if (mActivityFightDic.Count == 0)
			{
				LoadActivityFight();
			}
			return mActivityFightDic;
        }

		/// <summary>
		/// Dictionary gives no ordering guarantee when enumerated. Code that walks ActivityOpen
		/// entries in id order has to sort the keys itself.
		/// </summary>
		public Dictionary<int, ActivityOpen> ActivityOpenDic()
		{
			if (mActivityOpenDic.Count == 0)
			{
				LoadActivityOpen();
			}
			return mActivityOpenDic;
        }

		public Dictionary<int, AllRank> AllRankDic()
		{
			if (mAllRankDic.Count == 0)
			{
				LoadAllRank();
			}
			return mAllRankDic;
        }

		/// <summary>
		/// ArenaDic, ArenaBaseDic, ArenaRewardDic and ArenaTopRewardDic each load on demand.
		/// Reading one arena table leaves the other three empty until they are requested.
		/// </summary>
		public Dictionary<int, Arena> ArenaDic()
		{
			if (mArenaDic.Count == 0)
			{
				LoadArena();
			}
			return mArenaDic;
        }

		public Dictionary<int, ArenaBase> ArenaBaseDic()
		{
			if (mArenaBaseDic.Count == 0)
			{
				LoadArenaBase();
			}
			return mArenaBaseDic;
        }

		public Dictionary<int, ArenaReward> ArenaRewardDic()
		{
			if (mArenaRewardDic.Count == 0)
			{
				LoadArenaReward();
			}
			return mArenaRewardDic;
        }

		public Dictionary<int, ArenaTopReward> ArenaTopRewardDic()
		{
			if (mArenaTopRewardDic.Count == 0)
			{
				LoadArenaTopReward();
			}
			return mArenaTopRewardDic;
        }

		/// <summary>
		/// Changing a Dictionary while enumerating it throws InvalidOperationException. This
		/// matters here because the object returned is shared with every other caller of ArmsDic.
		/// </summary>
		public Dictionary<int, Arms> ArmsDic()
		{
			if (mArmsDic.Count == 0)
			{
				LoadArms();
			}
			return mArmsDic;
        }

		public Dictionary<int, ArmsProp> ArmsPropDic()
		{
			if (mArmsPropDic.Count == 0)
			{
				LoadArmsProp();
			}
			return mArmsPropDic;
        }

		public Dictionary<int, ArmsRes> ArmsResDic()
		{
			if (mArmsResDic.Count == 0)
			{
				LoadArmsRes();
			}
			return mArmsResDic;
        }

		public Dictionary<int, ArmsSkill> ArmsSkillDic()
		{
			if (mArmsSkillDic.Count == 0)
			{
				LoadArmsSkill();
			}
			return mArmsSkillDic;
        }

		/// <summary>
		/// The artifact tables can be loaded in any subset. Code must not assume ArtifactSlot is
		/// filled just because ArtifactDic has been read.
		/// </summary>
		public Dictionary<int, Artifact> ArtifactDic()
		{
			if (mArtifactDic.Count == 0)
			{
				LoadArtifact();
			}
			return mArtifactDic;
        }

		public Dictionary<int, ArtifactSlot> ArtifactSlotDic()
		{
			if (mArtifactSlotDic.Count == 0)
			{
				LoadArtifactSlot();
			}
			return mArtifactSlotDic;
        }

		public Dictionary<int, ArtifactStar> ArtifactStarDic()
		{
			if (mArtifactStarDic.Count == 0)
			{
				LoadArtifactStar();
			}
			return mArtifactStarDic;
        }

		public Dictionary<int, ArtifactStrengthen> ArtifactStrengthenDic()
		{
			if (mArtifactStrengthenDic.Count == 0)
			{
				LoadArtifactStrengthen();
			}
			return mArtifactStrengthenDic;
        }

		public Dictionary<int, ArtifactUpgrade> ArtifactUpgradeDic()
		{
			if (mArtifactUpgradeDic.Count == 0)
			{
				LoadArtifactUpgrade();
			}
			return mArtifactUpgradeDic;
        }

		public Dictionary<int, ArtifactWash> ArtifactWashDic()
		{
			if (mArtifactWashDic.Count == 0)
			{
				LoadArtifactWash();
			}
			return mArtifactWashDic;
        }

		public Dictionary<int, Awake> AwakeDic()
		{
			if (mAwakeDic.Count == 0)
			{
				LoadAwake();
			}
			return mAwakeDic;
        }

		public Dictionary<int, BackGift> BackGiftDic()
		{
			if (mBackGiftDic.Count == 0)
			{
				LoadBackGift();
			}
			return mBackGiftDic;
        }

		public Dictionary<int, BackLogin> BackLoginDic()
		{
			if (mBackLoginDic.Count == 0)
			{
				LoadBackLogin();
			}
			return mBackLoginDic;
        }

		public Dictionary<int, BackPay> BackPayDic()
		{
			if (mBackPayDic.Count == 0)
			{
				LoadBackPay();
			}
			return mBackPayDic;
        }

		/// <summary>
		/// This accessor calls only LoadBarbarian. A failure while loading BarbarianMonster, for
		/// example, leaves mBarbarianDic and the other Barbarian fields as they were.
		/// </summary>
		public Dictionary<int, Barbarian> BarbarianDic()
		{
			if (mBarbarianDic.Count == 0)
			{
				LoadBarbarian();
			}
			return mBarbarianDic;
        }

		public Dictionary<int, BarbarianBase> BarbarianBaseDic()
		{
			if (mBarbarianBaseDic.Count == 0)
			{
				LoadBarbarianBase();
			}
			return mBarbarianBaseDic;
        }

		public Dictionary<int, BarbarianEvent> BarbarianEventDic()
		{
			if (mBarbarianEventDic.Count == 0)
			{
				LoadBarbarianEvent();
			}
			return mBarbarianEventDic;
        }

		public Dictionary<int, BarbarianMonster> BarbarianMonsterDic()
		{
			if (mBarbarianMonsterDic.Count == 0)
			{
				LoadBarbarianMonster();
			}
			return mBarbarianMonsterDic;
        }

		public Dictionary<int, BarbarianRank> BarbarianRankDic()
		{
			if (mBarbarianRankDic.Count == 0)
			{
				LoadBarbarianRank();
			}
			return mBarbarianRankDic;
        }

		public Dictionary<int, BarbarianTimesAward> BarbarianTimesAwardDic()
		{
			if (mBarbarianTimesAwardDic.Count == 0)
			{
				LoadBarbarianTimesAward();
			}
			return mBarbarianTimesAwardDic;
        }

		public Dictionary<int, BossDrop> BossDropDic()
		{
			if (mBossDropDic.Count == 0)
			{
				LoadBossDrop();
			}
			return mBossDropDic;
        }

		/// <summary>
		/// Empty-table example: if LoadBoxN adds no rows, Count stays 0. The next call then runs
		/// LoadBoxN again and returns the same empty dictionary, and so on for every call.
		/// </summary>
		public Dictionary<int, BoxN> BoxNDic()
		{
			if (mBoxNDic.Count == 0)
			{
				LoadBoxN();
			}
			return mBoxNDic;
        }

		public Dictionary<int, BuffList> BuffListDic()
		{
			if (mBuffListDic.Count == 0)
			{
				LoadBuffList();
			}
			return mBuffListDic;
        }

		public Dictionary<int, CampActOpen> CampActOpenDic()
		{
			if (mCampActOpenDic.Count == 0)
			{
				LoadCampActOpen();
			}
			return mCampActOpenDic;
        }

		/// <summary>
		/// Each camp table sits behind its own check, from CampActOpen through CampTurntable. Code
		/// that reads only CampBase never causes the mine, office or battle tables to load.
		/// </summary>
		public Dictionary<int, CampBase> CampBaseDic()
		{
			if (mCampBaseDic.Count == 0)
			{
				LoadCampBase();
			}
			return mCampBaseDic;
        }

		public Dictionary<int, CampBattlePersonalTask> CampBattlePersonalTaskDic()
		{
			if (mCampBattlePersonalTaskDic.Count == 0)
			{
				LoadCampBattlePersonalTask();
			}
			return mCampBattlePersonalTaskDic;
        }

		public Dictionary<int, CampBattleSlot> CampBattleSlotDic()
		{
			if (mCampBattleSlotDic.Count == 0)
			{
				LoadCampBattleSlot();
			}
			return mCampBattleSlotDic;
        }

		public Dictionary<int, CampBattleSpot> CampBattleSpotDic()
		{
			if (mCampBattleSpotDic.Count == 0)
			{
				LoadCampBattleSpot();
			}
			return mCampBattleSpotDic;
        }

		public Dictionary<int, CampBattleSpotLine> CampBattleSpotLineDic()
		{
			if (mCampBattleSpotLineDic.Count == 0)
			{
				LoadCampBattleSpotLine();
			}
			return mCampBattleSpotLineDic;
        }

		public Dictionary<int, CampBattleTask> CampBattleTaskDic()
		{
			if (mCampBattleTaskDic.Count == 0)
			{
				LoadCampBattleTask();
			}
			return mCampBattleTaskDic;
        }

		public Dictionary<int, CampBattleTaskOpen> CampBattleTaskOpenDic()
		{
			if (mCampBattleTaskOpenDic.Count == 0)
			{
				LoadCampBattleTaskOpen();
			}
			return mCampBattleTaskOpenDic;
        }

		public Dictionary<int, CampGrain> CampGrainDic()
		{
			if (mCampGrainDic.Count == 0)
			{
				LoadCampGrain();
			}
			return mCampGrainDic;
        }

		public Dictionary<int, CampMine> CampMineDic()
		{
			if (mCampMineDic.Count == 0)
			{
				LoadCampMine();
			}
			return mCampMineDic;
        }

		public Dictionary<int, CampMineProduction> CampMineProductionDic()
		{
			if (mCampMineProductionDic.Count == 0)
			{
				LoadCampMineProduction();
			}
			return mCampMineProductionDic;
        }

		public Dictionary<int, CampMineUnlock> CampMineUnlockDic()
		{
			if (mCampMineUnlockDic.Count == 0)
			{
				LoadCampMineUnlock();
			}
			return mCampMineUnlockDic;
        }

		public Dictionary<int, CampMineUpgrade> CampMineUpgradeDic()
		{
			if (mCampMineUpgradeDic.Count == 0)
			{
				LoadCampMineUpgrade();
			}
			return mCampMineUpgradeDic;
        }

		public Dictionary<int, CampOfficeRank> CampOfficeRankDic()
		{
			if (mCampOfficeRankDic.Count == 0)
			{
				LoadCampOfficeRank();
			}
			return mCampOfficeRankDic;
        }

		public Dictionary<int, CampOfficeRight> CampOfficeRightDic()
		{
			if (mCampOfficeRightDic.Count == 0)
			{
				LoadCampOfficeRight();
			}
			return mCampOfficeRightDic;
        }

		public Dictionary<int, CampReward> CampRewardDic()
		{
			if (mCampRewardDic.Count == 0)
			{
				LoadCampReward();
			}
			return mCampRewardDic;
        }

		public Dictionary<int, CampRoleReward> CampRoleRewardDic()
		{
			if (mCampRoleRewardDic.Count == 0)
			{
				LoadCampRoleReward();
			}
			return mCampRoleRewardDic;
        }

		public Dictionary<int, CampThrough> CampThroughDic()
		{
			if (mCampThroughDic.Count == 0)
			{
				LoadCampThrough();
			}
			return mCampThroughDic;
        }

		public Dictionary<int, CampThroughItem> CampThroughItemDic()
		{
			if (mCampThroughItemDic.Count == 0)
			{
				LoadCampThroughItem();
			}
			return mCampThroughItemDic;
        }

		public Dictionary<int, CampTurntable> CampTurntableDic()
		{
			if (mCampTurntableDic.Count == 0)
			{
				LoadCampTurntable();
			}
			return mCampTurntableDic;
        }

		public Dictionary<int, ChannelBase> ChannelBaseDic()
		{
			if (mChannelBaseDic.Count == 0)
			{
				LoadChannelBase();
			}
			return mChannelBaseDic;
        }

		/// <summary>
		/// The dictionary returned here is shared with every other caller. A caller that wants to
		/// sort or filter chapters has to copy the entries into its own collection first, or its
		/// changes reach everyone.
		/// </summary>
		public Dictionary<int, Chapter> ChapterDic()
		{
			if (mChapterDic.Count == 0)
			{
				LoadChapter();
			}
			return mChapterDic;
        }

		public Dictionary<int, ChatBase> ChatBaseDic()
		{
			if (mChatBaseDic.Count == 0)
			{
				LoadChatBase();
			}
			return mChatBaseDic;
        }

		public Dictionary<int, ChatNotice> ChatNoticeDic()
		{
			if (mChatNoticeDic.Count == 0)
			{
				LoadChatNotice();
			}
			return mChatNoticeDic;
        }

		public Dictionary<int, Coin> CoinDic()
		{
			if (mCoinDic.Count == 0)
			{
				LoadCoin();
			}
			return mCoinDic;
        }

		public Dictionary<int, CoinLevel> CoinLevelDic()
		{
			if (mCoinLevelDic.Count == 0)
			{
				LoadCoinLevel();
			}
			return mCoinLevelDic;
        }

		public Dictionary<int, CoinPurchase> CoinPurchaseDic()
		{
			if (mCoinPurchaseDic.Count == 0)
			{
				LoadCoinPurchase();
			}
			return mCoinPurchaseDic;
        }

		/// <summary>
		/// This is the first string-keyed table. Lookups go by string, and passing a null key to
		/// TryGetValue or the indexer throws ArgumentNullException rather than reporting a missing
		/// entry.
		/// </summary>
		public Dictionary<string, CommitLike> CommitLikeDic()
		{
			// The load condition is the same as for the int-keyed tables. The key type changes
			// nothing about how or when the table is filled.
			if (mCommitLikeDic.Count == 0)
			{
				LoadCommitLike();
			}
			return mCommitLikeDic;
        }

		public Dictionary<int, DailySumPayReward> DailySumPayRewardDic()
		{
			if (mDailySumPayRewardDic.Count == 0)
			{
				LoadDailySumPayReward();
			}
			return mDailySumPayRewardDic;
        }

		public Dictionary<int, DailyTask> DailyTaskDic()
		{
			if (mDailyTaskDic.Count == 0)
			{
				LoadDailyTask();
			}
			return mDailyTaskDic;
        }

		public Dictionary<int, DepreFactor> DepreFactorDic()
		{
			if (mDepreFactorDic.Count == 0)
			{
				LoadDepreFactor();
			}
			return mDepreFactorDic;
        }

		public Dictionary<int, Drawing> DrawingDic()
		{
			if (mDrawingDic.Count == 0)
			{
				LoadDrawing();
			}
			return mDrawingDic;
        }

		public Dictionary<int, Dropbox> DropboxDic()
		{
			if (mDropboxDic.Count == 0)
			{
				LoadDropbox();
			}
			return mDropboxDic;
        }

		public Dictionary<int, Email> EmailDic()
		{
			if (mEmailDic.Count == 0)
			{
				LoadEmail();
			}
			return mEmailDic;
        }

		/// <summary>
		/// The Equip tables load independently. Code combining EquipBase with EquipCoinCost
		/// triggers both loads the first time, so the first combined lookup does the work of two
		/// loads.
		/// </summary>
		public Dictionary<int, Equip> EquipDic()
		{
			if (mEquipDic.Count == 0)
			{
				LoadEquip();
			}
			return mEquipDic;
        }

		public Dictionary<int, EquipBase> EquipBaseDic()
		{
			if (mEquipBaseDic.Count == 0)
			{
				LoadEquipBase();
			}
			return mEquipBaseDic;
        }

		public Dictionary<int, EquipCoinCost> EquipCoinCostDic()
		{
			if (mEquipCoinCostDic.Count == 0)
			{
				LoadEquipCoinCost();
			}
			return mEquipCoinCostDic;
        }

		public Dictionary<int, EquipMaterialGroup> EquipMaterialGroupDic()
		{
			if (mEquipMaterialGroupDic.Count == 0)
			{
				LoadEquipMaterialGroup();
			}
			return mEquipMaterialGroupDic;
        }

		public Dictionary<int, EquipRecycle> EquipRecycleDic()
		{
			if (mEquipRecycleDic.Count == 0)
			{
				LoadEquipRecycle();
			}
			return mEquipRecycleDic;
        }

		public Dictionary<int, Errorcode> ErrorcodeDic()
		{
			if (mErrorcodeDic.Count == 0)
			{
				LoadErrorcode();
			}
			return mErrorcodeDic;
        }

		public Dictionary<int, EventRecruit> EventRecruitDic()
		{
			if (mEventRecruitDic.Count == 0)
			{
				LoadEventRecruit();
			}
			return mEventRecruitDic;
        }

		public Dictionary<int, Exchange> ExchangeDic()
		{
			if (mExchangeDic.Count == 0)
			{
				LoadExchange();
			}
			return mExchangeDic;
        }

		public Dictionary<int, ExchangeBase> ExchangeBaseDic()
		{
			if (mExchangeBaseDic.Count == 0)
			{
				LoadExchangeBase();
			}
			return mExchangeBaseDic;
        }

		public Dictionary<int, FemaleFirstName> FemaleFirstNameDic()
		{
			if (mFemaleFirstNameDic.Count == 0)
			{
				LoadFemaleFirstName();
			}
			return mFemaleFirstNameDic;
        }

		public Dictionary<int, FightBorn> FightBornDic()
		{
			if (mFightBornDic.Count == 0)
			{
				LoadFightBorn();
			}
			return mFightBornDic;
        }

		public Dictionary<int, FightGuide> FightGuideDic()
		{
			if (mFightGuideDic.Count == 0)
			{
				LoadFightGuide();
			}
			return mFightGuideDic;
        }

		public Dictionary<int, FightSet> FightSetDic()
		{
			if (mFightSetDic.Count == 0)
			{
				LoadFightSet();
			}
			return mFightSetDic;
        }

		public Dictionary<int, Forge> ForgeDic()
		{
			if (mForgeDic.Count == 0)
			{
				LoadForge();
			}
			return mForgeDic;
        }

		public Dictionary<int, Form> FormDic()
		{
			if (mFormDic.Count == 0)
			{
				LoadForm();
			}
			return mFormDic;
        }

		public Dictionary<int, FormRestrict> FormRestrictDic()
		{
			if (mFormRestrictDic.Count == 0)
			{
				LoadFormRestrict();
			}
			return mFormRestrictDic;
        }

		public Dictionary<int, FragConvert> FragConvertDic()
		{
			if (mFragConvertDic.Count == 0)
			{
				LoadFragConvert();
			}
			return mFragConvertDic;
        }

		public Dictionary<int, Function> FunctionDic()
		{
			if (mFunctionDic.Count == 0)
			{
				LoadFunction();
			}
			return mFunctionDic;
        }

		public Dictionary<int, FunctionOpen> FunctionOpenDic()
		{
			if (mFunctionOpenDic.Count == 0)
			{
				LoadFunctionOpen();
			}
			return mFunctionOpenDic;
        }

		public Dictionary<int, Fund> FundDic()
		{
			if (mFundDic.Count == 0)
			{
				LoadFund();
			}
			return mFundDic;
        }

		public Dictionary<int, Gem> GemDic()
		{
			if (mGemDic.Count == 0)
			{
				LoadGem();
			}
			return mGemDic;
        }

		public Dictionary<int, GemCellType> GemCellTypeDic()
		{
			if (mGemCellTypeDic.Count == 0)
			{
				LoadGemCellType();
			}
			return mGemCellTypeDic;
        }

		public Dictionary<int, Growing> GrowingDic()
		{
			if (mGrowingDic.Count == 0)
			{
				LoadGrowing();
			}
			return mGrowingDic;
        }

		public Dictionary<int, GuideStep> GuideStepDic()
		{
			if (mGuideStepDic.Count == 0)
			{
				LoadGuideStep();
			}
			return mGuideStepDic;
        }

		public Dictionary<int, GuideSubStep> GuideSubStepDic()
		{
			if (mGuideSubStepDic.Count == 0)
			{
				LoadGuideSubStep();
			}
			return mGuideSubStepDic;
        }

		/// <summary>
		/// The Guild tables, from GuildBase to GuildQualifiction, each keep their own field.
		/// Reading guild battle ranks does not load the dungeon or flag tables.
		/// </summary>
		public Dictionary<int, GuildBase> GuildBaseDic()
		{
			if (mGuildBaseDic.Count == 0)
			{
				LoadGuildBase();
			}
			return mGuildBaseDic;
        }

		public Dictionary<int, GuildBattleChat> GuildBattleChatDic()
		{
			if (mGuildBattleChatDic.Count == 0)
			{
				LoadGuildBattleChat();
			}
			return mGuildBattleChatDic;
        }

		public Dictionary<int, GuildBattleCity> GuildBattleCityDic()
		{
			if (mGuildBattleCityDic.Count == 0)
			{
				LoadGuildBattleCity();
			}
			return mGuildBattleCityDic;
        }

		public Dictionary<int, GuildBattlePersonRank> GuildBattlePersonRankDic()
		{
			if (mGuildBattlePersonRankDic.Count == 0)
			{
				LoadGuildBattlePersonRank();
			}
			return mGuildBattlePersonRankDic;
        }

		public Dictionary<int, GuildBattleRank> GuildBattleRankDic()
		{
			if (mGuildBattleRankDic.Count == 0)
			{
				LoadGuildBattleRank();
			}
			return mGuildBattleRankDic;
        }

		public Dictionary<int, GuildBattleSeverPersonRank> GuildBattleSeverPersonRankDic()
		{
			if (mGuildBattleSeverPersonRankDic.Count == 0)
			{
				LoadGuildBattleSeverPersonRank();
			}
			return mGuildBattleSeverPersonRankDic;
        }

		public Dictionary<int, GuildChapter> GuildChapterDic()
		{
			if (mGuildChapterDic.Count == 0)
			{
				LoadGuildChapter();
			}
			return mGuildChapterDic;
        }

		public Dictionary<int, GuildChapterFight> GuildChapterFightDic()
		{
			if (mGuildChapterFightDic.Count == 0)
			{
				LoadGuildChapterFight();
			}
			return mGuildChapterFightDic;
        }

		public Dictionary<int, GuildDungeon> GuildDungeonDic()
		{
			if (mGuildDungeonDic.Count == 0)
			{
				LoadGuildDungeon();
			}
			return mGuildDungeonDic;
        }

		public Dictionary<int, GuildDungeonAward> GuildDungeonAwardDic()
		{
			if (mGuildDungeonAwardDic.Count == 0)
			{
				LoadGuildDungeonAward();
			}
			return mGuildDungeonAwardDic;
        }

		public Dictionary<int, GuildDungeonBoss> GuildDungeonBossDic()
		{
			if (mGuildDungeonBossDic.Count == 0)
			{
				LoadGuildDungeonBoss();
			}
			return mGuildDungeonBossDic;
        }

		public Dictionary<int, GuildDungeonSpot> GuildDungeonSpotDic()
		{
			if (mGuildDungeonSpotDic.Count == 0)
			{
				LoadGuildDungeonSpot();
			}
			return mGuildDungeonSpotDic;
        }

		public Dictionary<int, GuildFlag> GuildFlagDic()
		{
			if (mGuildFlagDic.Count == 0)
			{
				LoadGuildFlag();
			}
			return mGuildFlagDic;
        }

		public Dictionary<int, GuildFlagLv> GuildFlagLvDic()
		{
			if (mGuildFlagLvDic.Count == 0)
			{
				LoadGuildFlagLv();
			}
			return mGuildFlagLvDic;
        }

		public Dictionary<int, GuildLog> GuildLogDic()
		{
			if (mGuildLogDic.Count == 0)
			{
				LoadGuildLog();
			}
			return mGuildLogDic;
        }

		public Dictionary<int, GuildLv> GuildLvDic()
		{
			if (mGuildLvDic.Count == 0)
			{
				LoadGuildLv();
			}
			return mGuildLvDic;
        }

		public Dictionary<int, GuildMember> GuildMemberDic()
		{
			if (mGuildMemberDic.Count == 0)
			{
				LoadGuildMember();
			}
			return mGuildMemberDic;
        }

		public Dictionary<int, GuildQualifiction> GuildQualifictionDic()
		{
			if (mGuildQualifictionDic.Count == 0)
			{
				LoadGuildQualifiction();
			}
			return mGuildQualifictionDic;
        }

		/// <summary>
		/// HeroDic and HeroBaseDic are filled separately. A lookup that joins them by id needs both
		/// accessors called, and either one may be the one doing its first load.
		/// </summary>
		public Dictionary<int, Hero> HeroDic()
		{
			if (mHeroDic.Count == 0)
			{
				// LoadHero runs only while the field is empty. Once mHeroDic has entries, later
				// calls never reach this line unless the dictionary is emptied again.
				LoadHero();
			}
			return mHeroDic;
        }

		public Dictionary<int, HeroBase> HeroBaseDic()
		{
			if (mHeroBaseDic.Count == 0)
			{
				LoadHeroBase();
			}
			return mHeroBaseDic;
        }

		public Dictionary<int, HeroEvolution> HeroEvolutionDic()
		{
			if (mHeroEvolutionDic.Count == 0)
			{
				LoadHeroEvolution();
			}
			return mHeroEvolutionDic;
        }

		public Dictionary<int, HeroEvolutionColor> HeroEvolutionColorDic()
		{
			if (mHeroEvolutionColorDic.Count == 0)
			{
				LoadHeroEvolutionColor();
			}
			return mHeroEvolutionColorDic;
        }

		public Dictionary<int, HeroExp> HeroExpDic()
		{
			if (mHeroExpDic.Count == 0)
			{
				LoadHeroExp();
			}
			return mHeroExpDic;
        }

		public Dictionary<int, HeroFetters> HeroFettersDic()
		{
			if (mHeroFettersDic.Count == 0)
			{
				LoadHeroFetters();
			}
			return mHeroFettersDic;
        }

		public Dictionary<int, HeroGift> HeroGiftDic()
		{
			if (mHeroGiftDic.Count == 0)
			{
				LoadHeroGift();
			}
			return mHeroGiftDic;
        }

		public Dictionary<int, HeroGiftCost> HeroGiftCostDic()
		{
			if (mHeroGiftCostDic.Count == 0)
			{
				LoadHeroGiftCost();
			}
			return mHeroGiftCostDic;
        }

		public Dictionary<int, HeroGiftProp> HeroGiftPropDic()
		{
			if (mHeroGiftPropDic.Count == 0)
			{
				LoadHeroGiftProp();
			}
			return mHeroGiftPropDic;
        }

		public Dictionary<int, HeroGiftSkill> HeroGiftSkillDic()
		{
			if (mHeroGiftSkillDic.Count == 0)
			{
				LoadHeroGiftSkill();
			}
			return mHeroGiftSkillDic;
        }

		public Dictionary<int, HeroLabel> HeroLabelDic()
		{
			if (mHeroLabelDic.Count == 0)
			{
				LoadHeroLabel();
			}
			return mHeroLabelDic;
        }

		public Dictionary<int, HeroRecycle> HeroRecycleDic()
		{
			if (mHeroRecycleDic.Count == 0)
			{
				LoadHeroRecycle();
			}
			return mHeroRecycleDic;
        }

		public Dictionary<int, HeroSkin> HeroSkinDic()
		{
			if (mHeroSkinDic.Count == 0)
			{
				LoadHeroSkin();
			}
			return mHeroSkinDic;
        }

		public Dictionary<int, HeroSoul> HeroSoulDic()
		{
			if (mHeroSoulDic.Count == 0)
			{
				LoadHeroSoul();
			}
			return mHeroSoulDic;
        }

		public Dictionary<int, HeroSoulSec> HeroSoulSecDic()
		{
			if (mHeroSoulSecDic.Count == 0)
			{
				LoadHeroSoulSec();
			}
			return mHeroSoulSecDic;
        }

		public Dictionary<int, HeroStar> HeroStarDic()
		{
			if (mHeroStarDic.Count == 0)
			{
				LoadHeroStar();
			}
			return mHeroStarDic;
        }

		public Dictionary<int, HeroStarRecycle> HeroStarRecycleDic()
		{
			if (mHeroStarRecycleDic.Count == 0)
			{
				LoadHeroStarRecycle();
			}
			return mHeroStarRecycleDic;
        }

		/// <summary>
		/// The Home tables follow the same per-table check. HomeFightEffect among them is keyed by
		/// string, unlike its int-keyed neighbours.
		/// </summary>
		public Dictionary<int, HomeArmyCost> HomeArmyCostDic()
		{
			if (mHomeArmyCostDic.Count == 0)
			{
				LoadHomeArmyCost();
			}
			return mHomeArmyCostDic;
        }

		public Dictionary<int, HomeBase> HomeBaseDic()
		{
			if (mHomeBaseDic.Count == 0)
			{
				LoadHomeBase();
			}
			return mHomeBaseDic;
        }

		public Dictionary<int, HomeBuildingLevel> HomeBuildingLevelDic()
		{
			if (mHomeBuildingLevelDic.Count == 0)
			{
				LoadHomeBuildingLevel();
			}
			return mHomeBuildingLevelDic;
        }

		public Dictionary<int, HomeBuildingSlot> HomeBuildingSlotDic()
		{
			if (mHomeBuildingSlotDic.Count == 0)
			{
				LoadHomeBuildingSlot();
			}
			return mHomeBuildingSlotDic;
        }

		public Dictionary<int, HomeBuildingType> HomeBuildingTypeDic()
		{
			if (mHomeBuildingTypeDic.Count == 0)
			{
				LoadHomeBuildingType();
			}
			return mHomeBuildingTypeDic;
        }

		public Dictionary<int, HomeChallenge> HomeChallengeDic()
		{
			if (mHomeChallengeDic.Count == 0)
			{
				LoadHomeChallenge();
			}
			return mHomeChallengeDic;
        }

		/// <summary>
		/// HomeFightEffect entries are fetched by string key. A key that is absent gives
		/// KeyNotFoundException through the indexer, and a null key throws ArgumentNullException.
		/// </summary>
		public Dictionary<string, HomeFightEffect> HomeFightEffectDic()
		{
			if (mHomeFightEffectDic.Count == 0)
			{
				LoadHomeFightEffect();
			}
			// The same string-keyed dictionary object is returned on every call, whether
			// LoadHomeFightEffect ran just now or earlier.
			return mHomeFightEffectDic;
        }

		public Dictionary<int, HomeWorkingSlot> HomeWorkingSlotDic()
		{
			if (mHomeWorkingSlotDic.Count == 0)
			{
				LoadHomeWorkingSlot();
			}
			return mHomeWorkingSlotDic;
        }

		public Dictionary<int, Introduce> IntroduceDic()
		{
			if (mIntroduceDic.Count == 0)
			{
				LoadIntroduce();
			}
			return mIntroduceDic;
        }

		/// <summary>
		/// ItemDic keeps the same lazy shape. The first call pays for LoadItem, and later calls pay
		/// only for the Count check.
		/// </summary>
		public Dictionary<int, Item> ItemDic()
		{
			if (mItemDic.Count == 0)
			{
				LoadItem();
			}
			return mItemDic;
        }

		public Dictionary<int, KickOutReason> KickOutReasonDic()
		{
			if (mKickOutReasonDic.Count == 0)
			{
				LoadKickOutReason();
			}
			return mKickOutReasonDic;
        }

		/// <summary>
		/// Language is string-keyed. A text lookup with a key not in the table needs TryGetValue or
		/// ContainsKey to avoid KeyNotFoundException from the indexer.
		/// </summary>
		public Dictionary<string, Language> LanguageDic()
		{
			if (mLanguageDic.Count == 0)
			{
				// If the language data has no rows, LoadLanguage runs on every call through this
				// accessor, since Count never leaves 0.
				LoadLanguage();
			}
			return mLanguageDic;
        }

		/// <summary>
		/// Language and LanguageCN are separate tables with their own fields. Loading one leaves
		/// the other empty until its own accessor is called.
		/// </summary>
		public Dictionary<string, LanguageCN> LanguageCNDic()
		{
			if (mLanguageCNDic.Count == 0)
			{
				LoadLanguageCN();
			}
			// The same field comes back in both branches, whether or not the load just ran.
			return mLanguageCNDic;
        }

    }
}
