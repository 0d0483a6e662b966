// Stand-in for the SimpleJSON parser, handing on to System.Text.Json; written for this project
// from the scripts' calls, not the maker's code. A missing key or index gives a missing node:
// it == null, its Value is "" and its Count 0, and its own indexers give missing nodes again.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			try { return new JSONNode(JsonDocument.Parse(text).RootElement, true); }
			catch (JsonException) { return new JSONNode(default(JsonElement), false); }
		}
	}

	public class JSONNode
	{
		readonly JsonElement element;
		readonly bool present;

		internal JSONNode(JsonElement element, bool present)
		{
			this.element = element;
			this.present = present;
		}

		public JSONNode this[string key]
		{
			get
			{
				if (present && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement child))
					return new JSONNode(child, true);
				return new JSONNode(default(JsonElement), false);
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				if (present && element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength())
					return new JSONNode(element[index], true);
				return new JSONNode(default(JsonElement), false);
			}
		}

		public string Value
		{
			get
			{
				if (!present) return "";
				if (element.ValueKind == JsonValueKind.String) return element.GetString();
				if (element.ValueKind == JsonValueKind.Object || element.ValueKind == JsonValueKind.Array || element.ValueKind == JsonValueKind.Null) return "";
				return element.GetRawText();
			}
		}

		public int Count
		{
			get
			{
				if (!present) return 0;
				if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
				if (element.ValueKind == JsonValueKind.Object) { int n = 0; foreach (JsonProperty p in element.EnumerateObject()) n++; return n; }
				return 0;
			}
		}

		public static bool operator ==(JSONNode node, object other)
		{
			bool missing = ReferenceEquals(node, null) || !node.present;
			if (other == null) return missing;
			return !missing && ReferenceEquals(node, other);
		}

		public static bool operator !=(JSONNode node, object other) { return !(node == other); }
		public override bool Equals(object other) { return this == other; }
		public override int GetHashCode() { return present ? element.GetRawText().GetHashCode() : 0; }
		public override string ToString() { return present ? element.GetRawText() : ""; }
	}
}
