/*
 * Defines two enumerations; cxPin reads LoopJoin to choose its key label text.
 */
using System.Reflection;

namespace BELDANOR.Enums
{
    [Obfuscation(Exclude = true)]
    public enum LoopJoin { Internal, InternalExternal, External, Component }
    public enum LoopPlace { Motor, MotorReference, Modul, ModulReference, External }
}
