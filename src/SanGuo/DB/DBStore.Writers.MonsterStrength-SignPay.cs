/*
 * Writes each configuration table held in instance.dbStoreList into its own .pro file inside the
 * folder returned by CheckDBTempDir, with one public method per table. Every method takes the same
 * path: get the folder, create or truncate the target file, have CommonFunc.GetMSGStream turn the
 * list into a MemoryStream, copy that stream's whole contents into a byte array, write the array
 * to the file, then close both streams. The methods keep no state of their own beyond the store
 * they read. They can be called in any order or alone, and a repeated call rewrites the same file
 * from the list's current contents.
 */
using System.IO;
using UnityEngine;
using ProtoBuf;
using SanGuo.DB;

namespace SanGuo.DB {
    public partial class DBStore {

    	/// <summary>
    	/// Serializes listMonsterStrength into MonsterStrength.pro. Every other method in the class
    	/// repeats this body, changing only the file name and the list field.
    	/// </summary>
    	public void SelfSerializeMonsterStrength(){
    	    	// CheckDBTempDir is called on every write rather than cached, so each method works
    	    	// alone and needs no earlier setup call. Its result becomes the folder prefix of
    	    	// the file path.
    	    	string path = CheckDBTempDir();
    	    	// FileMode.Create makes the file if it is absent and truncates it to zero length
    	    	// if it exists, so no old bytes outlive the new data. The file is opened before
    	    	// serialization, so if GetMSGStream throws, an empty file is left in place.
    	    	FileStream file = File.Open(path + "/MonsterStrength.pro", FileMode.Create);
    	    	try {
    	    	// The list is read at this moment, so the file captures the table as it stands
    	    	// now. Later edits to the list reach disk only when this method runs again.
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMonsterStrength);
    	    	// ToArray copies every byte from 0 to Length whatever the stream's Position is, so
    	    	// it does not matter where serialization left the position. Because it is a copy,
    	    	// the table briefly exists twice in memory: a 3 MB stream needs a further 3 MB
    	    	// array.
    	    	var binary = stream.ToArray();
    	    	// The bytes go out verbatim from offset 0, with no header or length prefix. The
    	    	// file size therefore equals binary.Length, and a zero-length array leaves an
    	    	// empty file.
    	    	file.Write(binary, 0, binary.Length);
    	    	// binary is a separate copy, so closing the memory stream first cannot change what
    	    	// was written.
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	// Closing the FileStream flushes its buffer. Until then the file on disk may be
    	    	// incomplete, and this handle keeps it open with no sharing.
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Produces Mounts.pro from listMounts. Throughout the class, the file name is the list
    	/// field's name without its list prefix. A new table is added by copying a method and
    	/// changing both names together.
    	/// </summary>
    	public void SelfSerializeMounts(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Mounts.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMounts);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Produces MountsEquip.pro from listMountsEquip. This file and MountsEquipment.pro come
    	/// from separate lists, so either can be regenerated without touching the other.
    	/// </summary>
    	public void SelfSerializeMountsEquip(){
    	    	string path = CheckDBTempDir();
    	    	// The file name is a literal string, so renaming the list field leaves this name
    	    	// unchanged unless both are edited.
    	    	FileStream file = File.Open(path + "/MountsEquip.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMountsEquip);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites MountsEquipment.pro in full from listMountsEquipment.
    	/// </summary>
    	public void SelfSerializeMountsEquipment(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/MountsEquipment.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMountsEquipment);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listMountsStar as MountsStar.pro. A second call in the same run overwrites the
    	/// first result rather than appending to it.
    	/// </summary>
    	public void SelfSerializeMountsStar(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/MountsStar.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMountsStar);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listMountsTrain into MountsTrain.pro. If the folder path cannot be opened,
    	/// File.Open throws before the list is ever serialized.
    	/// </summary>
    	public void SelfSerializeMountsTrain(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/MountsTrain.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMountsTrain);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listMysticshop as Mysticshop.pro, keeping the name's casing as written. Nothing
    	/// here checks the file name string against the list field, so the pairing is kept by hand.
    	/// </summary>
    	public void SelfSerializeMysticshop(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Mysticshop.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMysticshop);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listMysticshopRefreshCost into MysticshopRefreshCost.pro, independent of the
    	/// Mysticshop file.
    	/// </summary>
    	public void SelfSerializeMysticshopRefreshCost(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/MysticshopRefreshCost.pro", FileMode.Create);
    	    	try {
    	    	// Only this one list is touched, so the other tables in dbStoreList are neither
    	    	// read nor written by this call.
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listMysticshopRefreshCost);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listNPC as NPC.pro; the whole list goes into this one file.
    	/// </summary>
    	public void SelfSerializeNPC(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/NPC.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listNPC);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listOffice to Office.pro. Office, OfficeBase, OfficePrestigeLevel and OfficeType
    	/// each get their own file, so all four methods must run to refresh that group.
    	/// </summary>
    	public void SelfSerializeOffice(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Office.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listOffice);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites OfficeBase.pro from listOfficeBase using the same create, serialize, copy,
    	/// write and close steps.
    	/// </summary>
    	public void SelfSerializeOfficeBase(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/OfficeBase.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listOfficeBase);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listOfficePrestigeLevel as OfficePrestigeLevel.pro. If another handle holds that
    	/// file locked, File.Open throws an IOException and this table is not written.
    	/// </summary>
    	public void SelfSerializeOfficePrestigeLevel(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/OfficePrestigeLevel.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listOfficePrestigeLevel);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listOfficeType into OfficeType.pro. File.Open given only a mode opens for
    	/// read and write with no sharing, and that lasts until the Close below.
    	/// </summary>
    	public void SelfSerializeOfficeType(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/OfficeType.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listOfficeType);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listParameters as Parameters.pro. The data passes from store list to MemoryStream
    	/// to byte array to file, with no change between the last two.
    	/// </summary>
    	public void SelfSerializeParameters(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Parameters.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listParameters);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listPay to Pay.pro. The path is joined with a forward slash, which .NET file APIs
    	/// accept as a separator on both Windows and Unix-like systems.
    	/// </summary>
    	public void SelfSerializePay(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Pay.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPay);
    	    	var binary = stream.ToArray();
    	    	// The whole array is handed to Write in one call, so the file gets all of the
    	    	// table's bytes or the call throws.
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listPeakArena into PeakArena.pro, the first of six PeakArena files, each fed by
    	/// its own list.
    	/// </summary>
    	public void SelfSerializePeakArena(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PeakArena.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPeakArena);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listPeakArenaAddTimesCost as PeakArenaAddTimesCost.pro. The list is found through
    	/// instance.dbStoreList, so the bytes come from that object's store even when the method is
    	/// called on some other DBStore.
    	/// </summary>
    	public void SelfSerializePeakArenaAddTimesCost(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PeakArenaAddTimesCost.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPeakArenaAddTimesCost);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites PeakArenaBase.pro whole from listPeakArenaBase.
    	/// </summary>
    	public void SelfSerializePeakArenaBase(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PeakArenaBase.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPeakArenaBase);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listPeakArenaFormat into PeakArenaFormat.pro. Its size on disk is exactly the
    	/// serialized length, so 1,024 serialized bytes give a 1,024-byte file.
    	/// </summary>
    	public void SelfSerializePeakArenaFormat(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PeakArenaFormat.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPeakArenaFormat);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listPeakArenaMatch as PeakArenaMatch.pro.
    	/// </summary>
    	public void SelfSerializePeakArenaMatch(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PeakArenaMatch.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPeakArenaMatch);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listPeakArenaReward to PeakArenaReward.pro, the last of the PeakArena group.
    	/// </summary>
    	public void SelfSerializePeakArenaReward(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PeakArenaReward.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPeakArenaReward);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listPlot into Plot.pro; PlotRole.pro comes from a different list and method.
    	/// </summary>
    	public void SelfSerializePlot(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Plot.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPlot);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listPlotRole as PlotRole.pro.
    	/// </summary>
    	public void SelfSerializePlotRole(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PlotRole.pro", FileMode.Create);
    	    	try {
    	    	// Serialization happens entirely in memory before any byte reaches the file, so
    	    	// the file is written in one pass after the stream is complete.
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPlotRole);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listPowerSet to PowerSet.pro. The method returns nothing, so a failure shows only
    	/// as a thrown exception.
    	/// </summary>
    	public void SelfSerializePowerSet(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PowerSet.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPowerSet);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites PrologueSubtitle.pro from listPrologueSubtitle.
    	/// </summary>
    	public void SelfSerializePrologueSubtitle(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PrologueSubtitle.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPrologueSubtitle);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listPromotionsBase into PromotionsBase.pro.
    	/// </summary>
    	public void SelfSerializePromotionsBase(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PromotionsBase.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPromotionsBase);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listPropTransformation as PropTransformation.pro.
    	/// </summary>
    	public void SelfSerializePropTransformation(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PropTransformation.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPropTransformation);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listPushMessages into PushMessages.pro.
    	/// </summary>
    	public void SelfSerializePushMessages(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/PushMessages.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listPushMessages);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listQuenchProp to QuenchProp.pro.
    	/// </summary>
    	public void SelfSerializeQuenchProp(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/QuenchProp.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listQuenchProp);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites QuestionRank.pro from listQuestionRank.
    	/// </summary>
    	public void SelfSerializeQuestionRank(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/QuestionRank.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listQuestionRank);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listRanking into Ranking.pro.
    	/// </summary>
    	public void SelfSerializeRanking(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Ranking.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRanking);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listRecruitBase as RecruitBase.pro. RecruitShowList.pro is produced separately by
    	/// the next method.
    	/// </summary>
    	public void SelfSerializeRecruitBase(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RecruitBase.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRecruitBase);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listRecruitShowList into RecruitShowList.pro.
    	/// </summary>
    	public void SelfSerializeRecruitShowList(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RecruitShowList.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRecruitShowList);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listRelicsStrength to RelicsStrength.pro, the first of three Relics files.
    	/// </summary>
    	public void SelfSerializeRelicsStrength(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RelicsStrength.pro", FileMode.Create);
    	    	try {
    	    	// GetMSGStream receives the list object itself and hands back a fresh
    	    	// MemoryStream, which this method then owns and closes.
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRelicsStrength);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites RelicsTask.pro from listRelicsTask.
    	/// </summary>
    	public void SelfSerializeRelicsTask(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RelicsTask.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRelicsTask);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listRelicsUpgrade into RelicsUpgrade.pro, the last Relics file.
    	/// </summary>
    	public void SelfSerializeRelicsUpgrade(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RelicsUpgrade.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRelicsUpgrade);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listRising as Rising.pro.
    	/// </summary>
    	public void SelfSerializeRising(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Rising.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRising);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listRoleAvatar into RoleAvatar.pro. The Role tables get one file each, so
    	/// regenerating one does not refresh the others.
    	/// </summary>
    	public void SelfSerializeRoleAvatar(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RoleAvatar.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRoleAvatar);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listRoleBase to RoleBase.pro.
    	/// </summary>
    	public void SelfSerializeRoleBase(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RoleBase.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRoleBase);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites RoleExp.pro from listRoleExp.
    	/// </summary>
    	public void SelfSerializeRoleExp(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RoleExp.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRoleExp);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listRoleModel into RoleModel.pro.
    	/// </summary>
    	public void SelfSerializeRoleModel(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RoleModel.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRoleModel);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listRoleNameBase as RoleNameBase.pro.
    	/// </summary>
    	public void SelfSerializeRoleNameBase(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RoleNameBase.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRoleNameBase);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listRules into Rules.pro; RulesAward.pro is a separate file from a separate list.
    	/// </summary>
    	public void SelfSerializeRules(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Rules.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRules);
    	    	// The copied array is written as is, so the file holds exactly the bytes
    	    	// GetMSGStream produced.
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listRulesAward to RulesAward.pro.
    	/// </summary>
    	public void SelfSerializeRulesAward(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/RulesAward.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listRulesAward);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites Scene.pro from listScene.
    	/// </summary>
    	public void SelfSerializeScene(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Scene.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listScene);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listSevenDayShop into SevenDayShop.pro.
    	/// </summary>
    	public void SelfSerializeSevenDayShop(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/SevenDayShop.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listSevenDayShop);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listSevenDayTask as SevenDayTask.pro.
    	/// </summary>
    	public void SelfSerializeSevenDayTask(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/SevenDayTask.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listSevenDayTask);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listShareBase into ShareBase.pro.
    	/// </summary>
    	public void SelfSerializeShareBase(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/ShareBase.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listShareBase);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Writes listShieldWord to ShieldWord.pro, replacing any earlier file of that name.
    	/// </summary>
    	public void SelfSerializeShieldWord(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/ShieldWord.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listShieldWord);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Rewrites ShopReset.pro from listShopReset. The Shop tables each have their own method,
    	/// so a full refresh needs every one of them.
    	/// </summary>
    	public void SelfSerializeShopReset(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/ShopReset.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listShopReset);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Serializes listShopitem into Shopitem.pro, keeping the lower-case i of the list name.
    	/// </summary>
    	public void SelfSerializeShopitem(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Shopitem.pro", FileMode.Create);
    	    	try {
    	    	// Each call builds a new stream and array, so back-to-back calls never reuse
    	    	// buffers between tables.
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listShopitem);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Saves listShopturn as Shopturn.pro.
    	/// </summary>
    	public void SelfSerializeShopturn(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/Shopturn.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listShopturn);
    	    	var binary = stream.ToArray();
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    	
    	
    	/// <summary>
    	/// Dumps listSignPay into SignPay.pro. Like every method here, it leaves no stream open
    	/// once it returns normally.
    	/// </summary>
    	public void SelfSerializeSignPay(){
    	    	string path = CheckDBTempDir();
    	    	FileStream file = File.Open(path + "/SignPay.pro", FileMode.Create);
    	    	try {
    	    	MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listSignPay);
    	    	var binary = stream.ToArray();
    	    	// The write completes before either Close, so closing only releases the handles
    	    	// and flushes what was already written.
    	    	file.Write(binary, 0, binary.Length);
    	    	stream.Close();
    	    	stream = null;
    	    	} finally {
    	    	file.Close();
    	    	}
    	    	file = null;
    	}
    }
}
