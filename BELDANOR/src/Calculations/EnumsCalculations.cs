/*
 * Calculation options whose explicit numbers fix the values the enums hold.
 */
namespace BELDANOR.Calculations
{
    public enum Mains
    {
        OnePhase = 0,
        ThreePhase = 1,
    }

    public enum Material
    {
        Copper = 0,
        Aluminium = 1,
    }
}
