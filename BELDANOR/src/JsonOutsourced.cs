/*
 * Stores a named record of a source and destination (database and folder) with a creation
 * timestamp, and saves it to or loads it from a JSON file. The constructor fills every string with
 * a default so a fresh instance never serializes nulls. SaveToJson writes indented JSON, and the
 * static LoadFromJson builds a new instance from such a file.
 */
using System;
using System.IO;
using System.Text.Json; // .NET 6+ (empfohlen)
using System.Text.Json.Serialization;

public class JsonOutsourced
{
    public JsonOutsourced()
    {
        InitializeDefaults();
    }

    private void InitializeDefaults()
    {
        Name = "";
        // The timestamp is local time fixed at construction, for example "2024-03-05 14:07:09",
        // and a loaded file overwrites it.
        Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        SourceDatabase = "";
        SourceFolder = "";
        DestinationDatabase = "";
        DestinationFolder = "";
    }

    public string Name { get; set; }
    public string Timestamp { get; set; }
    public string SourceDatabase { get; set; }
    public string SourceFolder { get; set; }
    public string DestinationDatabase { get; set; }
    public string DestinationFolder { get; set; }

    // Speichern als JSON
    public void SaveToJson(string path)
    {
        // Verzeichnis anlegen, falls nicht vorhanden
        string? dir = Path.GetDirectoryName(path);
        // GetDirectoryName returns an empty string or null for a bare file name such as "x.json",
        // so nothing is created and the file goes to the working directory.
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        var options = new JsonSerializerOptions
        {
            WriteIndented = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        string json = JsonSerializer.Serialize(this, options);
        File.WriteAllText(path, json);
    }

    // Laden aus JSON
    public static JsonOutsourced LoadFromJson(string path)
    {
        // The existence check throws before any read, so a missing file never yields a default
        // instance.
        if (!File.Exists(path))
            throw new FileNotFoundException("Die Datei wurde nicht gefunden: " + path);

        string json = File.ReadAllText(path);

        var options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };

        JsonOutsourced? result = JsonSerializer.Deserialize<JsonOutsourced>(json, options);
        // Deserialize returns null when the file holds the JSON literal null, which is reported as
        // invalid data.
        if (result == null)
            throw new InvalidDataException("JSON konnte nicht in JsonOutsourced geladen werden.");

        return result;
    }
}
