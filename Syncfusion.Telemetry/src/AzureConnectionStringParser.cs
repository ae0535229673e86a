using System;
using System.Text;

namespace Syncfusion.Telemetry
{
    /// <summary>
    /// Represents a parser capable of parsing Azure AppInsights connection strings.
    /// </summary>
    internal sealed class AzureConnectionStringParser
    {
        /// <summary>
        /// Gets the Azure AppInsights instrumentation key.
        /// </summary>
        internal string InstrumentationKey { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the Azure AppInsights ingestion endpoint address.
        /// </summary>
        internal string IngestionEndpoint { get; private set; } = string.Empty;

        /// <summary>
        /// Parses the given connection string to retrieve AppInsights configuration.
        /// </summary>
        /// <param name="connectionString">A semi-colon separated list of key=value parameters.</param>
        /// <returns>True if the parsing was successful; otherwise, false.</returns>
        internal bool Parse(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                return false;
            }

            // Input must be Base64 of UTF-8 text. Invalid Base64 throws FormatException, which is
            // not caught here.
            connectionString = Encoding.UTF8.GetString(Convert.FromBase64String(connectionString));

            // Empty entries are dropped, so a trailing or doubled ';' adds no segment.
            var segments = connectionString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var segment in segments)
            {
                // The limit of 2 keeps any later '=' inside the value. Segments without '=' are
                // skipped.
                string[] parts = segment.Split(new[] { '=' }, 2);
                if (parts.Length == 2)
                {
                    string key = parts[0].Trim();
                    string value = parts[1].Trim();
                    // Keys match case-sensitively and unknown keys are ignored. If a key repeats,
                    // the last value wins.
                    switch (key)
                    {
                        case "InstrumentationKey":
                            // Dashes are stripped, e.g. "ab-12-cd" becomes "ab12cd".
                            InstrumentationKey = value.Replace("-", string.Empty);
                            break;
                        case "IngestionEndpoint":
                            IngestionEndpoint = value;
                            break;
                    }
                }
            }

            // The default endpoint is applied only when a key was found.
            if (string.IsNullOrWhiteSpace(IngestionEndpoint) && !string.IsNullOrWhiteSpace(InstrumentationKey))
            {
                IngestionEndpoint = "https://dc.services.visualstudio.com";
            }

            // Success depends only on the key, never on the endpoint.
            return !string.IsNullOrWhiteSpace(InstrumentationKey);
        }
    }
}
