// Example: a product configures Syncfusion telemetry and names the components it reports on.
using Syncfusion.Telemetry;

var options = new TelemetryOptions
{
    SdkName = "BELDANOR",
    SdkVersion = "1.0.0",
    AssemblyName = "BELDANOR.exe"
};
Console.WriteLine($"Telemetry enabled: {options.Enabled} ({options.SdkName} {options.SdkVersion}, {options.AssemblyName})");

// A caller that must not report switches it off before use.
if (args.Contains("--no-telemetry"))
{
    options.Enabled = false;
}

Console.WriteLine($"Telemetry enabled now: {options.Enabled}");
foreach (var component in new[] { ComponentName.PDFViewerWPF, ComponentName.SpreadsheetEditorWPF, ComponentName.Excel })
{
    Console.WriteLine($"Component {component} = {(int)component}");
}
