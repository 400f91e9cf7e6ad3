// Replacement of the SimpleJSON library (outside code, not here): the members the scripts call,
// handing the parsing on to System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON) => new JSONNode(JsonNode.Parse(aJSON));
	}

	public class JSONNode
	{
		readonly JsonNode node;

		internal JSONNode(JsonNode node) { this.node = node; }

		/// <summary>A missing key gives a node whose text is null.</summary>
		public JSONNode this[string aKey] => new JSONNode(node is JsonObject o ? o[aKey] : null);

		/// <summary>The value's text: a string as it is, a number or boolean as written.</summary>
		public static implicit operator string(JSONNode d) =>
			d.node is JsonValue v && v.TryGetValue(out string s) ? s : d.node?.ToJsonString();
	}
}
