/*
 * Writes each table list held in instance.dbStoreList to its own file under the directory returned
 * by CheckDBTempDir, with one public method per table from HeroExp through MonsterProperty. Every
 * method follows the same path. It opens or truncates dir/Name.pro, has CommonFunc.GetMSGStream
 * turn the list into a MemoryStream, and copies that stream's bytes out with ToArray. It then
 * writes them in a single call and closes the file in a finally block. The methods share no state
 * besides dbStoreList and the directory, need no particular call order, and each rewrites only its
 * own file, so they can be called singly or in any sequence.
 */
using System.Collections.Generic; 
using UnityEngine;
using System.IO;
using ProtoBuf ;
using SanGuo.DB;
//管理多种数据库的存储。。
namespace SanGuo.DB
{
	public partial class DBStore
	{
	    #region **自序列化函数**

		/// <summary>
		/// Saves listHeroExp to HeroExp.pro. The method name, the generic argument, the list field
		/// and the literal file name are tied together only by this text. A new table therefore
		/// needs a copy of this body with all four changed together, and every sibling method below
		/// differs from this one in just those four places.
		/// </summary>
		public void SelfSerializeHeroExp()
        {
			// The directory is asked for on each call and the path is built by plain concatenation
			// with "/", so if CheckDBTempDir returns X the file opened is X/HeroExp.pro.
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroExp" + ".pro", FileMode.Create);
			// File.Open with FileMode.Create has already made a new file or cut an existing one to
			// zero length. From here on, any exception, for example from GetMSGStream, leaves an
			// empty or partly written HeroExp.pro in place of the old one, and the finally below
			// still releases the handle.
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroExp>>(instance.dbStoreList.listHeroExp);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			// MemoryStream.ToArray copies the whole contents regardless of Position, so the stream
			// need not be rewound after serialization. The single Write with offset 0 and count
			// msgBuffer.Length puts every byte out, and a zero-length buffer leaves a zero-byte
			// file.
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			// Closing the memory stream releases its buffer; msgBuffer is a separate array that
			// has already been written, so nothing after this point depends on the stream.
			msgStream.Close();
			msgStream = null;
			} finally {
			// Runs on success and on failure, so the file handle is released even when
			// serialization or writing throws, and a later call can reopen the same path.
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Saves listHeroFetters to HeroFetters.pro by the same open, serialize, copy, write and
		/// close sequence as SelfSerializeHeroExp; an exception before the write leaves this file
		/// empty.
		/// </summary>
		public void SelfSerializeHeroFetters()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroFetters" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroFetters>>(instance.dbStoreList.listHeroFetters);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroGift to HeroGift.pro; the file is recreated on every call, so a second
		/// call replaces the first output rather than appending to it.
		/// </summary>
		public void SelfSerializeHeroGift()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroGift" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroGift>>(instance.dbStoreList.listHeroGift);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroGiftCost to HeroGiftCost.pro; the literal file name and the
		/// List&lt;HeroGiftCost&gt; argument must be kept in step by hand, since nothing else
		/// connects them.
		/// </summary>
		public void SelfSerializeHeroGiftCost()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroGiftCost" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroGiftCost>>(instance.dbStoreList.listHeroGiftCost);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroGiftProp to HeroGiftProp.pro in one Write call, so the serialized table
		/// is held twice in memory, once in the stream and once in msgBuffer, before it reaches
		/// disk.
		/// </summary>
		public void SelfSerializeHeroGiftProp()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroGiftProp" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroGiftProp>>(instance.dbStoreList.listHeroGiftProp);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroGiftSkill to HeroGiftSkill.pro; this method's own code only reads the
		/// list field and assigns nothing to it.
		/// </summary>
		public void SelfSerializeHeroGiftSkill()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroGiftSkill" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroGiftSkill>>(instance.dbStoreList.listHeroGiftSkill);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroLabel to HeroLabel.pro; the folder comes from CheckDBTempDir, asked for
		/// again on this call rather than kept from an earlier one.
		/// </summary>
		public void SelfSerializeHeroLabel()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroLabel" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroLabel>>(instance.dbStoreList.listHeroLabel);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroRecycle to HeroRecycle.pro; the finally block closes the file even if
		/// GetMSGStream throws, so a failed call does not keep the file open against the next
		/// attempt.
		/// </summary>
		public void SelfSerializeHeroRecycle()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroRecycle" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroRecycle>>(instance.dbStoreList.listHeroRecycle);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroSkin to HeroSkin.pro; the only name logic is the fixed ".pro" suffix
		/// appended to the literal, giving dir + "/HeroSkin.pro".
		/// </summary>
		public void SelfSerializeHeroSkin()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroSkin" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroSkin>>(instance.dbStoreList.listHeroSkin);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroSoul to HeroSoul.pro; HeroSoul and HeroSoulSec below are separate lists
		/// written to separate files, so saving one leaves the other's file as it was.
		/// </summary>
		public void SelfSerializeHeroSoul()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroSoul" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroSoul>>(instance.dbStoreList.listHeroSoul);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroSoulSec to HeroSoulSec.pro independently of SelfSerializeHeroSoul;
		/// calling either alone does not touch the other's file.
		/// </summary>
		public void SelfSerializeHeroSoulSec()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroSoulSec" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroSoulSec>>(instance.dbStoreList.listHeroSoulSec);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroStar to HeroStar.pro; the file is created before the list is looked at
		/// and nothing here checks the count, so an empty list still yields a file holding whatever
		/// bytes GetMSGStream returns for it.
		/// </summary>
		public void SelfSerializeHeroStar()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroStar" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroStar>>(instance.dbStoreList.listHeroStar);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHeroStarRecycle to HeroStarRecycle.pro; the byte count written always equals
		/// msgBuffer.Length, so for example a zero-byte stream gives a zero-byte file.
		/// </summary>
		public void SelfSerializeHeroStarRecycle()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HeroStarRecycle" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HeroStarRecycle>>(instance.dbStoreList.listHeroStarRecycle);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeArmyCost to HomeArmyCost.pro; this and the Home methods that follow use
		/// the same body, differing only in type, list field and file name.
		/// </summary>
		public void SelfSerializeHomeArmyCost()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeArmyCost" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeArmyCost>>(instance.dbStoreList.listHomeArmyCost);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeBase to HomeBase.pro; the FileStream is opened before the try, so if
		/// File.Open itself throws, the finally does not run and there is no handle to close.
		/// </summary>
		public void SelfSerializeHomeBase()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeBase" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeBase>>(instance.dbStoreList.listHomeBase);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeBuildingLevel to HomeBuildingLevel.pro; it returns nothing, so a caller
		/// learns of failure only through an exception from File.Open, GetMSGStream or Write.
		/// </summary>
		public void SelfSerializeHomeBuildingLevel()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeBuildingLevel" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeBuildingLevel>>(instance.dbStoreList.listHomeBuildingLevel);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeBuildingSlot to HomeBuildingSlot.pro; because FileMode.Create is used, a
		/// file left by an earlier run is truncated, not merged with.
		/// </summary>
		public void SelfSerializeHomeBuildingSlot()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeBuildingSlot" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeBuildingSlot>>(instance.dbStoreList.listHomeBuildingSlot);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeBuildingType to HomeBuildingType.pro; the stream returned by GetMSGStream
		/// is closed here after its bytes are copied out, so this caller owns it.
		/// </summary>
		public void SelfSerializeHomeBuildingType()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeBuildingType" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeBuildingType>>(instance.dbStoreList.listHomeBuildingType);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeChallenge to HomeChallenge.pro; the data goes through memory first, so
		/// the file stays open during serialization but is written only once at the end.
		/// </summary>
		public void SelfSerializeHomeChallenge()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeChallenge" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeChallenge>>(instance.dbStoreList.listHomeChallenge);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeFightEffect to HomeFightEffect.pro; setting the locals to null after
		/// closing only drops references and changes no file or list state.
		/// </summary>
		public void SelfSerializeHomeFightEffect()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeFightEffect" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeFightEffect>>(instance.dbStoreList.listHomeFightEffect);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listHomeWorkingSlot to HomeWorkingSlot.pro; renaming the type without changing
		/// the literal here would keep the data under the old file name.
		/// </summary>
		public void SelfSerializeHomeWorkingSlot()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "HomeWorkingSlot" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<HomeWorkingSlot>>(instance.dbStoreList.listHomeWorkingSlot);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listIntroduce to Introduce.pro; the same create-then-write order means an
		/// interruption mid-call can leave a truncated or partial Introduce.pro on disk.
		/// </summary>
		public void SelfSerializeIntroduce()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "Introduce" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<Introduce>>(instance.dbStoreList.listIntroduce);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listItem to Item.pro; the generic argument List&lt;Item&gt; given to GetMSGStream
		/// is written by hand next to the matching list field and must name the same element type.
		/// </summary>
		public void SelfSerializeItem()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "Item" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<Item>>(instance.dbStoreList.listItem);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listKickOutReason to KickOutReason.pro; it does not read the old file, and does
		/// nothing about the directory beyond calling CheckDBTempDir.
		/// </summary>
		public void SelfSerializeKickOutReason()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "KickOutReason" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<KickOutReason>>(instance.dbStoreList.listKickOutReason);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLanguage to Language.pro; the per-locale methods that follow keep a separate
		/// list and file each, so saving Language saves none of them.
		/// </summary>
		public void SelfSerializeLanguage()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "Language" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<Language>>(instance.dbStoreList.listLanguage);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLanguageCN to LanguageCN.pro, a file of its own beside Language.pro and the
		/// other locale files.
		/// </summary>
		public void SelfSerializeLanguageCN()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LanguageCN" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LanguageCN>>(instance.dbStoreList.listLanguageCN);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLanguageEN to LanguageEN.pro; each locale table must be saved by its own
		/// call, since no method here writes them together.
		/// </summary>
		public void SelfSerializeLanguageEN()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LanguageEN" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LanguageEN>>(instance.dbStoreList.listLanguageEN);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLanguageKR to LanguageKR.pro; the list field and the file name share the KR
		/// suffix, and the two must be kept matched by hand.
		/// </summary>
		public void SelfSerializeLanguageKR()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LanguageKR" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LanguageKR>>(instance.dbStoreList.listLanguageKR);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLanguageTA to LanguageTA.pro through the same in-memory buffer and single
		/// Write used by the other locale methods.
		/// </summary>
		public void SelfSerializeLanguageTA()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LanguageTA" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LanguageTA>>(instance.dbStoreList.listLanguageTA);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLanguageTW to LanguageTW.pro; its handle is closed in finally, so a retry of
		/// this same call after a failure can reopen LanguageTW.pro.
		/// </summary>
		public void SelfSerializeLanguageTW()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LanguageTW" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LanguageTW>>(instance.dbStoreList.listLanguageTW);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLanguageVT to LanguageVT.pro, the last of the locale group; adding another
		/// locale means another copy of this body with a new type, list field and file name.
		/// </summary>
		public void SelfSerializeLanguageVT()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LanguageVT" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LanguageVT>>(instance.dbStoreList.listLanguageVT);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLastName to LastName.pro; the whole list is serialized at once, so its size
		/// sets the memory taken by the stream and the copied byte array together.
		/// </summary>
		public void SelfSerializeLastName()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LastName" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LastName>>(instance.dbStoreList.listLastName);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLegendRecruitRank to LegendRecruitRank.pro; it and LegendRecruitTimes are
		/// stored in two files, so each must be saved for both to be current.
		/// </summary>
		public void SelfSerializeLegendRecruitRank()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LegendRecruitRank" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LegendRecruitRank>>(instance.dbStoreList.listLegendRecruitRank);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLegendRecruitTimes to LegendRecruitTimes.pro, separately from the rank file
		/// written by the method above.
		/// </summary>
		public void SelfSerializeLegendRecruitTimes()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LegendRecruitTimes" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LegendRecruitTimes>>(instance.dbStoreList.listLegendRecruitTimes);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLevelUpReward to LevelUpReward.pro; offset 0 and count msgBuffer.Length cover
		/// the buffer exactly, so for example 120 serialized bytes give 120 bytes on disk.
		/// </summary>
		public void SelfSerializeLevelUpReward()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LevelUpReward" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LevelUpReward>>(instance.dbStoreList.listLevelUpReward);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLoadingHero to LoadingHero.pro; the MemoryStream is closed inside the try
		/// after the write, while the file is closed in the finally.
		/// </summary>
		public void SelfSerializeLoadingHero()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LoadingHero" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LoadingHero>>(instance.dbStoreList.listLoadingHero);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLoadingTips to LoadingTips.pro; the method takes no parameters, so it saves
		/// whatever listLoadingTips holds at the moment of the call.
		/// </summary>
		public void SelfSerializeLoadingTips()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LoadingTips" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LoadingTips>>(instance.dbStoreList.listLoadingTips);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLoginActReward to LoginActReward.pro; changes made to the list after this
		/// call are not on disk until it is called again.
		/// </summary>
		public void SelfSerializeLoginActReward()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LoginActReward" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LoginActReward>>(instance.dbStoreList.listLoginActReward);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLoginLottery to LoginLottery.pro; LoginLottery and LoginLotteryBase are
		/// distinct types with distinct lists, and each needs its own save call.
		/// </summary>
		public void SelfSerializeLoginLottery()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LoginLottery" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LoginLottery>>(instance.dbStoreList.listLoginLottery);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLoginLotteryBase to LoginLotteryBase.pro; the file name is the literal
		/// "LoginLotteryBase", kept equal to the type name as in every method here.
		/// </summary>
		public void SelfSerializeLoginLotteryBase()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LoginLotteryBase" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LoginLotteryBase>>(instance.dbStoreList.listLoginLotteryBase);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLottery to Lottery.pro; as with the login pair, this and
		/// SelfSerializeLotteryBase save two lists to two files.
		/// </summary>
		public void SelfSerializeLottery()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "Lottery" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<Lottery>>(instance.dbStoreList.listLottery);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLotteryBase to LotteryBase.pro; an exception after File.Open leaves this file
		/// empty while Lottery.pro stays untouched.
		/// </summary>
		public void SelfSerializeLotteryBase()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LotteryBase" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LotteryBase>>(instance.dbStoreList.listLotteryBase);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLuckyTurntable to LuckyTurntable.pro; all bytes go to the file in one Write,
		/// so a write that fails partway can leave some of them on disk.
		/// </summary>
		public void SelfSerializeLuckyTurntable()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LuckyTurntable" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LuckyTurntable>>(instance.dbStoreList.listLuckyTurntable);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listLuckyTurntableBase to LuckyTurntableBase.pro, separately from the
		/// LuckyTurntable file above.
		/// </summary>
		public void SelfSerializeLuckyTurntableBase()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "LuckyTurntableBase" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<LuckyTurntableBase>>(instance.dbStoreList.listLuckyTurntableBase);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listMaleFirstName to MaleFirstName.pro, a file separate from LastName.pro, which
		/// SelfSerializeLastName writes.
		/// </summary>
		public void SelfSerializeMaleFirstName()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "MaleFirstName" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<MaleFirstName>>(instance.dbStoreList.listMaleFirstName);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listMineBase to MineBase.pro; it begins the Mine group, whose four methods write
		/// four independent files under the directory from CheckDBTempDir.
		/// </summary>
		public void SelfSerializeMineBase()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "MineBase" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<MineBase>>(instance.dbStoreList.listMineBase);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listMineProduction to MineProduction.pro; nothing orders it relative to
		/// SelfSerializeMineBase, so the two may be saved in either sequence.
		/// </summary>
		public void SelfSerializeMineProduction()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "MineProduction" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<MineProduction>>(instance.dbStoreList.listMineProduction);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listMineSpeed to MineSpeed.pro; like its siblings it throws rather than returning
		/// an error, and the file is still closed when it does.
		/// </summary>
		public void SelfSerializeMineSpeed()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "MineSpeed" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<MineSpeed>>(instance.dbStoreList.listMineSpeed);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listMineUnlock to MineUnlock.pro; calling it twice truncates the file and
		/// rewrites it from the list as it stands at the second call.
		/// </summary>
		public void SelfSerializeMineUnlock()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "MineUnlock" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<MineUnlock>>(instance.dbStoreList.listMineUnlock);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listModelSound to ModelSound.pro; the directory path is taken fresh here, so a
		/// change in what CheckDBTempDir returns takes effect on the next call.
		/// </summary>
		public void SelfSerializeModelSound()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "ModelSound" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<ModelSound>>(instance.dbStoreList.listModelSound);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listMonsterBase to MonsterBase.pro; MonsterBase and MonsterProperty below are
		/// saved by two calls into two files.
		/// </summary>
		public void SelfSerializeMonsterBase()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "MonsterBase" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<MonsterBase>>(instance.dbStoreList.listMonsterBase);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
		/// <summary>
		/// Writes listMonsterProperty to MonsterProperty.pro, the last table in this region; its
		/// body follows the same pattern, so the notes on SelfSerializeHeroExp apply here
		/// unchanged.
		/// </summary>
		public void SelfSerializeMonsterProperty()
        {
			string dbTempDir = CheckDBTempDir();
            //1.获取要写入到的目标文件:
            FileStream fs = File.Open(dbTempDir+ "/" + "MonsterProperty" + ".pro", FileMode.Create);
			try {
			//2.序列化到一个内存中。。
			MemoryStream msgStream = CommonFunc.GetMSGStream<List<MonsterProperty>>(instance.dbStoreList.listMonsterProperty);
			//3.从内存中导出到硬盘上。。
			byte[] msgBuffer = msgStream.ToArray ();
			fs.Write(msgBuffer,0,msgBuffer.Length);
			
			msgStream.Close();
			msgStream = null;
			} finally {
			fs.Close ();
			}
			fs= null;
		}
        #endregion
    }
}
