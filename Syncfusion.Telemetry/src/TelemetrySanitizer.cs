using System.Linq;

namespace Syncfusion.Telemetry
{
    /// <summary>
    /// Sanitizes telemetry fields to enforce naming and length constraints.
    /// </summary>
    internal static class TelemetrySanitizer
    {
        /// <summary>
        /// Maximum allowed length for sanitized names.
        /// </summary>
        private const int MaxNameLength = 80;

        /// <summary>
        /// Sanitizes a name by filtering allowed characters and enforcing length limit.
        /// </summary>
        /// <param name="value">The value to sanitize (component name, control name, etc.)</param>
        /// <returns>Sanitized name containing only alphanumeric, underscore, hyphen and dot (max 80 chars)</returns>
        internal static string SafeName(string value)
        {
            // Handle null/empty input
            if (string.IsNullOrWhiteSpace(value))
            {
                // Null, empty and whitespace-only input all map to "Unknown" before any filtering.
                return "Unknown";
            }

            // Filter: only alphanumeric, underscore, hyphen, dot
            string filtered = new string(value.Where(c => 
                char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.').ToArray());

            // Handle empty result after filtering
            if (filtered.Length == 0)
            {
                // Input made only of disallowed characters, such as "!!" or "   $", also becomes
                // "Unknown". For example, "My Grid!" filters to "MyGrid".
                return "Unknown";
            }

            // Enforce 80-character limit
            return filtered.Length <= MaxNameLength 
                ? filtered 
                : filtered.Substring(0, MaxNameLength);
        }
    }
}
