// Stands in for Ferr_JSONValue, the value of the Ferr JSON helper: a JSON value parsed from text
// and written back, a name-value object when given members by name. JsonNode does the work.
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

public class Ferr_JSONValue
{
	static readonly JsonSerializerOptions writeOptions = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };
	JsonNode node;

	public Ferr_JSONValue() { }
	Ferr_JSONValue(JsonNode aNode) { node = aNode; }

	public void FromString(string aText) { node = JsonNode.Parse(aText); }

	public override string ToString() { return node == null ? "null" : node.ToJsonString(writeOptions); }

	// A member by name; setting one makes this value an object if it was not one.
	public Ferr_JSONValue this[string aName]
	{
		get
		{
			JsonObject obj = node as JsonObject;
			JsonNode child;
			return obj != null && obj.TryGetPropertyValue(aName, out child) ? new Ferr_JSONValue(child) : null;
		}
		set
		{
			JsonObject obj = node as JsonObject;
			if (obj == null) node = obj = new JsonObject();
			JsonNode child = value == null ? null : value.node;
			obj[aName] = child == null || child.Parent == null ? child : child.DeepClone();
		}
	}

	public static implicit operator Ferr_JSONValue(float aValue) { return new Ferr_JSONValue(JsonValue.Create(aValue)); }
	public static implicit operator Ferr_JSONValue(string aValue) { return new Ferr_JSONValue(aValue == null ? null : JsonValue.Create(aValue)); }
	public static implicit operator Ferr_JSONValue(bool aValue) { return new Ferr_JSONValue(JsonValue.Create(aValue)); }
}
