// Stand-in for the rest of the SimpleJSON library: parsing is handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        JsonElement element;

        public static JSONNode Parse(string aJSON) => Wrap(JsonSerializer.Deserialize<JsonElement>(aJSON));

        static JSONNode Wrap(JsonElement element)
        {
            var node = element.ValueKind == JsonValueKind.Array ? new JSONArray() : new JSONNode();
            node.element = element;
            return node;
        }

        public JSONNode this[int aIndex] => Wrap(element[aIndex]);
        /// <summary>
        /// A missing key throws in this stub; SimpleJSON itself throws nothing for it.
        /// </summary>
        public JSONNode this[string aKey] => Wrap(element.GetProperty(aKey));
        public int AsInt => element.GetInt32();
    }

    public class JSONArray : JSONNode { }
}
