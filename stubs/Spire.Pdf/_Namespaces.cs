// Stand-in for Spire.Pdf (not served here): namespaces that BELDANOR's files import without
// using a type of theirs; each needs one type to exist.
namespace Spire.Pdf.Conversion { internal static class NamespacePlaceholder { } }
namespace Spire.Pdf.Exporting.XPS.Schema { internal static class NamespacePlaceholder { } }
namespace Spire.Pdf.Fonts { internal static class NamespacePlaceholder { } }
namespace Spire.Pdf.Tables { internal static class NamespacePlaceholder { } }
