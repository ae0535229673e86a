using System.IO.Pipes;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BELDANOR.Xml.ProjectTree;
using BELDANOR.Xml.Revit;
using Xunit;

namespace BELDANOR.Xml.Tests;

/// <summary>
/// Revit's part: the add-in loaded through OnStartup (the bridge server starts) and a loop that runs
/// the raised external events on one open document.
/// </summary>
public sealed class RevitHostFixture : IDisposable
{
    private readonly CancellationTokenSource stop = new();
    private readonly Task idleLoop;

    public RevitHostFixture()
    {
        UiApplication = new UIApplication(new Application());
        Document = UiApplication.OpenAndActivateDocument(@"C:\Projekte\Test.rvt").Document;
        new BeldanorRevitApplication().OnStartup(new UIControlledApplication());
        idleLoop = Task.Run(() =>
        {
            while (!stop.IsCancellationRequested)
            {
                ExternalEvent.RunRaised(UiApplication, TimeSpan.FromMilliseconds(50));
            }
        });
    }

    public UIApplication UiApplication { get; }
    public Document Document { get; }

    public void Dispose()
    {
        stop.Cancel();
        idleLoop.Wait();
    }
}

public class RevitBridgeTests : IClassFixture<RevitHostFixture>
{
    private readonly RevitHostFixture host;
    private readonly IRevitProjectTreeApi bridge = new RevitBridgeProjectTreeApi();

    public RevitBridgeTests(RevitHostFixture host)
    {
        this.host = host;
    }

    private static XElement Component(string name) => new("cmp", new XAttribute("nam", name), new XAttribute("g.lb", "Pumpe"));

    [Fact]
    public void CreateOrUpdate_ThenRead_ReturnsStoredComponentsWithUid()
    {
        var created = bridge.CreateOrUpdateComponents([Component("Read1")]);
        var uid = (string)created.Single().Attribute("uid");

        var updated = new XElement(created[0]);
        updated.SetAttributeValue("g.lb", "Umwälzpumpe");
        bridge.CreateOrUpdateComponents([updated]);

        var stored = bridge.ReadComponents().Where(component => (string)component.Attribute("uid") == uid).ToList();
        Assert.Equal("Umwälzpumpe", (string)Assert.Single(stored).Attribute("g.lb"));
        Assert.NotNull(host.Document.GetElement(uid));
    }

    [Fact]
    public void Delete_RemovesComponentAndSkipsUnknownUid()
    {
        var uid = (string)bridge.CreateOrUpdateComponents([Component("Delete1")]).Single().Attribute("uid");

        Assert.Equal(1, bridge.DeleteComponents([uid, "unknown-uid"]));
        Assert.DoesNotContain(bridge.ReadComponents(), component => (string)component.Attribute("uid") == uid);
    }

    [Fact]
    public void AutomationGroup_GroupsSelectedComponentsAndUngroupsThem()
    {
        var uids = bridge.CreateOrUpdateComponents([Component("Group1"), Component("Group2")])
            .Select(component => (string)component.Attribute("uid")).ToList();
        host.UiApplication.ActiveUIDocument.Selection.SetElementIds(uids.Select(uid => host.Document.GetElement(uid).Id).ToList());

        // Twice: the first group's type stays after ungrouping, and Revit refuses a second type of its name.
        for (var round = 0; round < 2; round++)
        {
            Assert.Equal(2, bridge.CreateAutomationGroup());
            Assert.All(uids, uid => Assert.NotEqual(ElementId.InvalidElementId, host.Document.GetElement(uid).GroupId));
            Assert.Equal(2, bridge.UngroupAutomationGroup());
            Assert.All(uids, uid => Assert.Equal(ElementId.InvalidElementId, host.Document.GetElement(uid).GroupId));
        }
    }

    [Fact]
    public void FailedCall_ReachesClientAsInvalidOperationException()
    {
        var error = Assert.Throws<InvalidOperationException>(() => bridge.ReadComponents(@"C:\Projekte\NichtOffen.rvt"));
        Assert.Contains("nicht geöffnet", error.Message);
    }

    [Fact]
    public void ExternalEventApi_RunsCallsThroughRaisedEvent()
    {
        // The API BeldanorRevitCommand hands to the page inside Revit.
        using var api = new RevitExternalEventProjectTreeApi(host.UiApplication);

        var uid = (string)api.CreateOrUpdateComponents([Component("Event1")]).Single().Attribute("uid");

        Assert.Contains(api.ReadComponents(), component => (string)component.Attribute("uid") == uid);
        Assert.Equal(1, api.DeleteComponents([uid]));
    }

    [Fact]
    public void UnknownCommand_IsAnsweredWithError()
    {
        var response = SendLine(JsonSerializer.Serialize(new RevitBridgeRequest { Command = "Save" }));

        Assert.False(response.Success);
        Assert.Equal("Unbekannter Revit-Bridge-Befehl: Save", response.Error);
    }

    [Fact]
    public void EmptyRequest_IsAnsweredWithError()
    {
        var response = SendLine(string.Empty);

        Assert.False(response.Success);
        Assert.Equal("Leere Anfrage an die Revit-Bridge.", response.Error);
    }

    private static RevitBridgeResponse SendLine(string line)
    {
        using var client = new NamedPipeClientStream(".", RevitBridgeProtocol.PipeName, PipeDirection.InOut);
        client.Connect(2000);
        using var writer = new StreamWriter(client, new UTF8Encoding(false), 1024, leaveOpen: true) { AutoFlush = true };
        using var reader = new StreamReader(client, Encoding.UTF8, false, 1024, leaveOpen: true);
        writer.WriteLine(line);
        return JsonSerializer.Deserialize<RevitBridgeResponse>(reader.ReadLine());
    }
}
