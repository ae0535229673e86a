// Stand-in for Revit's Autodesk.Revit.Attributes: the transaction mode an external command declares.
namespace Autodesk.Revit.Attributes;

public enum TransactionMode
{
    Manual,
    ReadOnly
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class TransactionAttribute : Attribute
{
    public TransactionAttribute(TransactionMode mode)
    {
        Mode = mode;
    }

    public TransactionMode Mode { get; }
}
