// Stand-in for the host CAD application's API: extensible storage. Schemas are kept for the session by GUID;
// entities hold field values and elements keep a copy of each entity per schema.
namespace Autodesk.Revit.DB.ExtensibleStorage;

public enum AccessLevel
{
    Public,
    Vendor,
    Application
}

public class FieldBuilder
{
    internal FieldBuilder(string name, Type type) { Name = name; ValueType = type; }

    internal string Name { get; }
    internal Type ValueType { get; }
}

public class SchemaBuilder : APIObject
{
    private readonly Guid _guid;
    private readonly List<FieldBuilder> _fields = new();
    private string _name, _vendorId;
    private AccessLevel _read, _write;

    public SchemaBuilder(Guid guid) => _guid = guid;

    public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
    {
        var field = new FieldBuilder(fieldName, fieldType);
        _fields.Add(field);
        return field;
    }

    public SchemaBuilder SetSchemaName(string schemaName) { _name = schemaName; return this; }
    public SchemaBuilder SetVendorId(string vendorId) { _vendorId = vendorId; return this; }
    public SchemaBuilder SetReadAccessLevel(AccessLevel readAccessLevel) { _read = readAccessLevel; return this; }
    public SchemaBuilder SetWriteAccessLevel(AccessLevel writeAccessLevel) { _write = writeAccessLevel; return this; }

    /// <summary>Registers the schema; a GUID can be registered once per session.</summary>
    public Schema Finish()
    {
        if (string.IsNullOrEmpty(_name))
        {
            throw new InvalidOperationException("The schema has no name.");
        }

        var schema = new Schema(_guid, _name, _vendorId, _read, _write, _fields);
        if (!Schema.Registry.TryAdd(_guid, schema))
        {
            throw new InvalidOperationException("A schema with this GUID already exists.");
        }

        return schema;
    }
}

public class Schema : APIObject
{
    internal static readonly System.Collections.Concurrent.ConcurrentDictionary<Guid, Schema> Registry = new();
    private readonly Dictionary<string, Field> _fields;

    internal Schema(Guid guid, string name, string vendorId, AccessLevel read, AccessLevel write, IEnumerable<FieldBuilder> fields)
    {
        GUID = guid; SchemaName = name; VendorId = vendorId; ReadAccessLevel = read; WriteAccessLevel = write;
        _fields = fields.ToDictionary(f => f.Name, f => new Field(this, f.Name, f.ValueType));
    }

    public Guid GUID { get; }
    public string SchemaName { get; }
    public string VendorId { get; }
    public AccessLevel ReadAccessLevel { get; }
    public AccessLevel WriteAccessLevel { get; }

    public static Schema Lookup(Guid guid) => Registry.GetValueOrDefault(guid);

    public Field GetField(string fieldName) => _fields.GetValueOrDefault(fieldName);
}

public class Field : APIObject
{
    internal Field(Schema schema, string name, Type valueType) { Schema = schema; FieldName = name; ValueType = valueType; }

    public Schema Schema { get; }
    public string FieldName { get; }
    public Type ValueType { get; }
}

public class Entity : APIObject
{
    private readonly Schema _schema;
    private readonly Dictionary<string, object> _values = new();

    public Entity() { }

    public Entity(Schema schema) => _schema = schema;

    public Entity(Entity other) : this(other._schema)
    {
        foreach (var value in other._values)
        {
            _values.Add(value.Key, value.Value);
        }
    }

    public Guid SchemaGUID => _schema?.GUID ?? Guid.Empty;

    public bool IsValid() => _schema != null;

    public T Get<T>(Field field)
    {
        if (field.Schema != _schema || field.ValueType != typeof(T))
        {
            throw new ArgumentException("The field does not belong to the entity's schema or has another type.", nameof(field));
        }

        return _values.TryGetValue(field.FieldName, out var value) ? (T)value : default;
    }

    public void Set<T>(string fieldName, T value)
    {
        var field = _schema?.GetField(fieldName);
        if (field == null || field.ValueType != typeof(T))
        {
            throw new ArgumentException("The schema has no field of this name and type.", nameof(fieldName));
        }

        _values[fieldName] = value;
    }
}
