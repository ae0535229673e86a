namespace Syncfusion.Telemetry
{
    /// <summary>
    /// One batch of telemetry handed to an ITelemetrySender.
    /// </summary>
    internal sealed class TelemetryBatch
    {
    }
}
