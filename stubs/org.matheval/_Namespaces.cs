// Stand-in for org.matheval (not served here): namespaces that BELDANOR's files import without
// using a type of theirs; each needs one type to exist.
namespace org.matheval.Functions { internal static class NamespacePlaceholder { } }
namespace org.matheval.Parser.Node { internal static class NamespacePlaceholder { } }
namespace org.matheval.Paths { internal static class NamespacePlaceholder { } }
