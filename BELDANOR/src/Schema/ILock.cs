/*
 * Contract for elements that expose a settable IsLocked flag.
 */
namespace BELDANOR.Schema
{
    public interface ILock
    {
        public bool IsLocked { get; set; }
    }
}
