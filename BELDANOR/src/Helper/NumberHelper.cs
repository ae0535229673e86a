using System;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Each call builds a new Random, so the result lies in [minimum, maximum) when minimum is
    /// below maximum.
    /// </summary>
    public static class NumberHelper
    {
        public static double GetRandomNumber(double minimum, double maximum)
        {
            Random random = new Random();
            return random.NextDouble() * (maximum - minimum) + minimum;
        }
    }
}
