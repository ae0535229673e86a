using System.Windows.Controls;

// The pages CacheWindows keeps a reference to (WindowPropertygrid, WindowLibrary,
// WindowEvaluation). Nothing in the program builds or fills them yet; they are the places the
// newer generation names.
namespace BELDANOR.Propertygrid
{
    public class Properties : Page
    {
    }
}

namespace BELDANOR.Library
{
    public class Library : Page
    {
    }
}

namespace BELDANOR.Evaluation
{
    public class Evaluation : Page
    {
    }
}
