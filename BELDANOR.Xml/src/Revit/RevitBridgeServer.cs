/*
 * Passes requests from another process into Revit. A background thread listens on a named pipe
 * restricted to the current user and reads one JSON request line per connection. It hands the
 * request to an ExternalEvent handler, which runs it in Revit's API context. The pipe thread then
 * blocks until the handler completes the work item or 60 seconds pass, and writes one JSON
 * response line back. Start must run first so that the handler and event exist. The handler drains
 * a shared concurrent queue, so a single Execute call can complete several items.
 */
using System.IO.Pipes;
using System.Text;
using System.Text.Json;
using Autodesk.Revit.UI;
using BELDANOR.Xml.ProjectTree;

namespace BELDANOR.Xml.Revit;

/// <summary>
/// Empfängt Anfragen der BELDANOR-Anwendung und reicht sie als ExternalEvent an das Revit-Modell weiter.
/// Revit garantiert damit, dass Dokumentänderungen im normalen Revit-Kontext ausgeführt werden.
/// </summary>
internal static class RevitBridgeServer
{
    private static readonly object Gate = new();
    private static RevitBridgeExternalEventHandler? handler;
    private static ExternalEvent? externalEvent;
    private static Thread? serverThread;

    public static void Start()
    {
        lock (Gate)
        {
            // While the thread is alive, a repeated call keeps the existing handler and event.
            // Only a missing or finished thread gets a fresh set.
            if (serverThread?.IsAlive == true)
            {
                return;
            }

            handler = new RevitBridgeExternalEventHandler();
            // The event is created here, inside Start, which OnStartup calls in Revit's API
            // context. RunServer only raises it later.
            externalEvent = ExternalEvent.Create(handler);
            serverThread = new Thread(RunServer)
            {
                IsBackground = true,
                Name = "BELDANOR Revit Bridge"
            };
            serverThread.Start();
        }
    }

    private static void RunServer()
    {
        // Serves exactly one request per connection, then waits on the same pipe instance for the
        // next client.
        while (true)
        {
            try
            {
                // One server instance only, reachable only by the same user; a second client must
                // wait until this instance is free again.
                using var pipe = new NamedPipeServerStream(
                    RevitBridgeProtocol.PipeName,
                    PipeDirection.InOut,
                    1,
                    PipeTransmissionMode.Byte,
                    PipeOptions.CurrentUserOnly);

                // The instance is only disconnected between clients, not disposed: on Unix a
                // disposed instance resets a client that connected meanwhile.
                while (true)
                {
                    pipe.WaitForConnection();
                    Serve(pipe);
                    pipe.Disconnect();
                }
            }
            catch
            {
                // Any exception disposes the pipe through its using declaration and recreates it
                // after a 250 ms pause, so the outer loop keeps serving.
                Thread.Sleep(250);
            }
        }
    }

    private static void Serve(NamedPipeServerStream pipe)
    {
        using var reader = new StreamReader(pipe, Encoding.UTF8, false, 1024, leaveOpen: true);
        using var writer = new StreamWriter(pipe, Encoding.UTF8, 1024, leaveOpen: true)
        {
            AutoFlush = true
        };

        // Only the first line is read, so a request must be single-line JSON. An empty or
        // whitespace line becomes the empty-request failure. Malformed JSON throws out to
        // RunServer's catch, and no response is written.
        var line = reader.ReadLine();
        var request = string.IsNullOrWhiteSpace(line)
            ? null
            : JsonSerializer.Deserialize<RevitBridgeRequest>(line);

        var response = request is null
            ? Fail("Leere Anfrage an die Revit-Bridge.")
            : InvokeInRevit(request);

        writer.WriteLine(JsonSerializer.Serialize(response));
    }

    private static RevitBridgeResponse InvokeInRevit(RevitBridgeRequest request)
    {
        if (handler is null || externalEvent is null)
        {
            return Fail("Revit-Bridge ist nicht gestartet.");
        }

        var workItem = new RevitBridgeWorkItem(request);
        handler.Enqueue(workItem);
        // Pending means the event was already raised and has not run yet. That Execute will still
        // drain this queued item, so both results count as started.
        var raiseResult = externalEvent.Raise();
        if (raiseResult is not ExternalEventRequest.Accepted and not ExternalEventRequest.Pending)
        {
            return Fail($"Revit-Bridge konnte den Auftrag nicht starten: {raiseResult}");
        }

        // On a timeout the item stays queued and may still run in Revit later. The client receives
        // only the timeout failure.
        return workItem.Wait(TimeSpan.FromSeconds(60))
            ? workItem.Response
            : Fail("Zeitüberschreitung bei der Revit-Bridge.");
    }

    private static RevitBridgeResponse Fail(string message) => new()
    {
        Success = false,
        Error = message
    };
}

/// <summary>
/// Runs on Revit's API thread when the event fires. It works through every queued item and
/// completes each one, which wakes the pipe thread waiting on it.
/// </summary>
internal class RevitBridgeExternalEventHandler : IExternalEventHandler
{
    private readonly System.Collections.Concurrent.ConcurrentQueue<RevitBridgeWorkItem> queue = new();

    public void Enqueue(RevitBridgeWorkItem workItem)
    {
        queue.Enqueue(workItem);
    }

    public void Execute(UIApplication application)
    {
        while (queue.TryDequeue(out var workItem))
        {
            try
            {
                // Complete is called on both the success and the exception path, so a throwing
                // request still releases its waiter and passes on the exception message.
                workItem.Complete(ExecuteRequest(application, workItem.Request));
            }
            catch (Exception ex)
            {
                workItem.Complete(new RevitBridgeResponse
                {
                    Success = false,
                    Error = ex.Message
                });
            }
        }
    }

    public string GetName() => "BELDANOR Revit Bridge";

    private static RevitBridgeResponse ExecuteRequest(UIApplication application, RevitBridgeRequest request)
    {
        var api = new AutodeskRevitProjectTreeApi(application);
        // A new API wrapper is built over the current UIApplication for each request. Command
        // names match exactly and case-sensitively, so for example "read" falls through to the
        // unknown-command response.
        return request.Command switch
        {
            "Read" => Components(api.ReadComponents(request.FilePath)),
            "CreateOrUpdate" => Components(api.CreateOrUpdateComponents(ParseComponents(request.Components))),
            "Delete" => new RevitBridgeResponse { Success = true, Deleted = api.DeleteComponents(request.Uids) },
            "UngroupAutomationGroup" => new RevitBridgeResponse { Success = true, Affected = api.UngroupAutomationGroup() },
            "CreateAutomationGroup" => new RevitBridgeResponse { Success = true, Affected = api.CreateAutomationGroup() },
            _ => new RevitBridgeResponse
            {
                Success = false,
                Error = $"Unbekannter Revit-Bridge-Befehl: {request.Command}"
            }
        };
    }

    /// <summary>
    /// Each element is serialized without indentation, so an element that would span several lines
    /// travels as a single-line string.
    /// </summary>
    private static RevitBridgeResponse Components(IReadOnlyList<System.Xml.Linq.XElement> components) => new()
    {
        Success = true,
        Components = components
            .Select(component => component.ToString(System.Xml.Linq.SaveOptions.DisableFormatting))
            .ToList()
    };

    /// <summary>
    /// Parsing is deferred until the sequence is enumerated inside ExecuteRequest. A malformed
    /// string therefore ends in Execute's catch as that item's error.
    /// </summary>
    private static IEnumerable<System.Xml.Linq.XElement> ParseComponents(IEnumerable<string> components) =>
        components.Select(System.Xml.Linq.XElement.Parse);
}

internal class RevitBridgeWorkItem
{
    private readonly ManualResetEventSlim completed = new();

    public RevitBridgeWorkItem(RevitBridgeRequest request)
    {
        Request = request;
    }

    public RevitBridgeRequest Request { get; }

    public RevitBridgeResponse Response { get; private set; } = new()
    {
        Success = false,
        Error = "Revit-Bridge-Auftrag wurde nicht ausgeführt."
    };

    public void Complete(RevitBridgeResponse response)
    {
        Response = response;
        // Response is assigned before Set, so the woken waiter reads the final value rather than
        // the default failure.
        completed.Set();
    }

    public bool Wait(TimeSpan timeout) => completed.Wait(timeout);
}
