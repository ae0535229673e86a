// Stand-in for netDxf (not served here): BELDANOR's files (Helper/ExcelHelper.cs,
// Project/ProjectDatabase.Excel.cs, Project/ProjectDatabase.ExcelInterfaceArticleLists.cs) import these namespaces but
// call no netDxf class, so only the namespaces exist; each needs one type.
namespace netDxf { internal static class NamespacePlaceholder { } }
namespace netDxf.Entities { internal static class NamespacePlaceholder { } }
namespace netDxf.Header { internal static class NamespacePlaceholder { } }
namespace netDxf.Tables { internal static class NamespacePlaceholder { } }
