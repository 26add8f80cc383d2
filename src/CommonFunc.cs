/*
 * Shared helpers of the client: protobuf message bodies to and from bytes (over protobuf-net's
 * default model), name and text checks for the rename and creation windows, XML attribute reads
 * for the config files, list splitting and random picks. The transform helpers that need the engine
 * are in CommonFunc.Engine.cs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using ProtoBuf.Meta;

public static partial class CommonFunc
{
    /// <summary>
    /// For each message type seen, whether protobuf-net's default model can serialize it. Cleared
    /// when the game starts.
    /// </summary>
    public static Dictionary<Type, bool> cacheSelfTypeInfo = new Dictionary<Type, bool>();

    static readonly object mTypeLock = new object();
    static readonly Random mRandom = new Random();

    static bool IsMSGType(Type type)
    {
        lock (mTypeLock)
        {
            bool known;
            if (!cacheSelfTypeInfo.TryGetValue(type, out known))
            {
                known = RuntimeTypeModel.Default.CanSerialize(type);
                cacheSelfTypeInfo[type] = known;
            }
            return known;
        }
    }

    /// <summary>
    /// The protobuf encoding of msg in a stream positioned at its start; a null msg or a type the
    /// model cannot serialize gives an empty stream.
    /// </summary>
    public static MemoryStream GetMSGStream<T>(T msg)
    {
        MemoryStream stream = new MemoryStream();
        if (msg != null)
        {
            Type type = msg.GetType();
            if (IsMSGType(type))
            {
                RuntimeTypeModel.Default.Serialize(stream, msg);
            }
        }
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// Merges the protobuf body buf into msg. A null or empty buf (an answer without body) leaves
    /// msg as it is.
    /// </summary>
    public static void ReadMSGByStream<T>(T msg, byte[] buf)
    {
        if (msg == null || buf == null || buf.Length == 0)
        {
            return;
        }
        Type type = msg.GetType();
        if (!IsMSGType(type))
        {
            return;
        }
        using (MemoryStream stream = new MemoryStream(buf, false))
        {
            RuntimeTypeModel.Default.Deserialize(stream, msg, type);
        }
    }

    /// <summary>
    /// The attribute name of element e converted to T, or defaultValue when it is missing or does
    /// not convert.
    /// </summary>
    public static T XmlGetValue<T>(SecurityElement e, string name, T defaultValue)
    {
        if (e == null)
        {
            return defaultValue;
        }
        string value = e.Attribute(name);
        if (value == null)
        {
            return defaultValue;
        }
        if (typeof(T) == typeof(string))
        {
            return (T)(object)value;
        }
        try
        {
            return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (FormatException)
        {
            return defaultValue;
        }
        catch (InvalidCastException)
        {
            return defaultValue;
        }
        catch (OverflowException)
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Splits value on separator and adds each part, converted to T, to list; empty parts are
    /// skipped. "120,-40,0" into a List&lt;int&gt; adds 120, -40 and 0.
    /// </summary>
    public static void StringSplitListValue<T>(string value, List<T> list, char separator = ',')
    {
        if (string.IsNullOrEmpty(value) || list == null)
        {
            return;
        }
        string[] parts = value.Split(separator);
        for (int i = 0; i < parts.Length; i++)
        {
            string part = parts[i].Trim();
            if (part.Length == 0)
            {
                continue;
            }
            if (typeof(T) == typeof(string))
            {
                list.Add((T)(object)part);
            }
            else
            {
                list.Add((T)Convert.ChangeType(part, typeof(T), System.Globalization.CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// count distinct integers from min to max inclusive, in random order; all of them when the
    /// range holds fewer than count.
    /// </summary>
    public static List<int> RandomList(int min, int max, int count)
    {
        List<int> pool = new List<int>();
        for (int i = min; i <= max; i++)
        {
            pool.Add(i);
        }
        List<int> result = new List<int>();
        lock (mRandom)
        {
            while (result.Count < count && pool.Count > 0)
            {
                int index = mRandom.Next(pool.Count);
                result.Add(pool[index]);
                pool.RemoveAt(index);
            }
        }
        return result;
    }

    /// <summary>
    /// A typed name as it is checked and sent: white space and control characters removed.
    /// </summary>
    public static string DealNameString(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }
        StringBuilder sb = new StringBuilder(name.Length);
        for (int i = 0; i < name.Length; i++)
        {
            char c = name[i];
            if (char.IsWhiteSpace(c) || char.IsControl(c))
            {
                continue;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// A role or guild name is valid when it is not empty and holds only letters (any script),
    /// digits and underscores; symbols such as the label markup brackets are refused.
    /// </summary>
    public static bool IsValidNameString(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        for (int i = 0; i < name.Length; i++)
        {
            char c = name[i];
            if (!char.IsLetterOrDigit(c) && c != '_')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Display length of text: a character outside ASCII (a CJK character, for example) counts 2,
    /// any other 1.
    /// </summary>
    public static int GetMixStringLength(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return 0;
        }
        int length = 0;
        for (int i = 0; i < text.Length; i++)
        {
            length += text[i] > 0x7F ? 2 : 1;
        }
        return length;
    }
}
