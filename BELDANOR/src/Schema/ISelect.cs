/*
 * Contract for elements that expose a settable IsSelected flag.
 */
namespace BELDANOR.Schema
{
    public interface ISelect
    {
        public bool IsSelected { get; set; }
    }
}
