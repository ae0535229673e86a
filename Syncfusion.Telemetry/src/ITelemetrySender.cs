using System.Threading;
using System.Threading.Tasks;

namespace Syncfusion.Telemetry
{
    /// <summary>
    /// Abstraction for sending telemetry batches over the network.
    /// </summary>
    internal interface ITelemetrySender
    {
        /// <summary>
        /// Sends a telemetry batch to the configured endpoint.
        /// </summary>
        Task SendAsync(TelemetryBatch batch, CancellationToken cancellationToken);
    }
}
