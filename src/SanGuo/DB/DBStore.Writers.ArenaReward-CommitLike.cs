/*
 * The .pro writers of the tables from ArenaReward to CommitLike, in the same steps as the other
 * SelfSerialize methods: open the table's file in the CheckDBTempDir folder, have
 * CommonFunc.GetMSGStream encode the table's dbStoreList list, and write those bytes.
 */
using System.IO;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Writes listArenaReward to ArenaReward.pro. Every method below repeats this exact
        /// sequence and differs only in the file name and the list it reads, so a change to this
        /// pattern has to be made in each of them to keep all the .pro files written the same way.
        /// </summary>
        public void SelfSerializeArenaReward()
        {
            // The next line appends "/" itself, so a returned folder of "db" gives
            // "db/ArenaReward.pro". The returned string is used as it is, with no check of its
            // value in this method.
            string path = CheckDBTempDir();
            // FileMode.Create creates the file, or truncates an existing one to zero length,
            // before any byte is written. File.Open with only a mode opens for read and write with
            // no sharing, so it throws if another handle already holds the file. The open sits
            // outside the try, so when it throws there is no handle for finally to close.
            FileStream file = File.Open(path + "/ArenaReward.pro", FileMode.Create);
            try {
            // The list is read through instance, not this, so the data comes from whatever object
            // instance refers to when the call runs. The file is already truncated at this point,
            // so an exception from the encoder leaves an empty ArenaReward.pro behind, and finally
            // still closes the handle.
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArenaReward);
            // ToArray copies the whole buffer from offset zero, whatever Position GetMSGStream
            // left the stream at. No rewind is needed before this copy.
            var binary = stream.ToArray();
            // Worked example: a 1,024-byte encoding that replaces an old 4,096-byte file leaves
            // exactly 1,024 bytes on disk, because the truncation on open removes the old tail. A
            // zero-length array writes nothing and leaves a zero-byte file.
            file.Write(binary, 0, binary.Length);
            // This runs only when Write returns. binary is a separate copy of the buffer, so
            // closing the memory stream does not affect the bytes already handed to the file.
            stream.Close();
            } finally {
            // This runs on success and on exception. Closing the FileStream flushes its buffered
            // bytes, so the data may not be complete on disk until this call returns, and a flush
            // error can surface here rather than at Write.
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArenaTopReward to ArenaTopReward.pro. Each writer touches only its own file,
        /// so within this code none of them depends on another having run first.
        /// </summary>
        public void SelfSerializeArenaTopReward()
        {
            string path = CheckDBTempDir();
            // This name differs from ArenaReward.pro only by "Top". A slip here would overwrite
            // the sibling table's file, and nothing in the method would report it.
            FileStream file = File.Open(path + "/ArenaTopReward.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArenaTopReward);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArms to Arms.pro, replacing whatever the file held before.
        /// </summary>
        public void SelfSerializeArms()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Arms.pro", FileMode.Create);
            try {
            // The list and the file name must stay paired. Reading listArmsProp here would store
            // that table under Arms.pro, and nothing in this method would notice.
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArms);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArmsProp to ArmsProp.pro. Like every writer here, it returns nothing and
        /// reports failure only by letting exceptions from opening, encoding or writing reach the
        /// caller.
        /// </summary>
        public void SelfSerializeArmsProp()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ArmsProp.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArmsProp);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArmsRes to ArmsRes.pro.
        /// </summary>
        public void SelfSerializeArmsRes()
        {
            string path = CheckDBTempDir();
            // If ArmsRes.pro is open elsewhere, this call throws before the try, so the file keeps
            // its old content.
            FileStream file = File.Open(path + "/ArmsRes.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArmsRes);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArmsSkill to ArmsSkill.pro.
        /// </summary>
        public void SelfSerializeArmsSkill()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ArmsSkill.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArmsSkill);
            // binary.Length is used as the count, so the full array is written in one Write call,
            // starting at index 0.
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArtifact to Artifact.pro, the first of the six Artifact tables in this group.
        /// </summary>
        public void SelfSerializeArtifact()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Artifact.pro", FileMode.Create);
            try {
            // An exception here happens after Artifact.pro has already been truncated. A caller
            // that retries gets a fresh truncate and encode, because no state is kept between
            // calls.
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArtifact);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArtifactSlot to ArtifactSlot.pro.
        /// </summary>
        public void SelfSerializeArtifactSlot()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ArtifactSlot.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArtifactSlot);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArtifactStar to ArtifactStar.pro.
        /// </summary>
        public void SelfSerializeArtifactStar()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ArtifactStar.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArtifactStar);
            // Worked example: a 300-byte encoding gives a 300-element array, and the next line
            // writes bytes 0 through 299.
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArtifactStrengthen to ArtifactStrengthen.pro.
        /// </summary>
        public void SelfSerializeArtifactStrengthen()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ArtifactStrengthen.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArtifactStrengthen);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            // Because this close is in finally, an exception from GetMSGStream or Write above does
            // not leave ArtifactStrengthen.pro locked against later opens.
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArtifactUpgrade to ArtifactUpgrade.pro.
        /// </summary>
        public void SelfSerializeArtifactUpgrade()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ArtifactUpgrade.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArtifactUpgrade);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listArtifactWash to ArtifactWash.pro.
        /// </summary>
        public void SelfSerializeArtifactWash()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ArtifactWash.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listArtifactWash);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            // The memory stream is closed only after its bytes have been copied and written, so
            // moving this line above ToArray would make that copy fail on a closed stream.
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listAwake to Awake.pro.
        /// </summary>
        public void SelfSerializeAwake()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Awake.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listAwake);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBackGift to BackGift.pro, the first of three Back tables written one file
        /// each.
        /// </summary>
        public void SelfSerializeBackGift()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BackGift.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBackGift);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBackLogin to BackLogin.pro.
        /// </summary>
        public void SelfSerializeBackLogin()
        {
            string path = CheckDBTempDir();
            // The path is built fresh on every call, so a change to the value CheckDBTempDir
            // returns takes effect on the next write.
            FileStream file = File.Open(path + "/BackLogin.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBackLogin);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBackPay to BackPay.pro.
        /// </summary>
        public void SelfSerializeBackPay()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BackPay.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBackPay);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBarbarian to Barbarian.pro. It is separate from the five Barbarian-prefixed
        /// tables that follow, each of which has its own file.
        /// </summary>
        public void SelfSerializeBarbarian()
        {
            string path = CheckDBTempDir();
            // "Barbarian.pro" is a prefix of the other Barbarian file names, but each call opens
            // only its own exact name, so this writer never touches BarbarianBase.pro or the rest.
            FileStream file = File.Open(path + "/Barbarian.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBarbarian);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBarbarianBase to BarbarianBase.pro.
        /// </summary>
        public void SelfSerializeBarbarianBase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BarbarianBase.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBarbarianBase);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBarbarianEvent to BarbarianEvent.pro.
        /// </summary>
        public void SelfSerializeBarbarianEvent()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BarbarianEvent.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBarbarianEvent);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBarbarianMonster to BarbarianMonster.pro.
        /// </summary>
        public void SelfSerializeBarbarianMonster()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BarbarianMonster.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBarbarianMonster);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBarbarianRank to BarbarianRank.pro.
        /// </summary>
        public void SelfSerializeBarbarianRank()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BarbarianRank.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBarbarianRank);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBarbarianTimesAward to BarbarianTimesAward.pro.
        /// </summary>
        public void SelfSerializeBarbarianTimesAward()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BarbarianTimesAward.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBarbarianTimesAward);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            // The close is reached whether the write succeeded or threw, so the handle is released
            // before control returns to the caller in both cases.
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBossDrop to BossDrop.pro.
        /// </summary>
        public void SelfSerializeBossDrop()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BossDrop.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBossDrop);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBoxN to BoxN.pro.
        /// </summary>
        public void SelfSerializeBoxN()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BoxN.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBoxN);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listBuffList to BuffList.pro. Here the table name itself ends in List, so the
        /// field read is listBuffList.
        /// </summary>
        public void SelfSerializeBuffList()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/BuffList.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listBuffList);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampActOpen to CampActOpen.pro, the first of the Camp tables.
        /// </summary>
        public void SelfSerializeCampActOpen()
        {
            string path = CheckDBTempDir();
            // Everything after this open and before the finally runs while the file is held with
            // no sharing, so a reader of CampActOpen.pro during that time gets an open error.
            FileStream file = File.Open(path + "/CampActOpen.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampActOpen);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampBase to CampBase.pro.
        /// </summary>
        public void SelfSerializeCampBase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampBase.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampBase);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampBattlePersonalTask to CampBattlePersonalTask.pro.
        /// </summary>
        public void SelfSerializeCampBattlePersonalTask()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampBattlePersonalTask.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampBattlePersonalTask);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampBattleSlot to CampBattleSlot.pro.
        /// </summary>
        public void SelfSerializeCampBattleSlot()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampBattleSlot.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampBattleSlot);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampBattleSpot to CampBattleSpot.pro.
        /// </summary>
        public void SelfSerializeCampBattleSpot()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampBattleSpot.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampBattleSpot);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampBattleSpotLine to CampBattleSpotLine.pro. Its name extends
        /// CampBattleSpot, and the two go to separate files.
        /// </summary>
        public void SelfSerializeCampBattleSpotLine()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampBattleSpotLine.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampBattleSpotLine);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampBattleTask to CampBattleTask.pro.
        /// </summary>
        public void SelfSerializeCampBattleTask()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampBattleTask.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampBattleTask);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampBattleTaskOpen to CampBattleTaskOpen.pro.
        /// </summary>
        public void SelfSerializeCampBattleTaskOpen()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampBattleTaskOpen.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampBattleTaskOpen);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampGrain to CampGrain.pro.
        /// </summary>
        public void SelfSerializeCampGrain()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampGrain.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampGrain);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampMine to CampMine.pro, apart from the three CampMine tables that follow.
        /// </summary>
        public void SelfSerializeCampMine()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampMine.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampMine);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampMineProduction to CampMineProduction.pro.
        /// </summary>
        public void SelfSerializeCampMineProduction()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampMineProduction.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampMineProduction);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampMineUnlock to CampMineUnlock.pro.
        /// </summary>
        public void SelfSerializeCampMineUnlock()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampMineUnlock.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampMineUnlock);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampMineUpgrade to CampMineUpgrade.pro.
        /// </summary>
        public void SelfSerializeCampMineUpgrade()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampMineUpgrade.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampMineUpgrade);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampOfficeRank to CampOfficeRank.pro.
        /// </summary>
        public void SelfSerializeCampOfficeRank()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampOfficeRank.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampOfficeRank);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampOfficeRight to CampOfficeRight.pro.
        /// </summary>
        public void SelfSerializeCampOfficeRight()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampOfficeRight.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampOfficeRight);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampReward to CampReward.pro.
        /// </summary>
        public void SelfSerializeCampReward()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampReward.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampReward);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampRoleReward to CampRoleReward.pro.
        /// </summary>
        public void SelfSerializeCampRoleReward()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampRoleReward.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampRoleReward);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampThrough to CampThrough.pro.
        /// </summary>
        public void SelfSerializeCampThrough()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampThrough.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampThrough);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampThroughItem to CampThroughItem.pro.
        /// </summary>
        public void SelfSerializeCampThroughItem()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampThroughItem.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampThroughItem);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCampTurntable to CampTurntable.pro, the last of the Camp tables.
        /// </summary>
        public void SelfSerializeCampTurntable()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CampTurntable.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCampTurntable);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listChannelBase to ChannelBase.pro.
        /// </summary>
        public void SelfSerializeChannelBase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ChannelBase.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listChannelBase);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listChapter to Chapter.pro.
        /// </summary>
        public void SelfSerializeChapter()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Chapter.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listChapter);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listChatBase to ChatBase.pro.
        /// </summary>
        public void SelfSerializeChatBase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ChatBase.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listChatBase);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listChatNotice to ChatNotice.pro.
        /// </summary>
        public void SelfSerializeChatNotice()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ChatNotice.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listChatNotice);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCoin to Coin.pro.
        /// </summary>
        public void SelfSerializeCoin()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Coin.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCoin);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCoinLevel to CoinLevel.pro.
        /// </summary>
        public void SelfSerializeCoinLevel()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CoinLevel.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCoinLevel);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCoinPurchase to CoinPurchase.pro.
        /// </summary>
        public void SelfSerializeCoinPurchase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CoinPurchase.pro", FileMode.Create);
            try {
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCoinPurchase);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            file.Close();
            }
        }
        /// <summary>
        /// Writes listCommitLike to CommitLike.pro, the last table in this group.
        /// </summary>
        public void SelfSerializeCommitLike()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CommitLike.pro", FileMode.Create);
            try {
            // As in every writer above, the bytes come from instance.dbStoreList at the moment of
            // the call. Changes made to listCommitLike after this line are not in the file until
            // the method is called again.
            MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listCommitLike);
            var binary = stream.ToArray();
            file.Write(binary, 0, binary.Length);
            stream.Close();
            } finally {
            // After this close, CommitLike.pro holds exactly the bytes written above. If an
            // earlier step threw, it instead holds either the old content (when the open failed)
            // or a truncated file.
            file.Close();
            }
        }
    }
}
