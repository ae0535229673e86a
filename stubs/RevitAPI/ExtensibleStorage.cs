// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage: schemas of simple fields and the
// entities an add-in stores on elements with them.
namespace Autodesk.Revit.DB.ExtensibleStorage;

public class Schema
{
    private static readonly Dictionary<Guid, Schema> Registered = [];

    internal Schema(Guid guid, IEnumerable<KeyValuePair<string, Type>> fields)
    {
        GUID = guid;
        Fields = fields.ToDictionary(field => field.Key, field => field.Value);
    }

    public Guid GUID { get; }
    internal Dictionary<string, Type> Fields { get; }

    public static Schema Lookup(Guid guid)
    {
        lock (Registered)
        {
            return Registered.TryGetValue(guid, out var schema) ? schema : null;
        }
    }

    internal static Schema Register(Schema schema)
    {
        lock (Registered)
        {
            if (Registered.ContainsKey(schema.GUID))
            {
                throw new Exceptions.ArgumentException($"A schema with GUID {schema.GUID} already exists.");
            }

            Registered[schema.GUID] = schema;
            return schema;
        }
    }
}

public class FieldBuilder
{
    internal FieldBuilder(string name, Type type)
    {
        Name = name;
        Type = type;
    }

    internal string Name { get; }
    internal Type Type { get; }
}

public class SchemaBuilder
{
    private readonly Guid guid;
    private readonly List<FieldBuilder> fields = [];

    public SchemaBuilder(Guid guid)
    {
        this.guid = guid;
    }

    public SchemaBuilder SetSchemaName(string name) => this;

    public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
    {
        var field = new FieldBuilder(fieldName, fieldType);
        fields.Add(field);
        return field;
    }

    public Schema Finish()
        => Schema.Register(new Schema(guid, fields.Select(field => KeyValuePair.Create(field.Name, field.Type))));
}

/// <summary>Values of one schema's fields; an entity without a schema is invalid.</summary>
public class Entity
{
    private readonly Dictionary<string, object> values = [];

    public Entity()
    {
    }

    public Entity(Schema schema)
    {
        Schema = schema;
    }

    public Schema Schema { get; }

    public bool IsValid() => Schema is not null;

    public void Set<FieldType>(string fieldName, FieldType value)
    {
        CheckField(fieldName, typeof(FieldType));
        values[fieldName] = value;
    }

    public FieldType Get<FieldType>(string fieldName)
    {
        CheckField(fieldName, typeof(FieldType));
        return values.TryGetValue(fieldName, out var value) ? (FieldType)value : default;
    }

    private void CheckField(string fieldName, Type type)
    {
        if (Schema is null || !Schema.Fields.TryGetValue(fieldName, out var fieldType) || fieldType != type)
        {
            throw new Exceptions.ArgumentException($"The schema has no field {fieldName} of type {type.Name}.");
        }
    }
}
