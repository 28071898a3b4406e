// Stand-in for the JSON reader (SimpleJSON): JSON.Parse and JSONNode; the parsing is handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		// Throws on text that is not JSON.
		public static JSONNode Parse(string aJSON) { return new JSONNode(JsonSerializer.Deserialize<JsonElement>(aJSON), false); }
	}

	// A parsed value. A missing key gives a "lazy" node that equals null and reads as "", as in SimpleJSON.
	public class JSONNode
	{
		JsonElement mElement;
		bool mMissing;

		internal JSONNode(JsonElement aElement, bool aMissing) { mElement = aElement; mMissing = aMissing; }

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement child;
				if (!mMissing && mElement.ValueKind == JsonValueKind.Object && mElement.TryGetProperty(aKey, out child)) return new JSONNode(child, false);
				return new JSONNode(default(JsonElement), true);
			}
		}

		public string Value
		{
			get
			{
				if (mMissing) return "";
				switch (mElement.ValueKind)
				{
				case JsonValueKind.String: return mElement.GetString();
				case JsonValueKind.Number: case JsonValueKind.True: case JsonValueKind.False: return mElement.GetRawText();
				default: return "";
				}
			}
		}

		public override string ToString() { return mMissing ? "" : mElement.GetRawText(); }
		public override bool Equals(object aObj) { return this == aObj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static implicit operator string(JSONNode aNode) { return (object)aNode == null ? null : aNode.Value; }
		public static bool operator ==(JSONNode aNode, object aOther)
		{
			if (aOther == null && (object)aNode != null && aNode.mMissing) return true;
			return ReferenceEquals(aNode, aOther);
		}
		public static bool operator !=(JSONNode aNode, object aOther) { return !(aNode == aOther); }
	}
}
