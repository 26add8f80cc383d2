/*
 * Checks the game's table store in two ways. The first test writes two Arms rows to an Arms.pro
 * file through a store that temporarily stands in as DBStore.instance. It reads that file back
 * with protobuf-net, then loads the same bytes from inside a larger buffer into a fresh store and
 * queries its id and type-and-level lookups. The second test loads tables from the XML shipped
 * under the fixture's data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using SanGuo.DB;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    [Collection("EngineLoop")]
    public class DBStoreTests
    {
        /// <summary>
        /// Each row gets exactly one cost material, which the round-trip check reads as
        /// CostMaterial[0].
        /// </summary>
        static Arms NewArms(int id, int type, int level, string name, int costId, int costCount)
        {
            Arms arms = new Arms();
            arms.Id = id;
            arms.Type = type;
            arms.Level = level;
            arms.ArmName = name;
            arms.CostMaterial.Add(new IDCount { id = costId, count = costCount });
            return arms;
        }

        [Fact]
        public void ProFileWrittenBySelfSerializeReadsBackAndLoadsIntoLookups()
        {
            DBStoreEx writer = new DBStoreEx();
            DBStoreEx game = DBStore.instance;
            DBStore.instance = writer;
            writer.dbStoreList.listArms.Add(NewArms(1, 2, 3, "spear", 1001, 5));
            writer.dbStoreList.listArms.Add(NewArms(2, 2, 4, "pike", 1002, 7));
            writer.SelfSerializeArms();
            // The game's own store is put back before any assertion runs, so later tests in the
            // collection find it again.
            DBStore.instance = game;

            byte[] pro = File.ReadAllBytes(writer.CheckDBTempDir() + "/Arms.pro");
            List<Arms> back = Serializer.Deserialize<List<Arms>>(new MemoryStream(pro));
            Assert.Equal(2, back.Count);
            for (int i = 0; i < back.Count; i++)
            {
                Arms a = writer.dbStoreList.listArms[i], b = back[i];
                // Rows come back in the order they were written, and all six fields of a row are
                // checked in one assertion.
                Assert.Equal(new object[] { a.Id, a.Type, a.Level, a.ArmName, a.CostMaterial[0].id, a.CostMaterial[0].count },
                             new object[] { b.Id, b.Type, b.Level, b.ArmName, b.CostMaterial[0].id, b.CostMaterial[0].count });
            }

            // The packed form: the table's bytes inside dbBytes at the place xmlProtoInfos gives.
            byte[] packed = new byte[pro.Length + 3];
            Array.Copy(pro, 0, packed, 3, pro.Length);
            DBStoreEx store = new DBStoreEx();
            store.loadFromXML = false;
            store.dbBytes = packed;
            store.xmlProtoInfos.Add("Arms", new DBStore.XMLProtoInfo { xmlName = "Arms", offset = 3, size = pro.Length });

            Assert.True(store.LoadArms());
            Assert.True(store.InitArmsDicDic());
            Assert.Equal("pike", store.getArms(2).ArmName);
            // Type 2 at level 4 is the second row, so both lookups must return the very same
            // object.
            Assert.Same(store.getArms(2), store.getArmsbyTypeAndLevel(2, 4));
            Assert.Same(store.getArms(1), store.getArmsbyTypeAndLevel(2, 3));
            // Unknown id 99, unknown level 99 and unknown type 9 each miss and return null.
            Assert.Null(store.getArms(99));
            Assert.Null(store.getArmsbyTypeAndLevel(2, 99));
            Assert.Null(store.getArmsbyTypeAndLevel(9, 3));
        }

        [Fact]
        public void ShippedTablesLoadFromTheirXml()
        {
            // The resources path is shared engine state, so it is restored in finally even when a
            // load fails.
            string saved = EngineLoop.ResourcesPath;
            EngineLoop.ResourcesPath = Path.Combine(GameFixture.Root(), "data", "Resources");
            try
            {
                DBStoreEx store = new DBStoreEx();
                Assert.True(store.LoadRoleBase());
                Assert.Equal("1", store.getRoleBase(161).Value);
                Assert.True(store.LoadLanguage());
                Assert.NotNull(store.getLanguage("LanguageCN"));
                Assert.Null(store.getCampBase(-1));
            }
            finally
            {
                EngineLoop.ResourcesPath = saved;
            }
        }
    }
}
