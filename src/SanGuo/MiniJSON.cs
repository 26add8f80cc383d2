/*
 * JSON text to and from the plain collections the client passes to the platform SDK and reads from
 * the pay servers: an object is a Hashtable, an array an ArrayList, a number a double, and strings,
 * bools and null stay as they are. A text that is not JSON decodes to null.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

namespace SanGuo
{
    /// <summary>
    /// Holds no state; each call builds its own document or writer.
    /// </summary>
    public static class MiniJSON
    {
        public static object jsonDecode(string json)
        {
            // Null or "" returns null without calling the parser, which would otherwise throw on
            // empty input.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            // Malformed text throws a JsonException from the parser, and that becomes null; the
            // literal text "null" also gives null, so callers cannot tell bad input from a JSON
            // null.
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    // ToObject copies every value into Hashtable, ArrayList and plain objects
                    // before the using block disposes the document, after which its JsonElements
                    // may no longer be read.
                    return ToObject(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string jsonEncode(object json)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(ms))
                {
                    Write(writer, json);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Hashtable table = new Hashtable();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        // If a key repeats, the indexer overwrites the earlier value, so the last
                        // one wins.
                        table[p.Name] = ToObject(p.Value);
                    }
                    return table;
                case JsonValueKind.Array:
                    ArrayList list = new ArrayList();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(ToObject(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    // Every number becomes a double, so 12 decodes as 12.0, and an integer above
                    // 2^53 loses precision.
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    // JSON null, and any other kind not matched above, becomes null.
                    return null;
            }
        }

        /// <summary>
        /// The order of the checks matters: string and IDictionary must come before IEnumerable,
        /// since both are enumerable, and bool, char and Enum must come before IConvertible, or
        /// true would be written as 1 and an enum as its number.
        /// </summary>
        static void Write(Utf8JsonWriter writer, object value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else if (value is string)
            {
                writer.WriteStringValue((string)value);
            }
            else if (value is bool)
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (value is IDictionary)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    // Keys are written with ToString, so a key of int 3 becomes "3".
                    writer.WritePropertyName(entry.Key.ToString());
                    Write(writer, entry.Value);
                }
                writer.WriteEndObject();
            }
            else if (value is IEnumerable)
            {
                writer.WriteStartArray();
                foreach (object item in (IEnumerable)value)
                {
                    Write(writer, item);
                }
                writer.WriteEndArray();
            }
            else if (value is char || value is Enum)
            {
                writer.WriteStringValue(value.ToString());
            }
            else if (value is IConvertible)
            {
                writer.WriteNumberValue(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Any other type falls back to its ToString text, written as a JSON string.
                writer.WriteStringValue(value.ToString());
            }
        }
    }
}
