/*
 * JSON helpers on a Hashtable and a string, as GuideProxy and VIPProxy call them: a table
 * written as JSON text, and a JSON text read back as a table (null when it is not a JSON object).
 */
using System.Collections;

namespace SanGuo
{
    public static class MiniJsonExtensions
    {
        public static string toJson(this Hashtable obj)
        {
            return MiniJSON.jsonEncode(obj);
        }

        public static Hashtable hashtableFromJson(this string json)
        {
            return MiniJSON.jsonDecode(json) as Hashtable;
        }
    }
}
