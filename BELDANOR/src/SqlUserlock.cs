/*
 * Models a tree of lock entries, each with a state, user and timestamp string plus child entries.
 * One constructor builds the tree recursively from an XElement, and GetXElement turns it back into
 * nested "item" elements. SaveToJson and LoadFromJson store the same tree as JSON.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Text.Json;
using System.IO;

public class SqlUserlock
{
    public SqlUserlock()
    {
        InitializeDefaults();
    }

    // Konstruktor mit XElement
    public SqlUserlock(XElement input)
    {
        // Defaults run first so SubItems exists before children are added, and missing attributes
        // end up as empty strings.
        InitializeDefaults();

        State = input.Attribute("state")?.Value ?? "";
        User = input.Attribute("user")?.Value ?? "";
        Timestamp = input.Attribute("timestamp")?.Value ?? "";

        // Every child element becomes a sub-entry whatever its name, so a document written by
        // GetXElement reads back with the same nesting.
        foreach (var sub in input.Elements())
        {
            SubItems.Add(new SqlUserlock(sub));
        }
    }

    // Exportiert die Instanz als XElement
    public XElement GetXElement()
    {
        // The root and every descendant are named "item" because each sub-entry calls this same
        // method.
        var element = new XElement("item");
        element.Add(new XAttribute("state", State));
        element.Add(new XAttribute("user", User));
        element.Add(new XAttribute("timestamp", Timestamp));

        foreach (var sub in SubItems)
        {
            element.Add(sub.GetXElement());
        }

        return element;
    }

    // Standardwerte initialisieren
    private void InitializeDefaults()
    {
        State = "";
        User = "";
        Timestamp = "";
        // A new list per instance keeps sibling entries from sharing children.
        SubItems = new List<SqlUserlock>();
    }

    // Properties
    public string State { get; set; }
    public string User { get; set; }
    public string Timestamp { get; set; }
    public List<SqlUserlock> SubItems { get; set; }

    // JSON Serialisierung
    public void SaveToJson(string path)
    {
        var json = JsonSerializer.Serialize(this, new JsonSerializerOptions { WriteIndented = true });
        File.WriteAllText(path, json);
    }

    // JSON Deserialisierung
    public static SqlUserlock? LoadFromJson(string path)
    {
        if (!File.Exists(path))
        {
            throw new FileNotFoundException("Datei nicht gefunden", path);
        }

        var json = File.ReadAllText(path);
        // No options are given, so property names must match case exactly, and a JSON null yields
        // a null result.
        return JsonSerializer.Deserialize<SqlUserlock>(json);
    }
}
