/*
 * The loaders of the tables from GuideSubStep to HomeWorkingSlot, in the same steps as every other
 * loader: empty the table's dictionary, then read the table through LoadCommon when loadFromXML is
 * set, or else fill its dbStoreList list through LoadXMLData (only while that list is empty) and
 * key the list with GenDicFromList.
 */
namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Hands back the bool from LoadCommon or GenDicFromList unchanged and adds no check of its
        /// own, so a false result from either helper reaches the caller as is. Rows are keyed by
        /// int, as in every loader in this file except LoadHomeFightEffect, which uses string keys.
        /// </summary>
        public bool LoadGuideSubStep()
        {
            // The table name is joined straight onto dbPath with no separator, so any divider
            // between folder and name has to be part of dbPath itself. For example, a dbPath of
            // "Data/" gives "Data/GuideSubStep". The value is built in both branches but only
            // LoadCommon reads it.
            string path = dbPath + "GuideSubStep";
            // The dictionary is emptied before the branch is chosen, so whichever helper runs
            // starts from an empty dictionary. Entries from an earlier call of this loader do not
            // outlive the reload.
            mGuideSubStepDic.Clear();
            // loadFromXML is read on every call rather than once, so changing it between two calls
            // of the same loader switches that table to the other source on its next load.
            if (loadFromXML)
            {
                return LoadCommon<int, GuideSubStep>(path, mGuideSubStepDic, dbStoreList.listGuideSubStep, typeof(GuideSubStep));
            }
            else
            {
                // LoadXMLData is called only for a null or zero-count list. When the list already
                // holds rows from an earlier call, no new read happens and those same rows are
                // keyed again.
                if (dbStoreList.listGuideSubStep == null || dbStoreList.listGuideSubStep.Count == 0)
                {
                    // LoadXMLData gets the bare table name, not path, so dbPath plays no part in
                    // this branch.
                    LoadXMLData<GuideSubStep>("GuideSubStep", dbStoreList.listGuideSubStep);
                }
                // In this branch the list outlives the call but the dictionary does not. The
                // dictionary was just emptied and is rebuilt from the list each time, so it always
                // mirrors whatever the list holds at this moment.
                return GenDicFromList<int, GuideSubStep>(mGuideSubStepDic, dbStoreList.listGuideSubStep, typeof(GuideSubStep));
            }
        }
        /// <summary>
        /// Same int-keyed steps as LoadGuideSubStep. The text "GuildBase" appears both in the path
        /// and in the LoadXMLData call, and the two have to match, or the two branches would read
        /// tables of different names.
        /// </summary>
        public bool LoadGuildBase()
        {
            string path = dbPath + "GuildBase";
            mGuildBaseDic.Clear();
            if (loadFromXML)
            {
                // Both the dictionary and dbStoreList.listGuildBase go to LoadCommon, so this
                // branch also works with the list, though only the other branch tests whether the
                // list is empty.
                return LoadCommon<int, GuildBase>(path, mGuildBaseDic, dbStoreList.listGuildBase, typeof(GuildBase));
            }
            else
            {
                if (dbStoreList.listGuildBase == null || dbStoreList.listGuildBase.Count == 0)
                {
                    LoadXMLData<GuildBase>("GuildBase", dbStoreList.listGuildBase);
                }
                return GenDicFromList<int, GuildBase>(mGuildBaseDic, dbStoreList.listGuildBase, typeof(GuildBase));
            }
        }
        /// <summary>
        /// A second call empties mGuildBattleChatDic and, in the list branch, refills it from the
        /// rows already in listGuildBattleChat. Because LoadXMLData is skipped once the list has
        /// rows, repeated calls do not read the table again.
        /// </summary>
        public bool LoadGuildBattleChat()
        {
            string path = dbPath + "GuildBattleChat";
            mGuildBattleChatDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildBattleChat>(path, mGuildBattleChatDic, dbStoreList.listGuildBattleChat, typeof(GuildBattleChat));
            }
            else
            {
                if (dbStoreList.listGuildBattleChat == null || dbStoreList.listGuildBattleChat.Count == 0)
                {
                    LoadXMLData<GuildBattleChat>("GuildBattleChat", dbStoreList.listGuildBattleChat);
                }
                return GenDicFromList<int, GuildBattleChat>(mGuildBattleChatDic, dbStoreList.listGuildBattleChat, typeof(GuildBattleChat));
            }
        }
        /// <summary>
        /// typeof(GuildBattleCity) is passed next to the generic argument naming the same type, so
        /// each helper gets the row type twice. When copying this loader for another table, keep
        /// both naming the same type.
        /// </summary>
        public bool LoadGuildBattleCity()
        {
            string path = dbPath + "GuildBattleCity";
            mGuildBattleCityDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildBattleCity>(path, mGuildBattleCityDic, dbStoreList.listGuildBattleCity, typeof(GuildBattleCity));
            }
            else
            {
                if (dbStoreList.listGuildBattleCity == null || dbStoreList.listGuildBattleCity.Count == 0)
                {
                    LoadXMLData<GuildBattleCity>("GuildBattleCity", dbStoreList.listGuildBattleCity);
                }
                return GenDicFromList<int, GuildBattleCity>(mGuildBattleCityDic, dbStoreList.listGuildBattleCity, typeof(GuildBattleCity));
            }
        }
        /// <summary>
        /// The bool from the chosen helper is the only sign this table loaded. Nothing here logs it
        /// or retries, so a failure in this table shows only through this return value.
        /// </summary>
        public bool LoadGuildBattlePersonRank()
        {
            string path = dbPath + "GuildBattlePersonRank";
            mGuildBattlePersonRankDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildBattlePersonRank>(path, mGuildBattlePersonRankDic, dbStoreList.listGuildBattlePersonRank, typeof(GuildBattlePersonRank));
            }
            else
            {
                if (dbStoreList.listGuildBattlePersonRank == null || dbStoreList.listGuildBattlePersonRank.Count == 0)
                {
                    LoadXMLData<GuildBattlePersonRank>("GuildBattlePersonRank", dbStoreList.listGuildBattlePersonRank);
                }
                return GenDicFromList<int, GuildBattlePersonRank>(mGuildBattlePersonRankDic, dbStoreList.listGuildBattlePersonRank, typeof(GuildBattlePersonRank));
            }
        }
        /// <summary>
        /// Worked case with loadFromXML false: if LoadXMLData leaves listGuildBattleRank at zero
        /// rows, GenDicFromList still runs on the empty list. The next call then sees Count == 0
        /// again and calls LoadXMLData once more.
        /// </summary>
        public bool LoadGuildBattleRank()
        {
            string path = dbPath + "GuildBattleRank";
            mGuildBattleRankDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildBattleRank>(path, mGuildBattleRankDic, dbStoreList.listGuildBattleRank, typeof(GuildBattleRank));
            }
            else
            {
                if (dbStoreList.listGuildBattleRank == null || dbStoreList.listGuildBattleRank.Count == 0)
                {
                    LoadXMLData<GuildBattleRank>("GuildBattleRank", dbStoreList.listGuildBattleRank);
                }
                return GenDicFromList<int, GuildBattleRank>(mGuildBattleRankDic, dbStoreList.listGuildBattleRank, typeof(GuildBattleRank));
            }
        }
        /// <summary>
        /// The name GuildBattleSeverPersonRank is spelled the same way in the path, the LoadXMLData
        /// name, the dictionary, the list and the type. Renaming any one of them means renaming all
        /// of them together.
        /// </summary>
        public bool LoadGuildBattleSeverPersonRank()
        {
            string path = dbPath + "GuildBattleSeverPersonRank";
            mGuildBattleSeverPersonRankDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildBattleSeverPersonRank>(path, mGuildBattleSeverPersonRankDic, dbStoreList.listGuildBattleSeverPersonRank, typeof(GuildBattleSeverPersonRank));
            }
            else
            {
                if (dbStoreList.listGuildBattleSeverPersonRank == null || dbStoreList.listGuildBattleSeverPersonRank.Count == 0)
                {
                    LoadXMLData<GuildBattleSeverPersonRank>("GuildBattleSeverPersonRank", dbStoreList.listGuildBattleSeverPersonRank);
                }
                return GenDicFromList<int, GuildBattleSeverPersonRank>(mGuildBattleSeverPersonRankDic, dbStoreList.listGuildBattleSeverPersonRank, typeof(GuildBattleSeverPersonRank));
            }
        }
        /// <summary>
        /// The key type int is written out in both helper calls below. Both calls have to name the
        /// same key type, so that the two branches build the same kind of dictionary.
        /// </summary>
        public bool LoadGuildChapter()
        {
            string path = dbPath + "GuildChapter";
            mGuildChapterDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildChapter>(path, mGuildChapterDic, dbStoreList.listGuildChapter, typeof(GuildChapter));
            }
            else
            {
                if (dbStoreList.listGuildChapter == null || dbStoreList.listGuildChapter.Count == 0)
                {
                    LoadXMLData<GuildChapter>("GuildChapter", dbStoreList.listGuildChapter);
                }
                return GenDicFromList<int, GuildChapter>(mGuildChapterDic, dbStoreList.listGuildChapter, typeof(GuildChapter));
            }
        }
        /// <summary>
        /// Trace with loadFromXML false and an empty list. The first call runs Clear, then
        /// LoadXMLData adds rows to listGuildChapterFight, then GenDicFromList keys them. A second
        /// call runs Clear again but skips LoadXMLData, because Count is now above zero.
        /// </summary>
        public bool LoadGuildChapterFight()
        {
            string path = dbPath + "GuildChapterFight";
            mGuildChapterFightDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildChapterFight>(path, mGuildChapterFightDic, dbStoreList.listGuildChapterFight, typeof(GuildChapterFight));
            }
            else
            {
                if (dbStoreList.listGuildChapterFight == null || dbStoreList.listGuildChapterFight.Count == 0)
                {
                    LoadXMLData<GuildChapterFight>("GuildChapterFight", dbStoreList.listGuildChapterFight);
                }
                return GenDicFromList<int, GuildChapterFight>(mGuildChapterFightDic, dbStoreList.listGuildChapterFight, typeof(GuildChapterFight));
            }
        }
        /// <summary>
        /// path is computed even when loadFromXML is false and is then left unused in that branch.
        /// Only LoadCommon takes it.
        /// </summary>
        public bool LoadGuildDungeon()
        {
            string path = dbPath + "GuildDungeon";
            mGuildDungeonDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildDungeon>(path, mGuildDungeonDic, dbStoreList.listGuildDungeon, typeof(GuildDungeon));
            }
            else
            {
                // Unlike the other branch, this check looks at the list before anything is read.
                // So whether a read happens at all depends on what an earlier call left in
                // listGuildDungeon.
                if (dbStoreList.listGuildDungeon == null || dbStoreList.listGuildDungeon.Count == 0)
                {
                    LoadXMLData<GuildDungeon>("GuildDungeon", dbStoreList.listGuildDungeon);
                }
                return GenDicFromList<int, GuildDungeon>(mGuildDungeonDic, dbStoreList.listGuildDungeon, typeof(GuildDungeon));
            }
        }
        /// <summary>
        /// In the list branch the emptiness check and any LoadXMLData call come before
        /// GenDicFromList, so the dictionary is keyed from the list after the read, never before
        /// it.
        /// </summary>
        public bool LoadGuildDungeonAward()
        {
            string path = dbPath + "GuildDungeonAward";
            mGuildDungeonAwardDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildDungeonAward>(path, mGuildDungeonAwardDic, dbStoreList.listGuildDungeonAward, typeof(GuildDungeonAward));
            }
            else
            {
                if (dbStoreList.listGuildDungeonAward == null || dbStoreList.listGuildDungeonAward.Count == 0)
                {
                    LoadXMLData<GuildDungeonAward>("GuildDungeonAward", dbStoreList.listGuildDungeonAward);
                }
                return GenDicFromList<int, GuildDungeonAward>(mGuildDungeonAwardDic, dbStoreList.listGuildDungeonAward, typeof(GuildDungeonAward));
            }
        }
        /// <summary>
        /// Any result LoadXMLData might give is not used here. Only the bool from GenDicFromList
        /// decides what this method returns in the list branch.
        /// </summary>
        public bool LoadGuildDungeonBoss()
        {
            string path = dbPath + "GuildDungeonBoss";
            mGuildDungeonBossDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildDungeonBoss>(path, mGuildDungeonBossDic, dbStoreList.listGuildDungeonBoss, typeof(GuildDungeonBoss));
            }
            else
            {
                if (dbStoreList.listGuildDungeonBoss == null || dbStoreList.listGuildDungeonBoss.Count == 0)
                {
                    LoadXMLData<GuildDungeonBoss>("GuildDungeonBoss", dbStoreList.listGuildDungeonBoss);
                }
                return GenDicFromList<int, GuildDungeonBoss>(mGuildDungeonBossDic, dbStoreList.listGuildDungeonBoss, typeof(GuildDungeonBoss));
            }
        }
        /// <summary>
        /// Because Clear runs first, a reload replaces the whole GuildDungeonSpot table in the
        /// dictionary rather than merging new rows into old ones.
        /// </summary>
        public bool LoadGuildDungeonSpot()
        {
            string path = dbPath + "GuildDungeonSpot";
            mGuildDungeonSpotDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildDungeonSpot>(path, mGuildDungeonSpotDic, dbStoreList.listGuildDungeonSpot, typeof(GuildDungeonSpot));
            }
            else
            {
                if (dbStoreList.listGuildDungeonSpot == null || dbStoreList.listGuildDungeonSpot.Count == 0)
                {
                    LoadXMLData<GuildDungeonSpot>("GuildDungeonSpot", dbStoreList.listGuildDungeonSpot);
                }
                return GenDicFromList<int, GuildDungeonSpot>(mGuildDungeonSpotDic, dbStoreList.listGuildDungeonSpot, typeof(GuildDungeonSpot));
            }
        }
        /// <summary>
        /// GuildFlag has its own dictionary and list, and this loader does not call
        /// LoadGuildFlagLv. A caller needing both tables calls each loader.
        /// </summary>
        public bool LoadGuildFlag()
        {
            string path = dbPath + "GuildFlag";
            mGuildFlagDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildFlag>(path, mGuildFlagDic, dbStoreList.listGuildFlag, typeof(GuildFlag));
            }
            else
            {
                if (dbStoreList.listGuildFlag == null || dbStoreList.listGuildFlag.Count == 0)
                {
                    LoadXMLData<GuildFlag>("GuildFlag", dbStoreList.listGuildFlag);
                }
                return GenDicFromList<int, GuildFlag>(mGuildFlagDic, dbStoreList.listGuildFlag, typeof(GuildFlag));
            }
        }
        /// <summary>
        /// Shares no dictionary or list with LoadGuildFlag. Each of the two tables is cleared and
        /// filled only by its own loader.
        /// </summary>
        public bool LoadGuildFlagLv()
        {
            string path = dbPath + "GuildFlagLv";
            mGuildFlagLvDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildFlagLv>(path, mGuildFlagLvDic, dbStoreList.listGuildFlagLv, typeof(GuildFlagLv));
            }
            else
            {
                if (dbStoreList.listGuildFlagLv == null || dbStoreList.listGuildFlagLv.Count == 0)
                {
                    LoadXMLData<GuildFlagLv>("GuildFlagLv", dbStoreList.listGuildFlagLv);
                }
                return GenDicFromList<int, GuildFlagLv>(mGuildFlagLvDic, dbStoreList.listGuildFlagLv, typeof(GuildFlagLv));
            }
        }
        /// <summary>
        /// In the list branch listGuildLog is reused across calls, so rows added to or removed from
        /// that list between calls show up in mGuildLogDic at the next call.
        /// </summary>
        public bool LoadGuildLog()
        {
            string path = dbPath + "GuildLog";
            mGuildLogDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildLog>(path, mGuildLogDic, dbStoreList.listGuildLog, typeof(GuildLog));
            }
            else
            {
                if (dbStoreList.listGuildLog == null || dbStoreList.listGuildLog.Count == 0)
                {
                    LoadXMLData<GuildLog>("GuildLog", dbStoreList.listGuildLog);
                }
                return GenDicFromList<int, GuildLog>(mGuildLogDic, dbStoreList.listGuildLog, typeof(GuildLog));
            }
        }
        /// <summary>
        /// int-keyed, same steps as the guild loaders above. The name "GuildLv" in the path and in
        /// LoadXMLData has to stay equal to keep the two branches on one table.
        /// </summary>
        public bool LoadGuildLv()
        {
            string path = dbPath + "GuildLv";
            mGuildLvDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildLv>(path, mGuildLvDic, dbStoreList.listGuildLv, typeof(GuildLv));
            }
            else
            {
                if (dbStoreList.listGuildLv == null || dbStoreList.listGuildLv.Count == 0)
                {
                    LoadXMLData<GuildLv>("GuildLv", dbStoreList.listGuildLv);
                }
                return GenDicFromList<int, GuildLv>(mGuildLvDic, dbStoreList.listGuildLv, typeof(GuildLv));
            }
        }
        /// <summary>
        /// Returns false or true exactly as the chosen helper does. An empty listGuildMember is
        /// still handed to GenDicFromList after LoadXMLData, whatever that read produced.
        /// </summary>
        public bool LoadGuildMember()
        {
            string path = dbPath + "GuildMember";
            mGuildMemberDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildMember>(path, mGuildMemberDic, dbStoreList.listGuildMember, typeof(GuildMember));
            }
            else
            {
                if (dbStoreList.listGuildMember == null || dbStoreList.listGuildMember.Count == 0)
                {
                    LoadXMLData<GuildMember>("GuildMember", dbStoreList.listGuildMember);
                }
                return GenDicFromList<int, GuildMember>(mGuildMemberDic, dbStoreList.listGuildMember, typeof(GuildMember));
            }
        }
        /// <summary>
        /// GuildQualifiction is spelled the same way in every place it appears here: path,
        /// LoadXMLData name, list, dictionary and type.
        /// </summary>
        public bool LoadGuildQualifiction()
        {
            string path = dbPath + "GuildQualifiction";
            mGuildQualifictionDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, GuildQualifiction>(path, mGuildQualifictionDic, dbStoreList.listGuildQualifiction, typeof(GuildQualifiction));
            }
            else
            {
                if (dbStoreList.listGuildQualifiction == null || dbStoreList.listGuildQualifiction.Count == 0)
                {
                    LoadXMLData<GuildQualifiction>("GuildQualifiction", dbStoreList.listGuildQualifiction);
                }
                return GenDicFromList<int, GuildQualifiction>(mGuildQualifictionDic, dbStoreList.listGuildQualifiction, typeof(GuildQualifiction));
            }
        }
        /// <summary>
        /// Hero is loaded apart from HeroBase. Each has its own dictionary and list, and calling
        /// this loader leaves mHeroBaseDic untouched.
        /// </summary>
        public bool LoadHero()
        {
            string path = dbPath + "Hero";
            mHeroDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, Hero>(path, mHeroDic, dbStoreList.listHero, typeof(Hero));
            }
            else
            {
                if (dbStoreList.listHero == null || dbStoreList.listHero.Count == 0)
                {
                    LoadXMLData<Hero>("Hero", dbStoreList.listHero);
                }
                return GenDicFromList<int, Hero>(mHeroDic, dbStoreList.listHero, typeof(Hero));
            }
        }
        /// <summary>
        /// Emptying mHeroBaseDic affects only this table; the other dictionaries of DBStore keep
        /// their entries.
        /// </summary>
        public bool LoadHeroBase()
        {
            string path = dbPath + "HeroBase";
            mHeroBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroBase>(path, mHeroBaseDic, dbStoreList.listHeroBase, typeof(HeroBase));
            }
            else
            {
                if (dbStoreList.listHeroBase == null || dbStoreList.listHeroBase.Count == 0)
                {
                    LoadXMLData<HeroBase>("HeroBase", dbStoreList.listHeroBase);
                }
                return GenDicFromList<int, HeroBase>(mHeroBaseDic, dbStoreList.listHeroBase, typeof(HeroBase));
            }
        }
        /// <summary>
        /// HeroEvolution and HeroEvolutionColor below are separate tables with separate loaders and
        /// storage. Loading one does not load the other.
        /// </summary>
        public bool LoadHeroEvolution()
        {
            string path = dbPath + "HeroEvolution";
            mHeroEvolutionDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroEvolution>(path, mHeroEvolutionDic, dbStoreList.listHeroEvolution, typeof(HeroEvolution));
            }
            else
            {
                if (dbStoreList.listHeroEvolution == null || dbStoreList.listHeroEvolution.Count == 0)
                {
                    LoadXMLData<HeroEvolution>("HeroEvolution", dbStoreList.listHeroEvolution);
                }
                return GenDicFromList<int, HeroEvolution>(mHeroEvolutionDic, dbStoreList.listHeroEvolution, typeof(HeroEvolution));
            }
        }
        /// <summary>
        /// int-keyed, same steps as HeroEvolution. The list is read through LoadXMLData only while
        /// it is null or has no rows.
        /// </summary>
        public bool LoadHeroEvolutionColor()
        {
            string path = dbPath + "HeroEvolutionColor";
            mHeroEvolutionColorDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroEvolutionColor>(path, mHeroEvolutionColorDic, dbStoreList.listHeroEvolutionColor, typeof(HeroEvolutionColor));
            }
            else
            {
                if (dbStoreList.listHeroEvolutionColor == null || dbStoreList.listHeroEvolutionColor.Count == 0)
                {
                    LoadXMLData<HeroEvolutionColor>("HeroEvolutionColor", dbStoreList.listHeroEvolutionColor);
                }
                return GenDicFromList<int, HeroEvolutionColor>(mHeroEvolutionColorDic, dbStoreList.listHeroEvolutionColor, typeof(HeroEvolutionColor));
            }
        }
        /// <summary>
        /// mHeroExpDic is empty from the Clear call until the chosen helper has filled it.
        /// </summary>
        public bool LoadHeroExp()
        {
            string path = dbPath + "HeroExp";
            mHeroExpDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroExp>(path, mHeroExpDic, dbStoreList.listHeroExp, typeof(HeroExp));
            }
            else
            {
                if (dbStoreList.listHeroExp == null || dbStoreList.listHeroExp.Count == 0)
                {
                    LoadXMLData<HeroExp>("HeroExp", dbStoreList.listHeroExp);
                }
                return GenDicFromList<int, HeroExp>(mHeroExpDic, dbStoreList.listHeroExp, typeof(HeroExp));
            }
        }
        /// <summary>
        /// The name "HeroFetters" has to agree across path, LoadXMLData, list, dictionary and type,
        /// like in every loader here.
        /// </summary>
        public bool LoadHeroFetters()
        {
            string path = dbPath + "HeroFetters";
            mHeroFettersDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroFetters>(path, mHeroFettersDic, dbStoreList.listHeroFetters, typeof(HeroFetters));
            }
            else
            {
                if (dbStoreList.listHeroFetters == null || dbStoreList.listHeroFetters.Count == 0)
                {
                    LoadXMLData<HeroFetters>("HeroFetters", dbStoreList.listHeroFetters);
                }
                return GenDicFromList<int, HeroFetters>(mHeroFettersDic, dbStoreList.listHeroFetters, typeof(HeroFetters));
            }
        }
        /// <summary>
        /// HeroGift and the three loaders after it (HeroGiftCost, HeroGiftProp, HeroGiftSkill) each
        /// load one table on their own. None calls another.
        /// </summary>
        public bool LoadHeroGift()
        {
            string path = dbPath + "HeroGift";
            mHeroGiftDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroGift>(path, mHeroGiftDic, dbStoreList.listHeroGift, typeof(HeroGift));
            }
            else
            {
                if (dbStoreList.listHeroGift == null || dbStoreList.listHeroGift.Count == 0)
                {
                    LoadXMLData<HeroGift>("HeroGift", dbStoreList.listHeroGift);
                }
                return GenDicFromList<int, HeroGift>(mHeroGiftDic, dbStoreList.listHeroGift, typeof(HeroGift));
            }
        }
        /// <summary>
        /// int-keyed. In the list branch, listHeroGiftCost is read once and then reused on later
        /// calls while it still has rows.
        /// </summary>
        public bool LoadHeroGiftCost()
        {
            string path = dbPath + "HeroGiftCost";
            mHeroGiftCostDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroGiftCost>(path, mHeroGiftCostDic, dbStoreList.listHeroGiftCost, typeof(HeroGiftCost));
            }
            else
            {
                if (dbStoreList.listHeroGiftCost == null || dbStoreList.listHeroGiftCost.Count == 0)
                {
                    LoadXMLData<HeroGiftCost>("HeroGiftCost", dbStoreList.listHeroGiftCost);
                }
                return GenDicFromList<int, HeroGiftCost>(mHeroGiftCostDic, dbStoreList.listHeroGiftCost, typeof(HeroGiftCost));
            }
        }
        /// <summary>
        /// The bool from LoadCommon or GenDicFromList is returned as is, the same as in the other
        /// HeroGift loaders.
        /// </summary>
        public bool LoadHeroGiftProp()
        {
            string path = dbPath + "HeroGiftProp";
            mHeroGiftPropDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroGiftProp>(path, mHeroGiftPropDic, dbStoreList.listHeroGiftProp, typeof(HeroGiftProp));
            }
            else
            {
                if (dbStoreList.listHeroGiftProp == null || dbStoreList.listHeroGiftProp.Count == 0)
                {
                    LoadXMLData<HeroGiftProp>("HeroGiftProp", dbStoreList.listHeroGiftProp);
                }
                return GenDicFromList<int, HeroGiftProp>(mHeroGiftPropDic, dbStoreList.listHeroGiftProp, typeof(HeroGiftProp));
            }
        }
        /// <summary>
        /// Same steps as HeroGift. Clearing first means a reload drops any HeroGiftSkill entry that
        /// is no longer in the source.
        /// </summary>
        public bool LoadHeroGiftSkill()
        {
            string path = dbPath + "HeroGiftSkill";
            mHeroGiftSkillDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroGiftSkill>(path, mHeroGiftSkillDic, dbStoreList.listHeroGiftSkill, typeof(HeroGiftSkill));
            }
            else
            {
                if (dbStoreList.listHeroGiftSkill == null || dbStoreList.listHeroGiftSkill.Count == 0)
                {
                    LoadXMLData<HeroGiftSkill>("HeroGiftSkill", dbStoreList.listHeroGiftSkill);
                }
                return GenDicFromList<int, HeroGiftSkill>(mHeroGiftSkillDic, dbStoreList.listHeroGiftSkill, typeof(HeroGiftSkill));
            }
        }
        /// <summary>
        /// int-keyed. When loadFromXML is true, listHeroLabel is passed to LoadCommon without its
        /// count being checked here.
        /// </summary>
        public bool LoadHeroLabel()
        {
            string path = dbPath + "HeroLabel";
            mHeroLabelDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroLabel>(path, mHeroLabelDic, dbStoreList.listHeroLabel, typeof(HeroLabel));
            }
            else
            {
                if (dbStoreList.listHeroLabel == null || dbStoreList.listHeroLabel.Count == 0)
                {
                    LoadXMLData<HeroLabel>("HeroLabel", dbStoreList.listHeroLabel);
                }
                return GenDicFromList<int, HeroLabel>(mHeroLabelDic, dbStoreList.listHeroLabel, typeof(HeroLabel));
            }
        }
        /// <summary>
        /// HeroRecycle and HeroStarRecycle further down are separate tables, each with its own
        /// loader.
        /// </summary>
        public bool LoadHeroRecycle()
        {
            string path = dbPath + "HeroRecycle";
            mHeroRecycleDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroRecycle>(path, mHeroRecycleDic, dbStoreList.listHeroRecycle, typeof(HeroRecycle));
            }
            else
            {
                if (dbStoreList.listHeroRecycle == null || dbStoreList.listHeroRecycle.Count == 0)
                {
                    LoadXMLData<HeroRecycle>("HeroRecycle", dbStoreList.listHeroRecycle);
                }
                return GenDicFromList<int, HeroRecycle>(mHeroRecycleDic, dbStoreList.listHeroRecycle, typeof(HeroRecycle));
            }
        }
        /// <summary>
        /// Same steps and int keys as the other Hero loaders.
        /// </summary>
        public bool LoadHeroSkin()
        {
            string path = dbPath + "HeroSkin";
            mHeroSkinDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroSkin>(path, mHeroSkinDic, dbStoreList.listHeroSkin, typeof(HeroSkin));
            }
            else
            {
                if (dbStoreList.listHeroSkin == null || dbStoreList.listHeroSkin.Count == 0)
                {
                    LoadXMLData<HeroSkin>("HeroSkin", dbStoreList.listHeroSkin);
                }
                return GenDicFromList<int, HeroSkin>(mHeroSkinDic, dbStoreList.listHeroSkin, typeof(HeroSkin));
            }
        }
        /// <summary>
        /// HeroSoul and HeroSoulSec below are loaded independently, each into its own dictionary.
        /// </summary>
        public bool LoadHeroSoul()
        {
            string path = dbPath + "HeroSoul";
            mHeroSoulDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroSoul>(path, mHeroSoulDic, dbStoreList.listHeroSoul, typeof(HeroSoul));
            }
            else
            {
                if (dbStoreList.listHeroSoul == null || dbStoreList.listHeroSoul.Count == 0)
                {
                    LoadXMLData<HeroSoul>("HeroSoul", dbStoreList.listHeroSoul);
                }
                return GenDicFromList<int, HeroSoul>(mHeroSoulDic, dbStoreList.listHeroSoul, typeof(HeroSoul));
            }
        }
        /// <summary>
        /// The list branch reads through LoadXMLData only while listHeroSoulSec is null or empty,
        /// then keys it with GenDicFromList.
        /// </summary>
        public bool LoadHeroSoulSec()
        {
            string path = dbPath + "HeroSoulSec";
            mHeroSoulSecDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroSoulSec>(path, mHeroSoulSecDic, dbStoreList.listHeroSoulSec, typeof(HeroSoulSec));
            }
            else
            {
                if (dbStoreList.listHeroSoulSec == null || dbStoreList.listHeroSoulSec.Count == 0)
                {
                    LoadXMLData<HeroSoulSec>("HeroSoulSec", dbStoreList.listHeroSoulSec);
                }
                return GenDicFromList<int, HeroSoulSec>(mHeroSoulSecDic, dbStoreList.listHeroSoulSec, typeof(HeroSoulSec));
            }
        }
        /// <summary>
        /// int-keyed. A repeated call clears mHeroStarDic and rebuilds it, either from the XML path
        /// or from the rows already in listHeroStar.
        /// </summary>
        public bool LoadHeroStar()
        {
            string path = dbPath + "HeroStar";
            mHeroStarDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroStar>(path, mHeroStarDic, dbStoreList.listHeroStar, typeof(HeroStar));
            }
            else
            {
                if (dbStoreList.listHeroStar == null || dbStoreList.listHeroStar.Count == 0)
                {
                    LoadXMLData<HeroStar>("HeroStar", dbStoreList.listHeroStar);
                }
                return GenDicFromList<int, HeroStar>(mHeroStarDic, dbStoreList.listHeroStar, typeof(HeroStar));
            }
        }
        /// <summary>
        /// Same steps as HeroStar, but with separate storage, so reloading one of the two tables
        /// leaves the other as it was.
        /// </summary>
        public bool LoadHeroStarRecycle()
        {
            string path = dbPath + "HeroStarRecycle";
            mHeroStarRecycleDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HeroStarRecycle>(path, mHeroStarRecycleDic, dbStoreList.listHeroStarRecycle, typeof(HeroStarRecycle));
            }
            else
            {
                if (dbStoreList.listHeroStarRecycle == null || dbStoreList.listHeroStarRecycle.Count == 0)
                {
                    LoadXMLData<HeroStarRecycle>("HeroStarRecycle", dbStoreList.listHeroStarRecycle);
                }
                return GenDicFromList<int, HeroStarRecycle>(mHeroStarRecycleDic, dbStoreList.listHeroStarRecycle, typeof(HeroStarRecycle));
            }
        }
        /// <summary>
        /// Opens the Home tables in this file. They use the same int-keyed steps as the Guild and
        /// Hero loaders, with only HomeFightEffect departing from int keys.
        /// </summary>
        public bool LoadHomeArmyCost()
        {
            string path = dbPath + "HomeArmyCost";
            mHomeArmyCostDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HomeArmyCost>(path, mHomeArmyCostDic, dbStoreList.listHomeArmyCost, typeof(HomeArmyCost));
            }
            else
            {
                if (dbStoreList.listHomeArmyCost == null || dbStoreList.listHomeArmyCost.Count == 0)
                {
                    LoadXMLData<HomeArmyCost>("HomeArmyCost", dbStoreList.listHomeArmyCost);
                }
                return GenDicFromList<int, HomeArmyCost>(mHomeArmyCostDic, dbStoreList.listHomeArmyCost, typeof(HomeArmyCost));
            }
        }
        /// <summary>
        /// The path is dbPath joined directly with "HomeBase", and only LoadCommon receives it.
        /// </summary>
        public bool LoadHomeBase()
        {
            string path = dbPath + "HomeBase";
            mHomeBaseDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HomeBase>(path, mHomeBaseDic, dbStoreList.listHomeBase, typeof(HomeBase));
            }
            else
            {
                if (dbStoreList.listHomeBase == null || dbStoreList.listHomeBase.Count == 0)
                {
                    LoadXMLData<HomeBase>("HomeBase", dbStoreList.listHomeBase);
                }
                return GenDicFromList<int, HomeBase>(mHomeBaseDic, dbStoreList.listHomeBase, typeof(HomeBase));
            }
        }
        /// <summary>
        /// HomeBuildingLevel, HomeBuildingSlot and HomeBuildingType are three separate tables, each
        /// cleared and filled only by its own loader.
        /// </summary>
        public bool LoadHomeBuildingLevel()
        {
            string path = dbPath + "HomeBuildingLevel";
            mHomeBuildingLevelDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HomeBuildingLevel>(path, mHomeBuildingLevelDic, dbStoreList.listHomeBuildingLevel, typeof(HomeBuildingLevel));
            }
            else
            {
                if (dbStoreList.listHomeBuildingLevel == null || dbStoreList.listHomeBuildingLevel.Count == 0)
                {
                    LoadXMLData<HomeBuildingLevel>("HomeBuildingLevel", dbStoreList.listHomeBuildingLevel);
                }
                return GenDicFromList<int, HomeBuildingLevel>(mHomeBuildingLevelDic, dbStoreList.listHomeBuildingLevel, typeof(HomeBuildingLevel));
            }
        }
        /// <summary>
        /// int-keyed. The list branch reuses listHomeBuildingSlot across calls once it holds rows.
        /// </summary>
        public bool LoadHomeBuildingSlot()
        {
            string path = dbPath + "HomeBuildingSlot";
            mHomeBuildingSlotDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HomeBuildingSlot>(path, mHomeBuildingSlotDic, dbStoreList.listHomeBuildingSlot, typeof(HomeBuildingSlot));
            }
            else
            {
                if (dbStoreList.listHomeBuildingSlot == null || dbStoreList.listHomeBuildingSlot.Count == 0)
                {
                    LoadXMLData<HomeBuildingSlot>("HomeBuildingSlot", dbStoreList.listHomeBuildingSlot);
                }
                return GenDicFromList<int, HomeBuildingSlot>(mHomeBuildingSlotDic, dbStoreList.listHomeBuildingSlot, typeof(HomeBuildingSlot));
            }
        }
        /// <summary>
        /// The result of the chosen helper is returned unchanged, the same as for the other
        /// HomeBuilding tables.
        /// </summary>
        public bool LoadHomeBuildingType()
        {
            string path = dbPath + "HomeBuildingType";
            mHomeBuildingTypeDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HomeBuildingType>(path, mHomeBuildingTypeDic, dbStoreList.listHomeBuildingType, typeof(HomeBuildingType));
            }
            else
            {
                if (dbStoreList.listHomeBuildingType == null || dbStoreList.listHomeBuildingType.Count == 0)
                {
                    LoadXMLData<HomeBuildingType>("HomeBuildingType", dbStoreList.listHomeBuildingType);
                }
                return GenDicFromList<int, HomeBuildingType>(mHomeBuildingTypeDic, dbStoreList.listHomeBuildingType, typeof(HomeBuildingType));
            }
        }
        /// <summary>
        /// Same steps. The name "HomeChallenge" has to match between the path and the LoadXMLData
        /// call.
        /// </summary>
        public bool LoadHomeChallenge()
        {
            string path = dbPath + "HomeChallenge";
            mHomeChallengeDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HomeChallenge>(path, mHomeChallengeDic, dbStoreList.listHomeChallenge, typeof(HomeChallenge));
            }
            else
            {
                if (dbStoreList.listHomeChallenge == null || dbStoreList.listHomeChallenge.Count == 0)
                {
                    LoadXMLData<HomeChallenge>("HomeChallenge", dbStoreList.listHomeChallenge);
                }
                return GenDicFromList<int, HomeChallenge>(mHomeChallengeDic, dbStoreList.listHomeChallenge, typeof(HomeChallenge));
            }
        }
        /// <summary>
        /// This is the only loader in this file whose helpers are called with string as the key
        /// type instead of int. When copying another loader into this shape, or this one into
        /// another, the key type has to be changed in both helper calls.
        /// </summary>
        public bool LoadHomeFightEffect()
        {
            string path = dbPath + "HomeFightEffect";
            mHomeFightEffectDic.Clear();
            if (loadFromXML)
            {
                // string is the key type here, matching the GenDicFromList call below, so both
                // sources build the same kind of dictionary.
                return LoadCommon<string, HomeFightEffect>(path, mHomeFightEffectDic, dbStoreList.listHomeFightEffect, typeof(HomeFightEffect));
            }
            else
            {
                if (dbStoreList.listHomeFightEffect == null || dbStoreList.listHomeFightEffect.Count == 0)
                {
                    LoadXMLData<HomeFightEffect>("HomeFightEffect", dbStoreList.listHomeFightEffect);
                }
                // Same string key type as the LoadCommon call above. If either call is changed to
                // int, the two branches would no longer agree.
                return GenDicFromList<string, HomeFightEffect>(mHomeFightEffectDic, dbStoreList.listHomeFightEffect, typeof(HomeFightEffect));
            }
        }
        /// <summary>
        /// The last loader in this file, back to int keys and the same steps as the others.
        /// </summary>
        public bool LoadHomeWorkingSlot()
        {
            string path = dbPath + "HomeWorkingSlot";
            mHomeWorkingSlotDic.Clear();
            if (loadFromXML)
            {
                return LoadCommon<int, HomeWorkingSlot>(path, mHomeWorkingSlotDic, dbStoreList.listHomeWorkingSlot, typeof(HomeWorkingSlot));
            }
            else
            {
                if (dbStoreList.listHomeWorkingSlot == null || dbStoreList.listHomeWorkingSlot.Count == 0)
                {
                    LoadXMLData<HomeWorkingSlot>("HomeWorkingSlot", dbStoreList.listHomeWorkingSlot);
                }
                return GenDicFromList<int, HomeWorkingSlot>(mHomeWorkingSlotDic, dbStoreList.listHomeWorkingSlot, typeof(HomeWorkingSlot));
            }
        }
    }
}
