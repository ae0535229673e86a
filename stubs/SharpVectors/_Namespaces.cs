// Stand-in for SharpVectors (not served here): namespaces that BELDANOR's files import without
// using a type of theirs; each needs one type to exist.
namespace SharpVectors.Dom { internal static class NamespacePlaceholder { } }
namespace SharpVectors.Dom.Stylesheets { internal static class NamespacePlaceholder { } }
namespace SharpVectors.Renderers.Wpf { internal static class NamespacePlaceholder { } }
