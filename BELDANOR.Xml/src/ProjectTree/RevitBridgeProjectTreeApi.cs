/*
 * Client for a bridge server on a local named pipe. Each call builds a RevitBridgeRequest with a
 * command name and sends it through Send. A failed response becomes an InvalidOperationException
 * carrying the server's error text or a fixed fallback. Components travel as XML text both ways:
 * they are sent without formatting and parsed back with whitespace preserved. No state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

public class RevitBridgeProjectTreeApi : IRevitProjectTreeApi
{
    /// <summary>
    /// Reports false without asking the bridge.
    /// </summary>
    public bool CanSaveModel => false;

    public IReadOnlyList<XElement> ReadComponents(string? filePath = null)
    {
        var response = Send(new RevitBridgeRequest { Command = "Read", FilePath = filePath });
        if (!response.Success)
        {
            throw new InvalidOperationException(response.Error ?? "Revit bridge read failed.");
        }

        // Each returned string must be one well-formed XML element, or XElement.Parse throws
        // XmlException and no list is returned.
        return response.Components.Select(value => XElement.Parse(value, LoadOptions.PreserveWhitespace)).ToList();
    }

    public IReadOnlyList<XElement> CreateOrUpdateComponents(IEnumerable<XElement> beldanorComponents)
    {
        // DisableFormatting sends each element as compact text without added indentation or line
        // breaks.
        var response = Send(new RevitBridgeRequest
        {
            Command = "CreateOrUpdate",
            Components = beldanorComponents.Select(value => value.ToString(SaveOptions.DisableFormatting)).ToList()
        });
        if (!response.Success)
        {
            throw new InvalidOperationException(response.Error ?? "Revit bridge create failed.");
        }

        return response.Components.Select(value => XElement.Parse(value, LoadOptions.PreserveWhitespace)).ToList();
    }

    public int DeleteComponents(IEnumerable<string> uids)
    {
        var response = Send(new RevitBridgeRequest { Command = "Delete", Uids = uids.ToList() });
        if (!response.Success)
        {
            throw new InvalidOperationException(response.Error ?? "Revit bridge delete failed.");
        }

        return response.Deleted;
    }

    public int UngroupAutomationGroup()
    {
        var response = Send(new RevitBridgeRequest { Command = "UngroupAutomationGroup" });
        if (!response.Success)
        {
            throw new InvalidOperationException(response.Error ?? "Revit bridge ungroup failed.");
        }

        return response.Affected;
    }

    public int CreateAutomationGroup()
    {
        var response = Send(new RevitBridgeRequest { Command = "CreateAutomationGroup" });
        if (!response.Success)
        {
            throw new InvalidOperationException(response.Error ?? "Revit bridge group failed.");
        }

        return response.Affected;
    }

    public void SaveModel()
    {
        var response = Send(new RevitBridgeRequest { Command = "save" });
        if (!response.Success)
        {
            throw new InvalidOperationException(response.Error ?? "Revit bridge save failed.");
        }
    }

    /// <summary>
    /// One connection per request: one line of UTF-8 JSON each way, as RevitBridgeServer reads and
    /// writes it.
    /// </summary>
    private static RevitBridgeResponse Send(RevitBridgeRequest request)
    {
        using var client = new NamedPipeClientStream(".", RevitBridgeProtocol.PipeName, PipeDirection.InOut);
        // Waits at most 2000 ms for the server pipe; if no server answers in time, this throws
        // TimeoutException.
        client.Connect(2000);

        // No byte order mark is written, so the peer's first line begins directly with the JSON.
        // AutoFlush pushes the line into the pipe before ReadLine starts waiting for the answer.
        using var writer = new StreamWriter(client, new UTF8Encoding(false), 1024, leaveOpen: true) { AutoFlush = true };
        // leaveOpen lets both the reader and the writer be disposed without closing the pipe,
        // which the using on client closes once.
        using var reader = new StreamReader(client, Encoding.UTF8, false, 1024, leaveOpen: true);
        writer.WriteLine(JsonSerializer.Serialize(request));

        // Null means the peer closed before it answered.
        var line = reader.ReadLine() ?? throw new EndOfStreamException("Revit bridge disconnected.");
        // A JSON literal null yields an empty response whose Success is false, so a caller such as
        // ReadComponents throws its fallback message "Revit bridge read failed.".
        return JsonSerializer.Deserialize<RevitBridgeResponse>(line) ?? new RevitBridgeResponse();
    }

    private static void Read(Stream stream, byte[] buffer, int offset, int count)
    {
        var read = 0;
        while (read < count)
        {
            var value = stream.Read(buffer, offset + read, count - read);
            if (value <= 0)
            {
                throw new EndOfStreamException("Revit bridge disconnected.");
            }

            read += value;
        }
    }
}
