/*
 * Rebuilds lookup dictionaries of configuration rows, one table per method, from one of two
 * sources. Every loader follows the same path. It empties its own dictionary first. If loadFromXML
 * is set, it passes dbPath plus the table name, that dictionary and the matching dbStoreList list
 * to LoadCommon. Otherwise it fills the list through LoadXMLData only when the list is null or
 * empty, then indexes it with GenDicFromList. The loaders share dbPath, loadFromXML and
 * dbStoreList, but each writes only its own dictionary and list, so no loader here needs another
 * to have run first.
 */
using System;
using System.Xml.Serialization;

namespace SanGuo.DB
{
	public partial class DBStore
	{
		/// <summary>
		/// Template for every loader in this class: the result is the bool from LoadCommon or
		/// GenDicFromList, passed back unchanged, and nothing here catches an exception either
		/// helper throws.
		/// </summary>
		public bool LoadCampMine() 
		{
			// Built on every call but read only by the loadFromXML branch; the list branch names
			// the table with the bare string instead.
			string path = dbPath+"CampMine";
			// Emptied before either branch runs, so a repeat call rebuilds mCampMineDic instead of
			// adding to what the last call left.
			mCampMineDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampMine>(path, mCampMineDic, dbStoreList.listCampMine,typeof(CampMine));
			}
			
			// The null test comes first and || short-circuits, so Count is read only on a real
			// list. Example: with loadFromXML false and three rows already in listCampMine,
			// LoadXMLData is skipped and those three rows go straight to GenDicFromList.
			if( null == dbStoreList.listCampMine || 0 == dbStoreList.listCampMine.Count )
			{
				LoadXMLData<CampMine>("CampMine", dbStoreList.listCampMine);
			}
			// Reached whether or not the list was just filled; int is the key type, matching
			// mCampMineDic.
			return GenDicFromList<int, CampMine>(mCampMineDic, dbStoreList.listCampMine,typeof(CampMine));
		}
		/// <summary>
		/// Same steps as LoadCampMine, aimed at mCampMineProductionDic and listCampMineProduction;
		/// neither table reads the other.
		/// </summary>
		public bool LoadCampMineProduction() 
		{
			string path = dbPath+"CampMineProduction";
			mCampMineProductionDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampMineProduction>(path, mCampMineProductionDic, dbStoreList.listCampMineProduction,typeof(CampMineProduction));
			}
			
			// A list left filled by an earlier call is reused as it is, so repeat calls with
			// loadFromXML off never reread this table.
			if( null == dbStoreList.listCampMineProduction || 0 == dbStoreList.listCampMineProduction.Count )
			{
				LoadXMLData<CampMineProduction>("CampMineProduction", dbStoreList.listCampMineProduction);
			}
			return GenDicFromList<int, CampMineProduction>(mCampMineProductionDic, dbStoreList.listCampMineProduction,typeof(CampMineProduction));
		}
		public bool LoadCampMineUnlock() 
		{
			string path = dbPath+"CampMineUnlock";
			mCampMineUnlockDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampMineUnlock>(path, mCampMineUnlockDic, dbStoreList.listCampMineUnlock,typeof(CampMineUnlock));
			}
			
			if( null == dbStoreList.listCampMineUnlock || 0 == dbStoreList.listCampMineUnlock.Count )
			{
				// The name given to LoadXMLData is the same text appended to dbPath above;
				// changing one without the other makes the two branches read different tables.
				LoadXMLData<CampMineUnlock>("CampMineUnlock", dbStoreList.listCampMineUnlock);
			}
			return GenDicFromList<int, CampMineUnlock>(mCampMineUnlockDic, dbStoreList.listCampMineUnlock,typeof(CampMineUnlock));
		}
		public bool LoadCampMineUpgrade() 
		{
			string path = dbPath+"CampMineUpgrade";
			// Cleared even when the load then returns false, so after a failed call
			// mCampMineUpgradeDic holds nothing from before it.
			mCampMineUpgradeDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampMineUpgrade>(path, mCampMineUpgradeDic, dbStoreList.listCampMineUpgrade,typeof(CampMineUpgrade));
			}
			
			if( null == dbStoreList.listCampMineUpgrade || 0 == dbStoreList.listCampMineUpgrade.Count )
			{
				LoadXMLData<CampMineUpgrade>("CampMineUpgrade", dbStoreList.listCampMineUpgrade);
			}
			return GenDicFromList<int, CampMineUpgrade>(mCampMineUpgradeDic, dbStoreList.listCampMineUpgrade,typeof(CampMineUpgrade));
		}
		public bool LoadCampOfficeRank() 
		{
			string path = dbPath+"CampOfficeRank";
			mCampOfficeRankDic.Clear();
			if(loadFromXML)
			{
				// This return ends the method, so in XML mode the list check below is never
				// reached for CampOfficeRank.
				return LoadCommon<int, CampOfficeRank>(path, mCampOfficeRankDic, dbStoreList.listCampOfficeRank,typeof(CampOfficeRank));
			}
			
			if( null == dbStoreList.listCampOfficeRank || 0 == dbStoreList.listCampOfficeRank.Count )
			{
				LoadXMLData<CampOfficeRank>("CampOfficeRank", dbStoreList.listCampOfficeRank);
			}
			return GenDicFromList<int, CampOfficeRank>(mCampOfficeRankDic, dbStoreList.listCampOfficeRank,typeof(CampOfficeRank));
		}
		public bool LoadCampOfficeRight() 
		{
			string path = dbPath+"CampOfficeRight";
			mCampOfficeRightDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampOfficeRight>(path, mCampOfficeRightDic, dbStoreList.listCampOfficeRight,typeof(CampOfficeRight));
			}
			
			if( null == dbStoreList.listCampOfficeRight || 0 == dbStoreList.listCampOfficeRight.Count )
			{
				LoadXMLData<CampOfficeRight>("CampOfficeRight", dbStoreList.listCampOfficeRight);
			}
			// The generic argument and the typeof argument both name CampOfficeRight;
			// GenDicFromList receives the row type twice, once as a type argument and once as a
			// runtime Type.
			return GenDicFromList<int, CampOfficeRight>(mCampOfficeRightDic, dbStoreList.listCampOfficeRight,typeof(CampOfficeRight));
		}
		public bool LoadCampReward() 
		{
			string path = dbPath+"CampReward";
			mCampRewardDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampReward>(path, mCampRewardDic, dbStoreList.listCampReward,typeof(CampReward));
			}
			
			// A Count of zero counts the same as null: an empty listCampReward is treated as not
			// yet loaded and is filled before indexing.
			if( null == dbStoreList.listCampReward || 0 == dbStoreList.listCampReward.Count )
			{
				LoadXMLData<CampReward>("CampReward", dbStoreList.listCampReward);
			}
			return GenDicFromList<int, CampReward>(mCampRewardDic, dbStoreList.listCampReward,typeof(CampReward));
		}
		public bool LoadCampRoleReward() 
		{
			string path = dbPath+"CampRoleReward";
			mCampRoleRewardDic.Clear();
			if(loadFromXML)
			{
				// XML mode still passes listCampRoleReward, so LoadCommon is handed the same list
				// the other branch would fill.
				return LoadCommon<int, CampRoleReward>(path, mCampRoleRewardDic, dbStoreList.listCampRoleReward,typeof(CampRoleReward));
			}
			
			if( null == dbStoreList.listCampRoleReward || 0 == dbStoreList.listCampRoleReward.Count )
			{
				LoadXMLData<CampRoleReward>("CampRoleReward", dbStoreList.listCampRoleReward);
			}
			return GenDicFromList<int, CampRoleReward>(mCampRoleRewardDic, dbStoreList.listCampRoleReward,typeof(CampRoleReward));
		}
		public bool LoadCampThrough() 
		{
			// path is rebuilt from the shared dbPath on each call, so a change to dbPath is
			// picked up the next time this runs.
			string path = dbPath+"CampThrough";
			mCampThroughDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampThrough>(path, mCampThroughDic, dbStoreList.listCampThrough,typeof(CampThrough));
			}
			
			if( null == dbStoreList.listCampThrough || 0 == dbStoreList.listCampThrough.Count )
			{
				LoadXMLData<CampThrough>("CampThrough", dbStoreList.listCampThrough);
			}
			return GenDicFromList<int, CampThrough>(mCampThroughDic, dbStoreList.listCampThrough,typeof(CampThrough));
		}
		public bool LoadCampThroughItem() 
		{
			string path = dbPath+"CampThroughItem";
			mCampThroughItemDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampThroughItem>(path, mCampThroughItemDic, dbStoreList.listCampThroughItem,typeof(CampThroughItem));
			}
			
			if( null == dbStoreList.listCampThroughItem || 0 == dbStoreList.listCampThroughItem.Count )
			{
				LoadXMLData<CampThroughItem>("CampThroughItem", dbStoreList.listCampThroughItem);
			}
			// Indexes listCampThroughItem as it stands after the check, so rows the list already
			// held are indexed rather than replaced by a fresh read.
			return GenDicFromList<int, CampThroughItem>(mCampThroughItemDic, dbStoreList.listCampThroughItem,typeof(CampThroughItem));
		}
		public bool LoadCampTurntable() 
		{
			string path = dbPath+"CampTurntable";
			// Only mCampTurntableDic is cleared; every other table's dictionary keeps its entries
			// while this one reloads.
			mCampTurntableDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CampTurntable>(path, mCampTurntableDic, dbStoreList.listCampTurntable,typeof(CampTurntable));
			}
			
			if( null == dbStoreList.listCampTurntable || 0 == dbStoreList.listCampTurntable.Count )
			{
				LoadXMLData<CampTurntable>("CampTurntable", dbStoreList.listCampTurntable);
			}
			return GenDicFromList<int, CampTurntable>(mCampTurntableDic, dbStoreList.listCampTurntable,typeof(CampTurntable));
		}
		public bool LoadChannelBase() 
		{
			string path = dbPath+"ChannelBase";
			// Clear and rebuild happen in one call with no copy kept, so the previous ChannelBase
			// entries cannot be restored if the rebuild returns false.
			mChannelBaseDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, ChannelBase>(path, mChannelBaseDic, dbStoreList.listChannelBase,typeof(ChannelBase));
			}
			
			if( null == dbStoreList.listChannelBase || 0 == dbStoreList.listChannelBase.Count )
			{
				LoadXMLData<ChannelBase>("ChannelBase", dbStoreList.listChannelBase);
			}
			return GenDicFromList<int, ChannelBase>(mChannelBaseDic, dbStoreList.listChannelBase,typeof(ChannelBase));
		}
		public bool LoadChapter() 
		{
			string path = dbPath+"Chapter";
			mChapterDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Chapter>(path, mChapterDic, dbStoreList.listChapter,typeof(Chapter));
			}
			
			// Example: with listChapter empty, Count is 0, LoadXMLData runs for Chapter, and
			// GenDicFromList then indexes whatever listChapter holds afterwards.
			if( null == dbStoreList.listChapter || 0 == dbStoreList.listChapter.Count )
			{
				LoadXMLData<Chapter>("Chapter", dbStoreList.listChapter);
			}
			return GenDicFromList<int, Chapter>(mChapterDic, dbStoreList.listChapter,typeof(Chapter));
		}
		public bool LoadChatBase() 
		{
			string path = dbPath+"ChatBase";
			mChatBaseDic.Clear();
			if(loadFromXML)
			{
				// The first argument is the full path, dbPath plus ChatBase, while LoadXMLData
				// below receives only the table name.
				return LoadCommon<int, ChatBase>(path, mChatBaseDic, dbStoreList.listChatBase,typeof(ChatBase));
			}
			
			if( null == dbStoreList.listChatBase || 0 == dbStoreList.listChatBase.Count )
			{
				LoadXMLData<ChatBase>("ChatBase", dbStoreList.listChatBase);
			}
			return GenDicFromList<int, ChatBase>(mChatBaseDic, dbStoreList.listChatBase,typeof(ChatBase));
		}
		public bool LoadChatNotice() 
		{
			string path = dbPath+"ChatNotice";
			mChatNoticeDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, ChatNotice>(path, mChatNoticeDic, dbStoreList.listChatNotice,typeof(ChatNotice));
			}
			
			// Only null or empty triggers a fill; a partly filled listChatNotice is treated as
			// complete and indexed as it stands.
			if( null == dbStoreList.listChatNotice || 0 == dbStoreList.listChatNotice.Count )
			{
				LoadXMLData<ChatNotice>("ChatNotice", dbStoreList.listChatNotice);
			}
			return GenDicFromList<int, ChatNotice>(mChatNoticeDic, dbStoreList.listChatNotice,typeof(ChatNotice));
		}
		public bool LoadCoin() 
		{
			string path = dbPath+"Coin";
			mCoinDic.Clear();
			if(loadFromXML)
			{
				// With loadFromXML set, this method makes no null or empty check of listCoin
				// before handing it to LoadCommon.
				return LoadCommon<int, Coin>(path, mCoinDic, dbStoreList.listCoin,typeof(Coin));
			}
			
			if( null == dbStoreList.listCoin || 0 == dbStoreList.listCoin.Count )
			{
				LoadXMLData<Coin>("Coin", dbStoreList.listCoin);
			}
			return GenDicFromList<int, Coin>(mCoinDic, dbStoreList.listCoin,typeof(Coin));
		}
		public bool LoadCoinLevel() 
		{
			string path = dbPath+"CoinLevel";
			mCoinLevelDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CoinLevel>(path, mCoinLevelDic, dbStoreList.listCoinLevel,typeof(CoinLevel));
			}
			
			if( null == dbStoreList.listCoinLevel || 0 == dbStoreList.listCoinLevel.Count )
			{
				LoadXMLData<CoinLevel>("CoinLevel", dbStoreList.listCoinLevel);
			}
			// True or false from GenDicFromList is the whole result; callers get no sign of
			// whether LoadXMLData ran first.
			return GenDicFromList<int, CoinLevel>(mCoinLevelDic, dbStoreList.listCoinLevel,typeof(CoinLevel));
		}
		public bool LoadCoinPurchase() 
		{
			string path = dbPath+"CoinPurchase";
			// Clearing comes before the loadFromXML test, so both sources start from an empty
			// mCoinPurchaseDic.
			mCoinPurchaseDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, CoinPurchase>(path, mCoinPurchaseDic, dbStoreList.listCoinPurchase,typeof(CoinPurchase));
			}
			
			if( null == dbStoreList.listCoinPurchase || 0 == dbStoreList.listCoinPurchase.Count )
			{
				LoadXMLData<CoinPurchase>("CoinPurchase", dbStoreList.listCoinPurchase);
			}
			return GenDicFromList<int, CoinPurchase>(mCoinPurchaseDic, dbStoreList.listCoinPurchase,typeof(CoinPurchase));
		}
		/// <summary>
		/// The one loader in this file keyed by string rather than int; mCommitLikeDic and both
		/// helper calls use string as the key type.
		/// </summary>
		public bool LoadCommitLike() 
		{
			string path = dbPath+"CommitLike";
			mCommitLikeDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<string, CommitLike>(path, mCommitLikeDic, dbStoreList.listCommitLike,typeof(CommitLike));
			}
			
			if( null == dbStoreList.listCommitLike || 0 == dbStoreList.listCommitLike.Count )
			{
				LoadXMLData<CommitLike>("CommitLike", dbStoreList.listCommitLike);
			}
			// Lookups on this table therefore take a string key, unlike every other table loaded
			// here.
			return GenDicFromList<string, CommitLike>(mCommitLikeDic, dbStoreList.listCommitLike,typeof(CommitLike));
		}
		public bool LoadDailySumPayReward() 
		{
			string path = dbPath+"DailySumPayReward";
			mDailySumPayRewardDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, DailySumPayReward>(path, mDailySumPayRewardDic, dbStoreList.listDailySumPayReward,typeof(DailySumPayReward));
			}
			
			if( null == dbStoreList.listDailySumPayReward || 0 == dbStoreList.listDailySumPayReward.Count )
			{
				// LoadXMLData is told only the table name and the target list; it receives neither
				// dbPath nor the dictionary.
				LoadXMLData<DailySumPayReward>("DailySumPayReward", dbStoreList.listDailySumPayReward);
			}
			return GenDicFromList<int, DailySumPayReward>(mDailySumPayRewardDic, dbStoreList.listDailySumPayReward,typeof(DailySumPayReward));
		}
		public bool LoadDailyTask() 
		{
			string path = dbPath+"DailyTask";
			// Each call starts mDailyTaskDic from empty, so a row missing from the list or files
			// used this time is absent afterward, even if an earlier load had it.
			mDailyTaskDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, DailyTask>(path, mDailyTaskDic, dbStoreList.listDailyTask,typeof(DailyTask));
			}
			
			if( null == dbStoreList.listDailyTask || 0 == dbStoreList.listDailyTask.Count )
			{
				LoadXMLData<DailyTask>("DailyTask", dbStoreList.listDailyTask);
			}
			return GenDicFromList<int, DailyTask>(mDailyTaskDic, dbStoreList.listDailyTask,typeof(DailyTask));
		}
		public bool LoadDepreFactor() 
		{
			string path = dbPath+"DepreFactor";
			mDepreFactorDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, DepreFactor>(path, mDepreFactorDic, dbStoreList.listDepreFactor,typeof(DepreFactor));
			}
			
			if( null == dbStoreList.listDepreFactor || 0 == dbStoreList.listDepreFactor.Count )
			{
				LoadXMLData<DepreFactor>("DepreFactor", dbStoreList.listDepreFactor);
			}
			// Runs in list mode only; its list argument is the same field the check above just
			// tested and may have filled.
			return GenDicFromList<int, DepreFactor>(mDepreFactorDic, dbStoreList.listDepreFactor,typeof(DepreFactor));
		}
		public bool LoadDrawing() 
		{
			string path = dbPath+"Drawing";
			mDrawingDic.Clear();
			if(loadFromXML)
			{
				// Returning LoadCommon's result directly means a false from it reaches the caller
				// with mDrawingDic already cleared.
				return LoadCommon<int, Drawing>(path, mDrawingDic, dbStoreList.listDrawing,typeof(Drawing));
			}
			
			if( null == dbStoreList.listDrawing || 0 == dbStoreList.listDrawing.Count )
			{
				LoadXMLData<Drawing>("Drawing", dbStoreList.listDrawing);
			}
			return GenDicFromList<int, Drawing>(mDrawingDic, dbStoreList.listDrawing,typeof(Drawing));
		}
		public bool LoadDropbox() 
		{
			string path = dbPath+"Dropbox";
			mDropboxDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Dropbox>(path, mDropboxDic, dbStoreList.listDropbox,typeof(Dropbox));
			}
			
			// The field is read anew in the condition and again at each call below, with no local
			// copy of listDropbox kept.
			if( null == dbStoreList.listDropbox || 0 == dbStoreList.listDropbox.Count )
			{
				LoadXMLData<Dropbox>("Dropbox", dbStoreList.listDropbox);
			}
			return GenDicFromList<int, Dropbox>(mDropboxDic, dbStoreList.listDropbox,typeof(Dropbox));
		}
		public bool LoadEmail() 
		{
			string path = dbPath+"Email";
			// Clearing here keeps the emptying step identical for both branches of LoadEmail.
			mEmailDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Email>(path, mEmailDic, dbStoreList.listEmail,typeof(Email));
			}
			
			if( null == dbStoreList.listEmail || 0 == dbStoreList.listEmail.Count )
			{
				LoadXMLData<Email>("Email", dbStoreList.listEmail);
			}
			return GenDicFromList<int, Email>(mEmailDic, dbStoreList.listEmail,typeof(Email));
		}
		/// <summary>
		/// Equip and EquipBase, below, load into separate dictionaries from separate lists; loading
		/// one leaves the other untouched.
		/// </summary>
		public bool LoadEquip() 
		{
			string path = dbPath+"Equip";
			mEquipDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Equip>(path, mEquipDic, dbStoreList.listEquip,typeof(Equip));
			}
			
			if( null == dbStoreList.listEquip || 0 == dbStoreList.listEquip.Count )
			{
				LoadXMLData<Equip>("Equip", dbStoreList.listEquip);
			}
			return GenDicFromList<int, Equip>(mEquipDic, dbStoreList.listEquip,typeof(Equip));
		}
		public bool LoadEquipBase() 
		{
			string path = dbPath+"EquipBase";
			mEquipBaseDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, EquipBase>(path, mEquipBaseDic, dbStoreList.listEquipBase,typeof(EquipBase));
			}
			
			if( null == dbStoreList.listEquipBase || 0 == dbStoreList.listEquipBase.Count )
			{
				// Fills listEquipBase only when it has no rows; to make a later list-mode call
				// read the files again, the list must be emptied first, since this check otherwise
				// skips the read.
				LoadXMLData<EquipBase>("EquipBase", dbStoreList.listEquipBase);
			}
			return GenDicFromList<int, EquipBase>(mEquipBaseDic, dbStoreList.listEquipBase,typeof(EquipBase));
		}
		public bool LoadEquipCoinCost() 
		{
			string path = dbPath+"EquipCoinCost";
			mEquipCoinCostDic.Clear();
			if(loadFromXML)
			{
				// path here ends in EquipCoinCost, the same text as the generic row type, a
				// match every loader in this file keeps.
				return LoadCommon<int, EquipCoinCost>(path, mEquipCoinCostDic, dbStoreList.listEquipCoinCost,typeof(EquipCoinCost));
			}
			
			if( null == dbStoreList.listEquipCoinCost || 0 == dbStoreList.listEquipCoinCost.Count )
			{
				LoadXMLData<EquipCoinCost>("EquipCoinCost", dbStoreList.listEquipCoinCost);
			}
			return GenDicFromList<int, EquipCoinCost>(mEquipCoinCostDic, dbStoreList.listEquipCoinCost,typeof(EquipCoinCost));
		}
		public bool LoadEquipMaterialGroup() 
		{
			string path = dbPath+"EquipMaterialGroup";
			mEquipMaterialGroupDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, EquipMaterialGroup>(path, mEquipMaterialGroupDic, dbStoreList.listEquipMaterialGroup,typeof(EquipMaterialGroup));
			}
			
			if( null == dbStoreList.listEquipMaterialGroup || 0 == dbStoreList.listEquipMaterialGroup.Count )
			{
				LoadXMLData<EquipMaterialGroup>("EquipMaterialGroup", dbStoreList.listEquipMaterialGroup);
			}
			// Indexing never starts before LoadXMLData, when it was called, has returned.
			return GenDicFromList<int, EquipMaterialGroup>(mEquipMaterialGroupDic, dbStoreList.listEquipMaterialGroup,typeof(EquipMaterialGroup));
		}
		public bool LoadEquipRecycle() 
		{
			string path = dbPath+"EquipRecycle";
			mEquipRecycleDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, EquipRecycle>(path, mEquipRecycleDic, dbStoreList.listEquipRecycle,typeof(EquipRecycle));
			}
			
			// Example: loadFromXML false and listEquipRecycle holding rows means the method is one
			// Clear plus one GenDicFromList call.
			if( null == dbStoreList.listEquipRecycle || 0 == dbStoreList.listEquipRecycle.Count )
			{
				LoadXMLData<EquipRecycle>("EquipRecycle", dbStoreList.listEquipRecycle);
			}
			return GenDicFromList<int, EquipRecycle>(mEquipRecycleDic, dbStoreList.listEquipRecycle,typeof(EquipRecycle));
		}
		public bool LoadErrorcode() 
		{
			string path = dbPath+"Errorcode";
			mErrorcodeDic.Clear();
			if(loadFromXML)
			{
				// Keyed by int like most tables here; mErrorcodeDic has to agree with the
				// LoadCommon type arguments.
				return LoadCommon<int, Errorcode>(path, mErrorcodeDic, dbStoreList.listErrorcode,typeof(Errorcode));
			}
			
			if( null == dbStoreList.listErrorcode || 0 == dbStoreList.listErrorcode.Count )
			{
				LoadXMLData<Errorcode>("Errorcode", dbStoreList.listErrorcode);
			}
			return GenDicFromList<int, Errorcode>(mErrorcodeDic, dbStoreList.listErrorcode,typeof(Errorcode));
		}
		public bool LoadEventRecruit() 
		{
			string path = dbPath+"EventRecruit";
			mEventRecruitDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, EventRecruit>(path, mEventRecruitDic, dbStoreList.listEventRecruit,typeof(EventRecruit));
			}
			
			// The check guards only LoadXMLData; GenDicFromList below runs whether or not the
			// condition held.
			if( null == dbStoreList.listEventRecruit || 0 == dbStoreList.listEventRecruit.Count )
			{
				LoadXMLData<EventRecruit>("EventRecruit", dbStoreList.listEventRecruit);
			}
			return GenDicFromList<int, EventRecruit>(mEventRecruitDic, dbStoreList.listEventRecruit,typeof(EventRecruit));
		}
		/// <summary>
		/// Exchange and ExchangeBase are loaded by separate calls; calling this does not reload
		/// ExchangeBase.
		/// </summary>
		public bool LoadExchange() 
		{
			string path = dbPath+"Exchange";
			mExchangeDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Exchange>(path, mExchangeDic, dbStoreList.listExchange,typeof(Exchange));
			}
			
			if( null == dbStoreList.listExchange || 0 == dbStoreList.listExchange.Count )
			{
				LoadXMLData<Exchange>("Exchange", dbStoreList.listExchange);
			}
			return GenDicFromList<int, Exchange>(mExchangeDic, dbStoreList.listExchange,typeof(Exchange));
		}
		public bool LoadExchangeBase() 
		{
			string path = dbPath+"ExchangeBase";
			mExchangeBaseDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, ExchangeBase>(path, mExchangeBaseDic, dbStoreList.listExchangeBase,typeof(ExchangeBase));
			}
			
			// When listExchangeBase already has rows, no file read happens in this branch at all.
			if( null == dbStoreList.listExchangeBase || 0 == dbStoreList.listExchangeBase.Count )
			{
				LoadXMLData<ExchangeBase>("ExchangeBase", dbStoreList.listExchangeBase);
			}
			return GenDicFromList<int, ExchangeBase>(mExchangeBaseDic, dbStoreList.listExchangeBase,typeof(ExchangeBase));
		}
		public bool LoadFemaleFirstName() 
		{
			string path = dbPath+"FemaleFirstName";
			mFemaleFirstNameDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, FemaleFirstName>(path, mFemaleFirstNameDic, dbStoreList.listFemaleFirstName,typeof(FemaleFirstName));
			}
			
			if( null == dbStoreList.listFemaleFirstName || 0 == dbStoreList.listFemaleFirstName.Count )
			{
				LoadXMLData<FemaleFirstName>("FemaleFirstName", dbStoreList.listFemaleFirstName);
			}
			// The bool returned here, like every loader's, reports only this table; a caller
			// loading several must check each result.
			return GenDicFromList<int, FemaleFirstName>(mFemaleFirstNameDic, dbStoreList.listFemaleFirstName,typeof(FemaleFirstName));
		}
		public bool LoadFightBorn() 
		{
			string path = dbPath+"FightBorn";
			// Because the Clear precedes both branches, an exception from either helper leaves
			// mFightBornDic without the entries it had before the call.
			mFightBornDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, FightBorn>(path, mFightBornDic, dbStoreList.listFightBorn,typeof(FightBorn));
			}
			
			if( null == dbStoreList.listFightBorn || 0 == dbStoreList.listFightBorn.Count )
			{
				LoadXMLData<FightBorn>("FightBorn", dbStoreList.listFightBorn);
			}
			return GenDicFromList<int, FightBorn>(mFightBornDic, dbStoreList.listFightBorn,typeof(FightBorn));
		}
		public bool LoadFightGuide() 
		{
			string path = dbPath+"FightGuide";
			mFightGuideDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, FightGuide>(path, mFightGuideDic, dbStoreList.listFightGuide,typeof(FightGuide));
			}
			
			// Reading Count on a null list would throw, which the null test placed first prevents.
			if( null == dbStoreList.listFightGuide || 0 == dbStoreList.listFightGuide.Count )
			{
				LoadXMLData<FightGuide>("FightGuide", dbStoreList.listFightGuide);
			}
			return GenDicFromList<int, FightGuide>(mFightGuideDic, dbStoreList.listFightGuide,typeof(FightGuide));
		}
		public bool LoadFightSet() 
		{
			string path = dbPath+"FightSet";
			mFightSetDic.Clear();
			if(loadFromXML)
			{
				// In XML mode this one call covers the whole load; nothing after it runs for
				// FightSet.
				return LoadCommon<int, FightSet>(path, mFightSetDic, dbStoreList.listFightSet,typeof(FightSet));
			}
			
			if( null == dbStoreList.listFightSet || 0 == dbStoreList.listFightSet.Count )
			{
				LoadXMLData<FightSet>("FightSet", dbStoreList.listFightSet);
			}
			return GenDicFromList<int, FightSet>(mFightSetDic, dbStoreList.listFightSet,typeof(FightSet));
		}
		public bool LoadForge() 
		{
			string path = dbPath+"Forge";
			mForgeDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Forge>(path, mForgeDic, dbStoreList.listForge,typeof(Forge));
			}
			
			// Example: a listForge with one row is not empty, so LoadXMLData is skipped and only
			// that one row reaches GenDicFromList.
			if( null == dbStoreList.listForge || 0 == dbStoreList.listForge.Count )
			{
				LoadXMLData<Forge>("Forge", dbStoreList.listForge);
			}
			return GenDicFromList<int, Forge>(mForgeDic, dbStoreList.listForge,typeof(Forge));
		}
		/// <summary>
		/// Form and FormRestrict below are separate tables, each with its own dictionary, list and
		/// table name.
		/// </summary>
		public bool LoadForm() 
		{
			string path = dbPath+"Form";
			mFormDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Form>(path, mFormDic, dbStoreList.listForm,typeof(Form));
			}
			
			if( null == dbStoreList.listForm || 0 == dbStoreList.listForm.Count )
			{
				LoadXMLData<Form>("Form", dbStoreList.listForm);
			}
			return GenDicFromList<int, Form>(mFormDic, dbStoreList.listForm,typeof(Form));
		}
		public bool LoadFormRestrict() 
		{
			string path = dbPath+"FormRestrict";
			mFormRestrictDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, FormRestrict>(path, mFormRestrictDic, dbStoreList.listFormRestrict,typeof(FormRestrict));
			}
			
			if( null == dbStoreList.listFormRestrict || 0 == dbStoreList.listFormRestrict.Count )
			{
				LoadXMLData<FormRestrict>("FormRestrict", dbStoreList.listFormRestrict);
			}
			// The Type passed as the last argument is typeof(FormRestrict), kept in step with the
			// generic row type.
			return GenDicFromList<int, FormRestrict>(mFormRestrictDic, dbStoreList.listFormRestrict,typeof(FormRestrict));
		}
		public bool LoadFragConvert() 
		{
			string path = dbPath+"FragConvert";
			// Runs before the mode test, so even a call that fails straight away in LoadCommon
			// leaves mFragConvertDic empty of old rows.
			mFragConvertDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, FragConvert>(path, mFragConvertDic, dbStoreList.listFragConvert,typeof(FragConvert));
			}
			
			if( null == dbStoreList.listFragConvert || 0 == dbStoreList.listFragConvert.Count )
			{
				LoadXMLData<FragConvert>("FragConvert", dbStoreList.listFragConvert);
			}
			return GenDicFromList<int, FragConvert>(mFragConvertDic, dbStoreList.listFragConvert,typeof(FragConvert));
		}
		public bool LoadFunction() 
		{
			string path = dbPath+"Function";
			mFunctionDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Function>(path, mFunctionDic, dbStoreList.listFunction,typeof(Function));
			}
			
			// Only null or zero rows trigger LoadXMLData for Function; any other list state is
			// indexed directly.
			if( null == dbStoreList.listFunction || 0 == dbStoreList.listFunction.Count )
			{
				LoadXMLData<Function>("Function", dbStoreList.listFunction);
			}
			return GenDicFromList<int, Function>(mFunctionDic, dbStoreList.listFunction,typeof(Function));
		}
		public bool LoadFunctionOpen() 
		{
			string path = dbPath+"FunctionOpen";
			mFunctionOpenDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, FunctionOpen>(path, mFunctionOpenDic, dbStoreList.listFunctionOpen,typeof(FunctionOpen));
			}
			
			if( null == dbStoreList.listFunctionOpen || 0 == dbStoreList.listFunctionOpen.Count )
			{
				LoadXMLData<FunctionOpen>("FunctionOpen", dbStoreList.listFunctionOpen);
			}
			// Function and FunctionOpen index into different dictionaries, so loading one does not
			// refresh the other.
			return GenDicFromList<int, FunctionOpen>(mFunctionOpenDic, dbStoreList.listFunctionOpen,typeof(FunctionOpen));
		}
		public bool LoadFund() 
		{
			string path = dbPath+"Fund";
			mFundDic.Clear();
			if(loadFromXML)
			{
				// The path passed to LoadCommon is dbPath with Fund appended directly, with no
				// separator added here.
				return LoadCommon<int, Fund>(path, mFundDic, dbStoreList.listFund,typeof(Fund));
			}
			
			if( null == dbStoreList.listFund || 0 == dbStoreList.listFund.Count )
			{
				LoadXMLData<Fund>("Fund", dbStoreList.listFund);
			}
			return GenDicFromList<int, Fund>(mFundDic, dbStoreList.listFund,typeof(Fund));
		}
		public bool LoadGem() 
		{
			string path = dbPath+"Gem";
			mGemDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Gem>(path, mGemDic, dbStoreList.listGem,typeof(Gem));
			}
			
			// Gem and GemCellType below each check their own list, so an empty listGemCellType
			// does not make LoadGem read anything.
			if( null == dbStoreList.listGem || 0 == dbStoreList.listGem.Count )
			{
				LoadXMLData<Gem>("Gem", dbStoreList.listGem);
			}
			return GenDicFromList<int, Gem>(mGemDic, dbStoreList.listGem,typeof(Gem));
		}
		public bool LoadGemCellType() 
		{
			string path = dbPath+"GemCellType";
			mGemCellTypeDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, GemCellType>(path, mGemCellTypeDic, dbStoreList.listGemCellType,typeof(GemCellType));
			}
			
			if( null == dbStoreList.listGemCellType || 0 == dbStoreList.listGemCellType.Count )
			{
				LoadXMLData<GemCellType>("GemCellType", dbStoreList.listGemCellType);
			}
			// Whatever listGemCellType holds after the check is what gets indexed; this method
			// does no filtering.
			return GenDicFromList<int, GemCellType>(mGemCellTypeDic, dbStoreList.listGemCellType,typeof(GemCellType));
		}
		public bool LoadGrowing() 
		{
			string path = dbPath+"Growing";
			// mGrowingDic is emptied on every call, so calling LoadGrowing twice leaves it built
			// once, not doubled.
			mGrowingDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, Growing>(path, mGrowingDic, dbStoreList.listGrowing,typeof(Growing));
			}
			
			if( null == dbStoreList.listGrowing || 0 == dbStoreList.listGrowing.Count )
			{
				LoadXMLData<Growing>("Growing", dbStoreList.listGrowing);
			}
			return GenDicFromList<int, Growing>(mGrowingDic, dbStoreList.listGrowing,typeof(Growing));
		}
		public bool LoadGuideStep() 
		{
			string path = dbPath+"GuideStep";
			mGuideStepDic.Clear();
			if(loadFromXML)
			{
				return LoadCommon<int, GuideStep>(path, mGuideStepDic, dbStoreList.listGuideStep,typeof(GuideStep));
			}
			
			if( null == dbStoreList.listGuideStep || 0 == dbStoreList.listGuideStep.Count )
			{
				LoadXMLData<GuideStep>("GuideStep", dbStoreList.listGuideStep);
			}
			// Last loader in this file; like the rest it returns the helper's bool and leaves
			// listGuideStep in place for the next call to reuse.
			return GenDicFromList<int, GuideStep>(mGuideStepDic, dbStoreList.listGuideStep,typeof(GuideStep));
		}
	}
}
