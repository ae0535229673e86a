using System;

namespace Syncfusion.Telemetry
{
    /// <summary>
    /// Detects the deployment environment name for TelemetryOptions.EnvironmentName.
    /// </summary>
    internal static class TelemetryEnvironmentDetector
    {
        /// <summary>
        /// The .NET host's environment variables decide (DOTNET_ENVIRONMENT first, then
        /// ASPNETCORE_ENVIRONMENT); without either the environment is "Production".
        /// </summary>
        internal static string GetEnvironment()
        {
            string name = Environment.GetEnvironmentVariable("DOTNET_ENVIRONMENT");
            if (string.IsNullOrWhiteSpace(name))
            {
                name = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
            }

            return string.IsNullOrWhiteSpace(name) ? "Production" : name.Trim();
        }
    }
}
