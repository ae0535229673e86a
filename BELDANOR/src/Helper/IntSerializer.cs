/*
 * Parses a string as a base-10 int with invariant culture; text that is not a number, such as
 * "abc", becomes 0.
 */
namespace BELDANOR.Helper
{
    using System.Globalization;

    public class IntSerializer
    {

        public static int Deserialize(string input)
        {
            try
            {
                return System.Convert.ToInt32(input, CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
                return 0;
            }
        }

    }
}
