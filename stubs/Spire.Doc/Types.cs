// Stand-in for Spire.Doc (not served here): BELDANOR calls no Spire.Doc member. Its files import
// the namespaces and name Spire.Doc.Table, TableCell, Document, Application and
// Documents.Paragraph in using-aliases only ("using Table = Spire.Doc.Table;"), which a namespace
// satisfies as well as a type; as namespaces they cannot clash with the WPF types of the same
// names (System.Windows.Application, System.Windows.Documents.Table ...) in files that import
// both. "using static Spire.Doc.Bookmark;" needs a type: an empty static class.
namespace Spire.Doc
{
    public static class Bookmark { }
}

namespace Spire.Doc.Table { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.TableCell { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.Document { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.Application { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.Documents { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.Documents.Paragraph { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.Fields { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.Fields.Shapes { internal static class NamespacePlaceholder { } }
namespace Spire.Doc.Interface { internal static class NamespacePlaceholder { } }
