// Stand-in for Spire.Xls (not served here): namespaces that BELDANOR's files import without
// using a type of theirs; each needs one type to exist.
namespace Spire.Xls.Core { internal static class NamespacePlaceholder { } }
namespace Spire.Xls.Core.Excel { internal static class NamespacePlaceholder { } }
namespace Spire.Xls.Core.Spreadsheet.Charts { internal static class NamespacePlaceholder { } }
namespace Spire.Xls.Core.Spreadsheet.Collections { internal static class NamespacePlaceholder { } }
namespace Spire.Xls.Core.Spreadsheet.Pivot { internal static class NamespacePlaceholder { } }
