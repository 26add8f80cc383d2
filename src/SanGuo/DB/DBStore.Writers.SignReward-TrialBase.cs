/*
 * Writes each configuration list held in instance.dbStoreList to its own .pro file inside the
 * folder returned by CheckDBTempDir, one public method per table. Every method runs the same fixed
 * sequence: resolve the folder, open the target file with FileMode.Create, get a MemoryStream for
 * the list from CommonFunc.GetMSGStream, copy that stream's bytes into an array and write them,
 * then close both streams. The methods share no state beyond that folder and the shared list
 * store. Each reads only its own list and writes only its own file, so they can be called singly
 * or in any order.
 */
namespace SanGuo.DB
{
    using ProtoBuf;
    using System.Collections.Generic;
    using System.IO;

    public partial class DBStore
    {
        /// <summary>
        /// Writes instance.dbStoreList.listSignReward to SignReward.pro; the steps in this method
        /// are the sequence every later method repeats with a different list field and file name.
        /// </summary>
        public void SelfSerializeSignReward()
        {
            // The folder is looked up again on every call rather than cached, and the path is
            // joined with a single forward slash, so a folder of Temp gives Temp/SignReward.pro.
            string tempDir = this.CheckDBTempDir();
            // FileMode.Create makes a new file or truncates an existing one to zero length, so the
            // old table is gone as soon as this line runs, before the list is serialized.
            // File.Open throws DirectoryNotFoundException if the folder does not exist. This
            // overload opens with read/write access and no sharing, so another open of the same
            // file fails until Close.
            FileStream destination = File.Open($"{tempDir}/SignReward.pro", FileMode.Create);
            try {
            // The list is read through instance rather than this, so the data saved is whatever
            // the object referred to by instance holds, not necessarily the object this method is
            // called on.
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SignReward>>(instance.dbStoreList.listSignReward);
            // MemoryStream.ToArray copies the whole buffer regardless of the stream's current
            // Position, so the write does not depend on whether the stream was rewound; a stream
            // holding 120 bytes yields a 120-byte array.
            byte[] bytes = streamData.ToArray();
            // One Write call puts the entire array at offset zero of the freshly truncated file; a
            // zero-length array leaves SignReward.pro present but empty.
            destination.Write(bytes, 0, bytes.Length);
            // The memory stream can be closed first because its bytes were already copied into the
            // array.
            streamData.Close();
            streamData = null;
            // Closing the FileStream flushes its buffer to disk and releases the handle, after
            // which the file can be opened again by another call.
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSkill into Skill.pro; nothing here reads or changes the other skill tables
        /// that have their own methods below.
        /// </summary>
        public void SelfSerializeSkill()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Skill.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Skill>>(instance.dbStoreList.listSkill);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Produces SkillBase.pro from listSkillBase; the type argument List&lt;SkillBase&gt; has
        /// to match the field's type, so changing one without the other stops the call from
        /// compiling.
        /// </summary>
        public void SelfSerializeSkillBase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SkillBase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SkillBase>>(instance.dbStoreList.listSkillBase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listSkillElement to SkillElement.pro; calling it twice in a row leaves only the
        /// second result, since the file is truncated on open rather than appended to.
        /// </summary>
        public void SelfSerializeSkillElement()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SkillElement.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SkillElement>>(instance.dbStoreList.listSkillElement);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Rewrites SkillGift.pro from listSkillGift; the file name is fixed in the path string, so
        /// anything reading this table back has to use the same name in the same folder.
        /// </summary>
        public void SelfSerializeSkillGift()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SkillGift.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SkillGift>>(instance.dbStoreList.listSkillGift);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSkillPoint as SkillPoint.pro; the file length equals the length of the
        /// MemoryStream returned for the list, so a 64-byte stream gives a 64-byte file.
        /// </summary>
        public void SelfSerializeSkillPoint()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SkillPoint.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SkillPoint>>(instance.dbStoreList.listSkillPoint);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listSkillSound to SkillSound.pro. If GetMSGStream throws, File.Open has already
        /// truncated the file, so the earlier SkillSound.pro content is lost and the exception
        /// reaches the caller, since nothing here catches it.
        /// </summary>
        public void SelfSerializeSkillSound()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SkillSound.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SkillSound>>(instance.dbStoreList.listSkillSound);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Serializes listSkillTree into SkillTree.pro; the table is held twice in memory, once in
        /// the MemoryStream and once in the copied array, so peak use is about twice the serialized
        /// size.
        /// </summary>
        public void SelfSerializeSkillTree()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SkillTree.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SkillTree>>(instance.dbStoreList.listSkillTree);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSkin to Skin.pro in the temp data folder, replacing any earlier Skin.pro
        /// completely.
        /// </summary>
        public void SelfSerializeSkin()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Skin.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Skin>>(instance.dbStoreList.listSkin);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listSnowmanBase to SnowmanBase.pro; the folder comes from this call's
        /// CheckDBTempDir result, so a change in what that returns moves this file on the next
        /// save.
        /// </summary>
        public void SelfSerializeSnowmanBase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SnowmanBase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SnowmanBase>>(instance.dbStoreList.listSnowmanBase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSnowmanQuestion into SnowmanQuestion.pro; the interpolation adds exactly one
        /// slash, so a folder value already ending in a slash gives a doubled separator such as
        /// Temp//SnowmanQuestion.pro.
        /// </summary>
        public void SelfSerializeSnowmanQuestion()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SnowmanQuestion.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SnowmanQuestion>>(instance.dbStoreList.listSnowmanQuestion);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listSoulCost out as SoulCost.pro; it is separate from SelfSerializeSoulSkill, so
        /// each soul table is refreshed only by its own method.
        /// </summary>
        public void SelfSerializeSoulCost()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SoulCost.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SoulCost>>(instance.dbStoreList.listSoulCost);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSoulSkill to SoulSkill.pro; the write is synchronous, so the method returns
        /// only after the bytes have been handed to the file and the handle is closed.
        /// </summary>
        public void SelfSerializeSoulSkill()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SoulSkill.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SoulSkill>>(instance.dbStoreList.listSoulSkill);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Persists listSound as Sound.pro; saving this table does not refresh SoundGroup.pro,
        /// which needs its own call.
        /// </summary>
        public void SelfSerializeSound()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Sound.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Sound>>(instance.dbStoreList.listSound);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listSoundGroup to SoundGroup.pro, a file distinct from Sound.pro even though the
        /// two names share a prefix.
        /// </summary>
        public void SelfSerializeSoundGroup()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SoundGroup.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SoundGroup>>(instance.dbStoreList.listSoundGroup);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSpeBase into SpeBase.pro using the same open, serialize, copy, write and close
        /// sequence.
        /// </summary>
        public void SelfSerializeSpeBase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SpeBase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SpeBase>>(instance.dbStoreList.listSpeBase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listSpeRefCost to SpeRefCost.pro; the field name, the type argument and the file
        /// name all use the SpeRefCost spelling and must be renamed together.
        /// </summary>
        public void SelfSerializeSpeRefCost()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SpeRefCost.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SpeRefCost>>(instance.dbStoreList.listSpeRefCost);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSpiritPurchase to SpiritPurchase.pro; an empty serialized result still leaves
        /// a zero-byte file because the file is created before anything is written.
        /// </summary>
        public void SelfSerializeSpiritPurchase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SpiritPurchase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SpiritPurchase>>(instance.dbStoreList.listSpiritPurchase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listStaminaPurchase into StaminaPurchase.pro, independent of the StaminaReward
        /// table saved next.
        /// </summary>
        public void SelfSerializeStaminaPurchase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/StaminaPurchase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<StaminaPurchase>>(instance.dbStoreList.listStaminaPurchase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listStaminaReward as StaminaReward.pro; the file is opened without sharing, so a
        /// reader holding StaminaReward.pro open makes File.Open throw IOException.
        /// </summary>
        public void SelfSerializeStaminaReward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/StaminaReward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<StaminaReward>>(instance.dbStoreList.listStaminaReward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listStarCondition to StarCondition.pro, fully replacing the previous file on each
        /// call.
        /// </summary>
        public void SelfSerializeStarCondition()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/StarCondition.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<StarCondition>>(instance.dbStoreList.listStarCondition);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listSysSwitch into SysSwitch.pro; like every method here, it writes the current
        /// in-memory list, so changes made to that list after the call are not on disk until it is
        /// called again.
        /// </summary>
        public void SelfSerializeSysSwitch()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/SysSwitch.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<SysSwitch>>(instance.dbStoreList.listSysSwitch);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTalent to Talent.pro; the four talent-related tables that follow each go to
        /// their own file and are saved only when their own method runs.
        /// </summary>
        public void SelfSerializeTalent()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Talent.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Talent>>(instance.dbStoreList.listTalent);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTalentBase as TalentBase.pro using the shared sequence.
        /// </summary>
        public void SelfSerializeTalentBase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TalentBase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TalentBase>>(instance.dbStoreList.listTalentBase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTalentDrawChooseItem into TalentDrawChooseItem.pro; the long file name is
        /// built the same way, with a single slash, so a Temp folder gives
        /// Temp/TalentDrawChooseItem.pro.
        /// </summary>
        public void SelfSerializeTalentDrawChooseItem()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TalentDrawChooseItem.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TalentDrawChooseItem>>(instance.dbStoreList.listTalentDrawChooseItem);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTalentDrawFirst to TalentDrawFirst.pro, replacing whatever an earlier call
        /// wrote.
        /// </summary>
        public void SelfSerializeTalentDrawFirst()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TalentDrawFirst.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TalentDrawFirst>>(instance.dbStoreList.listTalentDrawFirst);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTalentSkill to TalentSkill.pro; a failure in Write after truncation can leave
        /// this file shorter than the full table.
        /// </summary>
        public void SelfSerializeTalentSkill()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TalentSkill.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TalentSkill>>(instance.dbStoreList.listTalentSkill);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTask into Task.pro.
        /// </summary>
        public void SelfSerializeTask()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Task.pro", FileMode.Create);
            try {
            // System.Threading.Tasks is not imported in this file, so Task in this type argument
            // is not the threading type.
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Task>>(instance.dbStoreList.listTask);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTaskType to TaskType.pro, a separate file from Task.pro that must be saved by
        /// its own call.
        /// </summary>
        public void SelfSerializeTaskType()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TaskType.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TaskType>>(instance.dbStoreList.listTaskType);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTeamChallengeLevel as TeamChallengeLevel.pro; the LevelSearch table next has a
        /// longer name and its own file, so neither overwrites the other.
        /// </summary>
        public void SelfSerializeTeamChallengeLevel()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TeamChallengeLevel.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TeamChallengeLevel>>(instance.dbStoreList.listTeamChallengeLevel);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTeamChallengeLevelSearch into TeamChallengeLevelSearch.pro using the same
        /// single-write sequence.
        /// </summary>
        public void SelfSerializeTeamChallengeLevelSearch()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TeamChallengeLevelSearch.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TeamChallengeLevelSearch>>(instance.dbStoreList.listTeamChallengeLevelSearch);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTeamChallengeMonster to TeamChallengeMonster.pro, truncating any older copy
        /// first.
        /// </summary>
        public void SelfSerializeTeamChallengeMonster()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TeamChallengeMonster.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TeamChallengeMonster>>(instance.dbStoreList.listTeamChallengeMonster);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTeamChallengePrecious as TeamChallengePrecious.pro; the byte count written
        /// always equals the array length taken from the stream.
        /// </summary>
        public void SelfSerializeTeamChallengePrecious()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TeamChallengePrecious.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TeamChallengePrecious>>(instance.dbStoreList.listTeamChallengePrecious);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTeamChallengeReward into TeamChallengeReward.pro, the last of the team
        /// challenge tables, each kept in its own file.
        /// </summary>
        public void SelfSerializeTeamChallengeReward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TeamChallengeReward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TeamChallengeReward>>(instance.dbStoreList.listTeamChallengeReward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listToolResult to ToolResult.pro with the shared open, serialize, copy, write and
        /// close steps.
        /// </summary>
        public void SelfSerializeToolResult()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/ToolResult.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<ToolResult>>(instance.dbStoreList.listToolResult);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTopCupReward as TopCupReward.pro; one call regenerates this single file and
        /// nothing else in the folder.
        /// </summary>
        public void SelfSerializeTopCupReward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TopCupReward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TopCupReward>>(instance.dbStoreList.listTopCupReward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTower to Tower.pro; the tower award tables that follow are stored separately
        /// and are not refreshed by this call.
        /// </summary>
        public void SelfSerializeTower()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Tower.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Tower>>(instance.dbStoreList.listTower);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTowerAward into TowerAward.pro, replacing the earlier contents in full.
        /// </summary>
        public void SelfSerializeTowerAward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TowerAward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TowerAward>>(instance.dbStoreList.listTowerAward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTowerNormalAward to TowerNormalAward.pro; its name differs from
        /// TowerAward.pro, so the two award tables never share a file.
        /// </summary>
        public void SelfSerializeTowerNormalAward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TowerNormalAward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TowerNormalAward>>(instance.dbStoreList.listTowerNormalAward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTravel as Travel.pro; the eight travel-related methods that follow each own
        /// one file under the same folder.
        /// </summary>
        public void SelfSerializeTravel()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Travel.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Travel>>(instance.dbStoreList.listTravel);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTravelAward into TravelAward.pro using the shared sequence.
        /// </summary>
        public void SelfSerializeTravelAward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TravelAward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TravelAward>>(instance.dbStoreList.listTravelAward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTravelBase to TravelBase.pro; a 2,048-byte stream for this list produces a
        /// 2,048-byte file, since the array is written in one call from offset zero.
        /// </summary>
        public void SelfSerializeTravelBase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TravelBase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TravelBase>>(instance.dbStoreList.listTravelBase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTravelGroupQueue to TravelGroupQueue.pro, truncating any older file before
        /// the list is serialized.
        /// </summary>
        public void SelfSerializeTravelGroupQueue()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TravelGroupQueue.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TravelGroupQueue>>(instance.dbStoreList.listTravelGroupQueue);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTravelGroupShow into TravelGroupShow.pro, independent of the TravelGroupQueue
        /// file written by the method above.
        /// </summary>
        public void SelfSerializeTravelGroupShow()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TravelGroupShow.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TravelGroupShow>>(instance.dbStoreList.listTravelGroupShow);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTravelMonster to TravelMonster.pro; exceptions from File.Open, GetMSGStream
        /// or Write are not caught here and reach the caller.
        /// </summary>
        public void SelfSerializeTravelMonster()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TravelMonster.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TravelMonster>>(instance.dbStoreList.listTravelMonster);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTravelStageAward as TravelStageAward.pro, completing the travel tables.
        /// </summary>
        public void SelfSerializeTravelStageAward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TravelStageAward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TravelStageAward>>(instance.dbStoreList.listTravelStageAward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTreasure to Treasure.pro; the treasure tables that follow each need their own
        /// call to be saved.
        /// </summary>
        public void SelfSerializeTreasure()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/Treasure.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<Treasure>>(instance.dbStoreList.listTreasure);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTreasureBase into TreasureBase.pro using the shared sequence.
        /// </summary>
        public void SelfSerializeTreasureBase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TreasureBase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TreasureBase>>(instance.dbStoreList.listTreasureBase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTreasureLevel to TreasureLevel.pro, fully replacing the previous file.
        /// </summary>
        public void SelfSerializeTreasureLevel()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TreasureLevel.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TreasureLevel>>(instance.dbStoreList.listTreasureLevel);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTreasureProperty as TreasureProperty.pro; the type argument
        /// List&lt;TreasureProperty&gt; must stay in step with the listTreasureProperty field type.
        /// </summary>
        public void SelfSerializeTreasureProperty()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TreasureProperty.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TreasureProperty>>(instance.dbStoreList.listTreasureProperty);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTreasureRecycle into TreasureRecycle.pro, creating the file if it does not
        /// exist yet.
        /// </summary>
        public void SelfSerializeTreasureRecycle()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TreasureRecycle.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TreasureRecycle>>(instance.dbStoreList.listTreasureRecycle);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Saves listTreasureUpgradeReward to TreasureUpgradeReward.pro, truncating the old file
        /// before the new bytes are written.
        /// </summary>
        public void SelfSerializeTreasureUpgradeReward()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TreasureUpgradeReward.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TreasureUpgradeReward>>(instance.dbStoreList.listTreasureUpgradeReward);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
        /// <summary>
        /// Writes listTrialBase to TrialBase.pro, again through a fresh CheckDBTempDir lookup, the
        /// same truncating open and a single write of the copied bytes.
        /// </summary>
        public void SelfSerializeTrialBase()
        {
            string tempDir = this.CheckDBTempDir();
            FileStream destination = File.Open($"{tempDir}/TrialBase.pro", FileMode.Create);
            try {
            MemoryStream streamData = CommonFunc.GetMSGStream<List<TrialBase>>(instance.dbStoreList.listTrialBase);
            byte[] bytes = streamData.ToArray();
            destination.Write(bytes, 0, bytes.Length);
            streamData.Close();
            streamData = null;
            } finally {
            destination.Close();
            }
            destination = null;
        }
    }
}
