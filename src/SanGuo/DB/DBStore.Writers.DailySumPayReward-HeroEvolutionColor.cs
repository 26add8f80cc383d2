/*
 * Serializes each table list held by the DBStore singleton's dbStoreList into its own .pro file
 * under the folder path that CheckDBTempDir returns, with one public method per table. Every
 * method takes the same path. It fetches the folder, creates or truncates the target file, and has
 * CF.GetMSGStream turn the list into a stream. It then copies that stream's bytes into the file in
 * one write and closes both streams. The methods share no state beyond the singleton's lists and
 * that folder, so they can run alone or in any order, and calling one twice just rewrites the same
 * file.
 */
namespace SanGuo.DB {
using CF=global::CommonFunc;
using System.Collections.Generic;
public  partial  class DBStore{
    
    /// <summary>
    /// Writes listDailySumPayReward to DailySumPayReward.pro. The list is read through
    /// DBStore.instance rather than this, so the output is the same whichever DBStore object the
    /// call is made on.
    /// </summary>
    public void SelfSerializeDailySumPayReward(){
      // The returned string is used only as a folder prefix: the path is that prefix, a slash and
      // the table's file name, so a prefix of Data gives Data/DailySumPayReward.pro.
      var tempDir=CheckDBTempDir();
      // FileMode.Create makes a new file or truncates an existing one, so an older 1000-byte file
      // that now receives 300 bytes ends up exactly 300 bytes long, with no stale tail.
      var fs=global::System.IO.File.Open(tempDir+"/DailySumPayReward.pro",global::System.IO.FileMode.Create);
      try {
      // The file is opened before serialization starts, so if this call throws, the file has
      // already been created or truncated and is left empty.
      var ms=CF.GetMSGStream<List<DailySumPayReward>>(DBStore.instance.dbStoreList.listDailySumPayReward);
      // ToArray copies the serialized bytes into one array, so a single Write call can move them
      // all.
      var datas=ms.ToArray();
      // Offset 0 and count Length cover the whole array: for 300 bytes, indexes 0 through 299
      // reach the file. An empty array gives count 0 and an empty but existing file.
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      // The file holds its data reliably only after Close has flushed it, so another reader that
      // opens the .pro file before this line can see partial content.
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Touches only DailyTask.pro, so this one table can be rewritten without disturbing any other
    /// .pro file in the folder.
    /// </summary>
    public void SelfSerializeDailyTask(){
      // CheckDBTempDir is called afresh in every method rather than once and cached, so no earlier
      // setup call in this code is needed before any method here.
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/DailyTask.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<DailyTask>>(DBStore.instance.dbStoreList.listDailyTask);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listDepreFactor into DepreFactor.pro. The file name string and the list field are the
    /// only parts that differ from the neighbouring methods.
    /// </summary>
    public void SelfSerializeDepreFactor(){
      var tempDir=CheckDBTempDir();
      // The path is joined with a forward slash, which the .NET file APIs accept on Windows as
      // well as on Unity's other platforms.
      var fs=global::System.IO.File.Open(tempDir+"/DepreFactor.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<DepreFactor>>(DBStore.instance.dbStoreList.listDepreFactor);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// If File.Open throws, for example because the folder is absent or the file is locked, nothing
    /// is serialized and the exception reaches the caller.
    /// </summary>
    public void SelfSerializeDrawing(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Drawing.pro",global::System.IO.FileMode.Create);
      try {
      // The generic argument must match the list's element type. Here List<Drawing> matches
      // listDrawing, so the call compiles only while that field stays a List<Drawing>.
      var ms=CF.GetMSGStream<List<Drawing>>(DBStore.instance.dbStoreList.listDrawing);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listDropbox into Dropbox.pro with the same open, serialize, copy and close order as
    /// every other method.
    /// </summary>
    public void SelfSerializeDropbox(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Dropbox.pro",global::System.IO.FileMode.Create);
      try {
      // The byte array taken from this stream in the next step means the whole table is held twice
      // in memory for a moment. A 5 MB table briefly needs about 10 MB.
      var ms=CF.GetMSGStream<List<Dropbox>>(DBStore.instance.dbStoreList.listDropbox);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the Email table. Calling this twice in a row leaves the same file contents, because
    /// the second call truncates and rewrites the file from the unchanged list.
    /// </summary>
    public void SelfSerializeEmail(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Email.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Email>>(DBStore.instance.dbStoreList.listEmail);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      // Closing the serialization stream first is harmless to the write, since the bytes were
      // already copied into datas and sent to the file.
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Equip and EquipBase are separate lists that land in separate files. The file name string is
    /// the only thing tying a file to its table, so two methods given the same name would overwrite
    /// each other.
    /// </summary>
    public void SelfSerializeEquip(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Equip.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Equip>>(DBStore.instance.dbStoreList.listEquip);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listEquipBase into EquipBase.pro. Each call builds its own streams, so none are kept
    /// open between calls.
    /// </summary>
    public void SelfSerializeEquipBase(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/EquipBase.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<EquipBase>>(DBStore.instance.dbStoreList.listEquipBase);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      // The file handle stays open, and the file locked for other writers, from Open until this
      // Close.
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the EquipCoinCost table. The serialized bytes depend only on the list's current
    /// contents at the moment GetMSGStream runs.
    /// </summary>
    public void SelfSerializeEquipCoinCost(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/EquipCoinCost.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<EquipCoinCost>>(DBStore.instance.dbStoreList.listEquipCoinCost);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listEquipMaterialGroup. Edits made to that list after this call returns are not
    /// reflected in EquipMaterialGroup.pro until the method runs again.
    /// </summary>
    public void SelfSerializeEquipMaterialGroup(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/EquipMaterialGroup.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<EquipMaterialGroup>>(DBStore.instance.dbStoreList.listEquipMaterialGroup);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the EquipRecycle table into EquipRecycle.pro, replacing any earlier file of that name
    /// in the same folder.
    /// </summary>
    public void SelfSerializeEquipRecycle(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/EquipRecycle.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<EquipRecycle>>(DBStore.instance.dbStoreList.listEquipRecycle);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listErrorcode to Errorcode.pro. The file and type names keep this lowercase c, and
    /// the string must be spelled the same way to keep this table in its own file.
    /// </summary>
    public void SelfSerializeErrorcode(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Errorcode.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Errorcode>>(DBStore.instance.dbStoreList.listErrorcode);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the EventRecruit table. No locking is taken here, so the list should not be changed
    /// on another thread while GetMSGStream reads it.
    /// </summary>
    public void SelfSerializeEventRecruit(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/EventRecruit.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<EventRecruit>>(DBStore.instance.dbStoreList.listEventRecruit);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listExchange to Exchange.pro. It is separate from ExchangeBase.pro, which the next
    /// method writes from its own list.
    /// </summary>
    public void SelfSerializeExchange(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Exchange.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Exchange>>(DBStore.instance.dbStoreList.listExchange);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the ExchangeBase table. A failure in ToArray or Write still leaves the file created
    /// by Open in place, truncated or partly filled.
    /// </summary>
    public void SelfSerializeExchangeBase(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/ExchangeBase.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<ExchangeBase>>(DBStore.instance.dbStoreList.listExchangeBase);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listFemaleFirstName to FemaleFirstName.pro. Only the list is serialized, not any
    /// lookup built from it elsewhere.
    /// </summary>
    public void SelfSerializeFemaleFirstName(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/FemaleFirstName.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<FemaleFirstName>>(DBStore.instance.dbStoreList.listFemaleFirstName);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the FightBorn table. Running every method in turn gives one .pro file per table, each
    /// independent of the others.
    /// </summary>
    public void SelfSerializeFightBorn(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/FightBorn.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<FightBorn>>(DBStore.instance.dbStoreList.listFightBorn);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listFightGuide to FightGuide.pro. The steps inside must stay in this order, since
    /// ToArray needs the finished stream and Write needs the open file.
    /// </summary>
    public void SelfSerializeFightGuide(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/FightGuide.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<FightGuide>>(DBStore.instance.dbStoreList.listFightGuide);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the FightSet table into FightSet.pro through the same singleton list access as the
    /// other methods.
    /// </summary>
    public void SelfSerializeFightSet(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/FightSet.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<FightSet>>(DBStore.instance.dbStoreList.listFightSet);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listForge. If the list held 40 rows serialized to 1200 bytes, the file would end up
    /// exactly 1200 bytes long because Create truncates first.
    /// </summary>
    public void SelfSerializeForge(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Forge.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Forge>>(DBStore.instance.dbStoreList.listForge);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the Form table to Form.pro. FormRestrict is a separate list and is written by the
    /// next method.
    /// </summary>
    public void SelfSerializeForm(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Form.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Form>>(DBStore.instance.dbStoreList.listForm);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listFormRestrict to FormRestrict.pro. Nothing here checks the list's contents, so
    /// whatever the list holds is written as it stands.
    /// </summary>
    public void SelfSerializeFormRestrict(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/FormRestrict.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<FormRestrict>>(DBStore.instance.dbStoreList.listFormRestrict);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the FragConvert table. The file name, type argument and list field all change
    /// together when a method like this is added for another table.
    /// </summary>
    public void SelfSerializeFragConvert(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/FragConvert.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<FragConvert>>(DBStore.instance.dbStoreList.listFragConvert);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listFunction to Function.pro. Function and FunctionOpen are separate tables with
    /// separate files.
    /// </summary>
    public void SelfSerializeFunction(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Function.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Function>>(DBStore.instance.dbStoreList.listFunction);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the FunctionOpen table, replacing FunctionOpen.pro each time it runs.
    /// </summary>
    public void SelfSerializeFunctionOpen(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/FunctionOpen.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<FunctionOpen>>(DBStore.instance.dbStoreList.listFunctionOpen);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listFund to Fund.pro, again through DBStore.instance, so the data comes from the
    /// shared store and not from fields of this object.
    /// </summary>
    public void SelfSerializeFund(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Fund.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Fund>>(DBStore.instance.dbStoreList.listFund);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the Gem table. GemCellType goes to its own file in the next method, so the two never
    /// share one .pro.
    /// </summary>
    public void SelfSerializeGem(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Gem.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Gem>>(DBStore.instance.dbStoreList.listGem);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGemCellType to GemCellType.pro with a single Write of the whole serialized array.
    /// </summary>
    public void SelfSerializeGemCellType(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GemCellType.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GemCellType>>(DBStore.instance.dbStoreList.listGemCellType);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the Growing table into Growing.pro in the folder that CheckDBTempDir returns on this
    /// call.
    /// </summary>
    public void SelfSerializeGrowing(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Growing.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Growing>>(DBStore.instance.dbStoreList.listGrowing);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuideStep. GuideSubStep follows as a separate file, so a step table and its
    /// sub-step table can be rewritten apart.
    /// </summary>
    public void SelfSerializeGuideStep(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuideStep.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuideStep>>(DBStore.instance.dbStoreList.listGuideStep);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuideSubStep table to GuideSubStep.pro.
    /// </summary>
    public void SelfSerializeGuideSubStep(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuideSubStep.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuideSubStep>>(DBStore.instance.dbStoreList.listGuideSubStep);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildBase, the first of the Guild tables, each of which goes to its own file
    /// named after its type.
    /// </summary>
    public void SelfSerializeGuildBase(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildBase.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildBase>>(DBStore.instance.dbStoreList.listGuildBase);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildBattleChat table to GuildBattleChat.pro.
    /// </summary>
    public void SelfSerializeGuildBattleChat(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildBattleChat.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildBattleChat>>(DBStore.instance.dbStoreList.listGuildBattleChat);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildBattleCity. The order of these methods in the class has no effect on the
    /// files they produce.
    /// </summary>
    public void SelfSerializeGuildBattleCity(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildBattleCity.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildBattleCity>>(DBStore.instance.dbStoreList.listGuildBattleCity);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildBattlePersonRank table. It differs from GuildBattleSeverPersonRank further
    /// down, which has its own list and file.
    /// </summary>
    public void SelfSerializeGuildBattlePersonRank(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildBattlePersonRank.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildBattlePersonRank>>(DBStore.instance.dbStoreList.listGuildBattlePersonRank);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildBattleRank to GuildBattleRank.pro.
    /// </summary>
    public void SelfSerializeGuildBattleRank(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildBattleRank.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildBattleRank>>(DBStore.instance.dbStoreList.listGuildBattleRank);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildBattleSeverPersonRank table. The name is spelled Sever in the type, list
    /// field and file name alike, and must stay consistent across all three.
    /// </summary>
    public void SelfSerializeGuildBattleSeverPersonRank(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildBattleSeverPersonRank.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildBattleSeverPersonRank>>(DBStore.instance.dbStoreList.listGuildBattleSeverPersonRank);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildChapter. GuildChapterFight is a different list, written by the next method
    /// to its own file.
    /// </summary>
    public void SelfSerializeGuildChapter(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildChapter.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildChapter>>(DBStore.instance.dbStoreList.listGuildChapter);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildChapterFight table to GuildChapterFight.pro.
    /// </summary>
    public void SelfSerializeGuildChapterFight(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildChapterFight.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildChapterFight>>(DBStore.instance.dbStoreList.listGuildChapterFight);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildDungeon. Its Award, Boss and Spot tables follow as three more independent
    /// files.
    /// </summary>
    public void SelfSerializeGuildDungeon(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildDungeon.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildDungeon>>(DBStore.instance.dbStoreList.listGuildDungeon);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildDungeonAward table to GuildDungeonAward.pro.
    /// </summary>
    public void SelfSerializeGuildDungeonAward(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildDungeonAward.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildDungeonAward>>(DBStore.instance.dbStoreList.listGuildDungeonAward);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildDungeonBoss to GuildDungeonBoss.pro.
    /// </summary>
    public void SelfSerializeGuildDungeonBoss(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildDungeonBoss.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildDungeonBoss>>(DBStore.instance.dbStoreList.listGuildDungeonBoss);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildDungeonSpot table into GuildDungeonSpot.pro.
    /// </summary>
    public void SelfSerializeGuildDungeonSpot(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildDungeonSpot.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildDungeonSpot>>(DBStore.instance.dbStoreList.listGuildDungeonSpot);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildFlag. GuildFlagLv, written next, is a separate table and file.
    /// </summary>
    public void SelfSerializeGuildFlag(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildFlag.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildFlag>>(DBStore.instance.dbStoreList.listGuildFlag);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildFlagLv table to GuildFlagLv.pro.
    /// </summary>
    public void SelfSerializeGuildFlagLv(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildFlagLv.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildFlagLv>>(DBStore.instance.dbStoreList.listGuildFlagLv);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildLog to GuildLog.pro, rewriting the whole file rather than appending to it.
    /// </summary>
    public void SelfSerializeGuildLog(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildLog.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildLog>>(DBStore.instance.dbStoreList.listGuildLog);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildLv table to GuildLv.pro.
    /// </summary>
    public void SelfSerializeGuildLv(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildLv.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildLv>>(DBStore.instance.dbStoreList.listGuildLv);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listGuildMember to GuildMember.pro.
    /// </summary>
    public void SelfSerializeGuildMember(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildMember.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildMember>>(DBStore.instance.dbStoreList.listGuildMember);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the GuildQualifiction table. The spelling Qualifiction is shared by the type, list
    /// field and file name.
    /// </summary>
    public void SelfSerializeGuildQualifiction(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/GuildQualifiction.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<GuildQualifiction>>(DBStore.instance.dbStoreList.listGuildQualifiction);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listHero to Hero.pro. HeroBase and the evolution tables that follow are each written
    /// to their own files.
    /// </summary>
    public void SelfSerializeHero(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/Hero.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<Hero>>(DBStore.instance.dbStoreList.listHero);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the HeroBase table to HeroBase.pro.
    /// </summary>
    public void SelfSerializeHeroBase(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/HeroBase.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<HeroBase>>(DBStore.instance.dbStoreList.listHeroBase);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes listHeroEvolution to HeroEvolution.pro. It is separate from HeroEvolutionColor, which
    /// the next method writes.
    /// </summary>
    public void SelfSerializeHeroEvolution(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/HeroEvolution.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<HeroEvolution>>(DBStore.instance.dbStoreList.listHeroEvolution);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
    
    /// <summary>
    /// Writes the HeroEvolutionColor table. Like every method here, it returns nothing, and an
    /// exception is the only way a failed write shows up.
    /// </summary>
    public void SelfSerializeHeroEvolutionColor(){
      var tempDir=CheckDBTempDir();
      var fs=global::System.IO.File.Open(tempDir+"/HeroEvolutionColor.pro",global::System.IO.FileMode.Create);
      try {
      var ms=CF.GetMSGStream<List<HeroEvolutionColor>>(DBStore.instance.dbStoreList.listHeroEvolutionColor);
      var datas=ms.ToArray();
      fs.Write(datas,0,datas.Length);
      ms.Close();
      ms=null;
      } finally {
      fs.Close();
      }
      fs=null;
    }
}

}
