using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Syncfusion.Telemetry
{
    /// <summary>
    /// Configuration options for Syncfusion telemetry.
    /// </summary>
    public sealed class TelemetryOptions
    {
        /// <summary>
        /// Initializes telemetry options with default values.
        /// 
        /// Defaults:
        /// - Enabled=true
        /// - ConnectionString: Application Insights
        /// - Service metadata auto-detected from assembly
        /// - Performance: 60s batch interval, 250 max queue, 25 batch size
        /// </summary>
        public TelemetryOptions()
        {
            // Reporting is on unless a caller turns it off after construction; every other default
            // below is set before any caller can change it.
            Enabled = true;
            ConnectionString = "YOUR_CONNECTION_STRING_BASE64";
            Endpoint = "https://dc.services.visualstudio.com";
            SdkName = "";
            SdkVersion = "";
            // Detection runs once here, so these values stay fixed for the life of this options
            // object unless set again.
            ServiceName = GetServiceName();
            ServiceVersion = GetServiceVersion();
            Framework = RuntimeInformation.FrameworkDescription;
            // This is the runtime version (for example "10.0.1"), not the app's version, which
            // ServiceVersion holds.
            FrameworkVersion = Environment.Version.ToString();
            OperatingSystem = GetOSPlatform();
            Architecture = RuntimeInformation.OSArchitecture.ToString();
            AssemblyName = "";
            EnvironmentName = TelemetryEnvironmentDetector.GetEnvironment();
            // 250 queued events fill exactly 10 batches of 25 (250 / 25).
            MaxQueueSize = 250;
            BatchSize = 25;
            BatchInterval = TimeSpan.FromSeconds(60);
            // The 120-second timeout is twice the 60-second flush interval, so one slow request
            // can outlast a whole interval.
            RequestTimeout = TimeSpan.FromSeconds(120);
            // If each retry is a further request, one batch can make up to 3 attempts, or about
            // 360 seconds at the 120-second timeout.
            MaxRetries = 2;
            EnableGzip = true;
            ProductionNoOpByDefault = true;
        }

        /// <summary>
        /// Gets or sets whether telemetry is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the Application Insights connection string.
        /// </summary>
        internal string ConnectionString { get; set; }

        /// <summary>
        /// Gets or sets the ingestion endpoint URL.
        /// </summary>
        internal string Endpoint { get; set; }

        /// <summary>
        /// Gets or sets the SDK name.
        /// </summary>
        public string SdkName { get; set; }

        /// <summary>
        /// Gets or sets the SDK version.
        /// </summary>
        public string SdkVersion { get; set; }

        /// <summary>
        /// Gets or sets the service.name OpenTelemetry resource attribute.
        /// Auto-detected from entry assembly name or falls back to the AppDomain friendly name.
        /// </summary>
        internal string ServiceName { get; set; }

        /// <summary>
        /// Gets or sets the service.version OpenTelemetry resource attribute.
        /// Auto-detected from entry assembly version.
        /// </summary>
        internal string ServiceVersion { get; set; }

        /// <summary>
        /// Gets or sets the OpenTelemetry framework.name resource attribute.
        /// Reflects the executing .NET runtime description. Auto-detected.
        /// </summary>
        internal string Framework { get; set; }

        /// <summary>
        /// Gets or sets the OpenTelemetry framework.version resource attribute.
        /// Reflects the executing .NET runtime version. Auto-detected.
        /// </summary>
        /// <remarks>
        /// This is separate from ServiceVersion to track the actual runtime version.
        /// Example: "10.0.1", "9.0.3"
        /// </remarks>
        internal string FrameworkVersion { get; set; }

        /// <summary>
        /// Gets or sets the OpenTelemetry os.type resource attribute (v34.2.2+).
        /// OS platform: "Windows", "macOS", "Linux", "Android", "iOS".
        /// Auto-detected using OperatingSystem.Is* helpers.
        /// </summary>
        internal string OperatingSystem { get; set; }

        /// <summary>
        /// Gets or sets the OpenTelemetry host.arch resource attribute (v34.2.2+).
        /// Processor architecture: "X64", "X86", "Arm64", "Arm", "Wasm".
        /// Auto-detected by RuntimeInformation.OSArchitecture.
        /// </summary>
        internal string Architecture { get; set; }

        /// <summary>
        /// Gets or sets the deployment environment name.
        /// Auto-detected by TelemetryEnvironmentDetector.
        /// </summary>
        internal string EnvironmentName { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of events to keep in the in-memory queue.
        /// Default: 250.
        /// </summary>
        internal int MaxQueueSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of events to send per batch.
        /// Default: 25.
        /// </summary>
        internal int BatchSize { get; set; }

        /// <summary>
        /// Gets or sets the interval between background flush attempts.
        /// Default: 60 seconds.
        /// </summary>
        internal TimeSpan BatchInterval { get; set; }

        /// <summary>
        /// Gets or sets the timeout for each HTTP request.
        /// Default: 120 seconds.
        /// </summary>
        internal TimeSpan RequestTimeout { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of retries per batch.
        /// Default: 2 retries.
        /// </summary>
        internal int MaxRetries { get; set; }

        /// <summary>
        /// Gets or sets whether to gzip-compress request payloads.
        /// Default: true. Reduces network usage.
        /// </summary>
        internal bool EnableGzip { get; set; }

        /// <summary>
        /// Gets or sets whether to default to NoOp sender in production.
        /// Default: true.
        /// </summary>
        internal bool ProductionNoOpByDefault { get; set; }

        /// <summary>
        /// Gets or sets the main assembly name or filename.
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Gets the service name from the entry assembly name.
        /// Falls back to the AppDomain friendly name, or "Unknown".
        /// </summary>
        internal string GetServiceName()
        {
            // First, try to get the entry assembly (the executable that started)
            var entryAssembly = Assembly.GetEntryAssembly();
            // Entry assembly is null when the process was started by an unmanaged host or some
            // test runners, so it cannot be relied on.
            if (entryAssembly != null)
            {
                var assemblyName = entryAssembly.GetName().Name;
                // An empty or whitespace-only name is treated as absent and falls through to the
                // friendly name.
                if (!string.IsNullOrWhiteSpace(assemblyName))
                {
                    return assemblyName;
                }
            }

            // Fallback to AppDomain friendly name
            return AppDomain.CurrentDomain.FriendlyName ?? "Unknown";
        }

        /// <summary>
        /// Gets the service version from the entry assembly version.
        /// Fallback: "unknown"
        /// </summary>
        internal string GetServiceVersion()
        {
            // First, try to get the entry assembly (the executable that started)
            var entryAssembly = Assembly.GetEntryAssembly();
            var version = entryAssembly?.GetName().Version;
            
            if (version != null)
            {
                return version.ToString();
            }

            // This fallback is lowercase "unknown", unlike the "Unknown" returned by
            // GetServiceName and GetOSPlatform; matching on it is case-sensitive.
            return "unknown";
        }

        /// <summary>
        /// Detects the current OS platform using .NET 10 OS type detection (v34.2.2+).
        /// Uses OperatingSystem.IsWindows(), IsMacOS(), IsLinux(), IsAndroid(), IsIOS() helpers.
        /// Returns: Windows, macOS, Linux, Android, iOS.
        /// </summary>
        internal string GetOSPlatform()
        {
            // .NET 10 OS type detection helpers (v34.2.2+)
            if (System.OperatingSystem.IsWindows())
            {
                return "Windows";
            }

            // Mac Catalyst is reported as "macOS". This check must stay before IsIOS, which also
            // returns true on Mac Catalyst; moving it later would report Catalyst apps as "iOS".
            if (System.OperatingSystem.IsMacOS() || System.OperatingSystem.IsMacCatalyst())
            {
                return "macOS";
            }

            if (System.OperatingSystem.IsLinux())
            {
                return "Linux";
            }

            if (System.OperatingSystem.IsAndroid())
            {
                return "Android";
            }

            // Reached only when no earlier platform matched, so Mac Catalyst never gets here.
            if (System.OperatingSystem.IsIOS())
            {
                return "iOS";
            }

            // Fallback for unknown platforms
            return "Unknown";
        }
    }
}
