/*
 * The shared parts of DBStore that every table goes through: the one instance the client reads,
 * the two ways a table is read (LoadCommon parses the table's XML text asset at dbPath plus the
 * table name; LoadXMLData takes the table's protobuf bytes out of dbBytes at the offset and size
 * xmlProtoInfos gives for it), GenDicFromList keying each row by its tag-1 member, InitDicDic
 * grouping rows by two int members, and the folder the SelfSerialize methods write .pro files to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using ProtoBuf;
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        public delegate bool loadDelegate();

        /// <summary>
        /// Where one table's bytes sit inside dbBytes.
        /// </summary>
        public class XMLProtoInfo
        {
            public string xmlName;
            public int offset;
            public int size;
        }

        public static DBStoreEx instance;

        /// <summary>
        /// One reader per table: building an XmlSerializer with its own root compiles a new
        /// reader each time.
        /// </summary>
        static readonly Dictionary<string, XmlSerializer> xmlSerializers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// The packed tables (DB/xmlData) that LoadXMLData reads when loadFromXML is false.
        /// </summary>
        public byte[] dbBytes;

        /// <summary>
        /// Reads the table's XML at path (a text asset whose root holds one element per row, named
        /// after the row type, with one child element per member), puts the rows into list and
        /// keys them into dic.
        /// </summary>
        public bool LoadCommon<K, T>(string path, Dictionary<K, T> dic, List<T> list, Type type)
        {
            TextAsset textAsset = Resources.Load(path) as TextAsset;
            if (textAsset == null)
            {
                Debug.LogError("DBStore: no table at " + path);
                return false;
            }
            string table = Path.GetFileName(path);
            XmlSerializer serializer;
            lock (xmlSerializers)
            {
                if (!xmlSerializers.TryGetValue(table, out serializer))
                {
                    serializer = new XmlSerializer(typeof(List<T>), new XmlRootAttribute(table));
                    xmlSerializers[table] = serializer;
                }
            }
            List<T> rows;
            using (StringReader reader = new StringReader(textAsset.text))
            {
                rows = (List<T>)serializer.Deserialize(reader);
            }
            list.Clear();
            list.AddRange(rows);
            return GenDicFromList<K, T>(dic, list, type);
        }

        /// <summary>
        /// Appends to list the rows of the named table, read from its part of dbBytes.
        /// </summary>
        public bool LoadXMLData<T>(string name, List<T> list)
        {
            XMLProtoInfo info;
            if (dbBytes == null || !xmlProtoInfos.TryGetValue(name, out info))
            {
                Debug.LogError("DBStore: no packed data for " + name);
                return false;
            }
            using (MemoryStream stream = new MemoryStream(dbBytes, info.offset, info.size))
            {
                list.AddRange(Serializer.Deserialize<List<T>>(stream));
            }
            return true;
        }

        /// <summary>
        /// Keys every row of list into dic by the row's member with protobuf tag 1.
        /// </summary>
        public bool GenDicFromList<K, T>(Dictionary<K, T> dic, List<T> list, Type type)
        {
            PropertyInfo keyProperty = null;
            foreach (PropertyInfo property in type.GetProperties())
            {
                ProtoMemberAttribute member = (ProtoMemberAttribute)Attribute.GetCustomAttribute(property, typeof(ProtoMemberAttribute));
                if (member != null && member.Tag == 1)
                {
                    keyProperty = property;
                    break;
                }
            }
            if (keyProperty == null)
            {
                Debug.LogError("DBStore: " + type.Name + " has no member with tag 1");
                return false;
            }
            foreach (T row in list)
            {
                dic[(K)keyProperty.GetValue(row, null)] = row;
            }
            return true;
        }

        /// <summary>
        /// Groups the rows of dic by the int member outerName, then by the int member innerName.
        /// </summary>
        public bool InitDicDic<K, T>(string outerName, string innerName, Dictionary<K, T> dic, Dictionary<int, Dictionary<int, T>> dicDic)
        {
            PropertyInfo outer = typeof(T).GetProperty(outerName);
            PropertyInfo inner = typeof(T).GetProperty(innerName);
            if (outer == null || inner == null)
            {
                Debug.LogError("DBStore: " + typeof(T).Name + " lacks " + outerName + " or " + innerName);
                return false;
            }
            dicDic.Clear();
            foreach (T row in dic.Values)
            {
                int outerKey = (int)outer.GetValue(row, null);
                Dictionary<int, T> group;
                if (!dicDic.TryGetValue(outerKey, out group))
                {
                    group = new Dictionary<int, T>();
                    dicDic.Add(outerKey, group);
                }
                group[(int)inner.GetValue(row, null)] = row;
            }
            return true;
        }

        /// <summary>
        /// The folder the SelfSerialize methods write to, created when missing.
        /// </summary>
        public string CheckDBTempDir()
        {
            string dir = Application.persistentDataPath + "/DBTemp";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        /// <summary>
        /// Appends the comma-separated id:count pairs of value ("1001:5,1002:10") to list.
        /// </summary>
        public static void StringSplitIDCountListValue(string value, List<IDCount> list)
        {
            string[] pairs = value.Split(new char[] { ',' });
            for (int i = 0; i < pairs.Length; i++)
            {
                string[] parts = pairs[i].Split(new char[] { ':' });
                IDCount idCount = new IDCount();
                idCount.id = int.Parse(parts[0]);
                idCount.count = int.Parse(parts[1]);
                list.Add(idCount);
            }
        }
    }
}
