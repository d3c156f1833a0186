// Stands in for the JSONObject Unity asset (global namespace): JSON text is parsed and printed by
// System.Text.Json; this class gives it the members the game calls.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    static readonly JsonSerializerOptions PrintOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    // The node read or changed through this object; null stands for a JSON null. A field read
    // through the indexer shares its parent's node, so changes reach the parent.
    readonly JsonNode _node;

    internal JSONObject(JsonNode node)
    {
        _node = node;
    }

    /// <summary>
    /// Parses val. A maxDepth above zero limits the nesting; deeper text fails the parse, so
    /// storeExcessLevels keeps nothing here. Text that does not parse throws when strict and
    /// gives a NULL object otherwise.
    /// </summary>
    public static JSONObject Create(string val, int maxDepth, bool storeExcessLevels, bool strict)
    {
        var options = new JsonDocumentOptions();
        if (maxDepth > 0)
        {
            options.MaxDepth = maxDepth;
        }
        if (!strict)
        {
            options.AllowTrailingCommas = true;
            options.CommentHandling = JsonCommentHandling.Skip;
        }
        try
        {
            return new JSONObject(JsonNode.Parse(val, null, options));
        }
        catch (JsonException) when (!strict)
        {
            return new JSONObject(null);
        }
    }

    public Type type
    {
        get
        {
            if (_node is JsonObject) return Type.OBJECT;
            if (_node is JsonArray) return Type.ARRAY;
            if (_node == null) return Type.NULL;
            switch (_node.GetValueKind())
            {
                case JsonValueKind.String: return Type.STRING;
                case JsonValueKind.Number: return Type.NUMBER;
                case JsonValueKind.True:
                case JsonValueKind.False: return Type.BOOL;
                default: return Type.NULL;
            }
        }
    }

    /// <summary>
    /// The text of a STRING object; null for any other type.
    /// </summary>
    public string str
    {
        get { return type == Type.STRING ? _node.GetValue<string>() : null; }
    }

    public bool HasField(string name)
    {
        var obj = _node as JsonObject;
        return obj != null && obj.ContainsKey(name);
    }

    /// <summary>
    /// A field of an OBJECT; null when it has no such field. Setting a field stores a copy of a
    /// value that already sits in another object.
    /// </summary>
    public JSONObject this[string name]
    {
        get
        {
            var obj = _node as JsonObject;
            JsonNode field;
            if (obj == null || !obj.TryGetPropertyValue(name, out field))
            {
                return null;
            }
            return new JSONObject(field);
        }
        set
        {
            JsonNode field = value == null ? null : value._node;
            if (field != null && field.Parent != null)
            {
                field = field.DeepClone();
            }
            ((JsonObject)_node)[name] = field;
        }
    }

    /// <summary>
    /// The JSON text: strings quoted, objects and arrays printed whole.
    /// </summary>
    public override string ToString()
    {
        return _node == null ? "null" : _node.ToJsonString(PrintOptions);
    }
}
