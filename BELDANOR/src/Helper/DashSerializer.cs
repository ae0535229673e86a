using System.Windows.Media;

namespace BELDANOR.Helper;

/// <summary>
/// This turns a stored text into a stroke dash pattern. The text "0" means a solid line.
/// </summary>
public static class DashSerializer
{
    public static DoubleCollection Get(string Input)
    {
        try
        {
            // An unparsable text gives the zero pattern instead of an exception, for both null and
            // "0".
            if (Input == null) { return new DoubleCollection() { 0d, 0d }; }
            else if (Input == "0") { return new DoubleCollection() { 0d, 0d }; }
            else { return DoubleCollection.Parse(Input); }
        }
        catch
        {
            return new DoubleCollection() { 0d, 0d };
        }

    }

    /// <summary>
    /// Null is returned for a solid line, so the caller keeps the default style. A parse failure
    /// gives an all-zero dash array instead of null.
    /// </summary>
    public static DashStyle GetDashStyle(string Input)
    {
        try
        {
            if (Input == null) { return null; }
            else if (Input == "0") { return null; }
            else { return new DashStyle(DoubleCollection.Parse(Input), 0d); }
        }
        catch
        {
            return new DashStyle(new double[2], 0);
        }
    }
}
