// Stand-in for Revit's Autodesk.Revit.Exceptions: the exceptions the stand-in host throws.
namespace Autodesk.Revit.Exceptions;

/// <summary>Thrown for an invalid argument, e.g. a ribbon tab name that already exists.</summary>
public class ArgumentException : System.ArgumentException
{
    public ArgumentException(string message) : base(message)
    {
    }
}

/// <summary>Thrown when a document is changed outside an open transaction.</summary>
public class ModificationOutsideTransactionException : System.InvalidOperationException
{
    public ModificationOutsideTransactionException(string message) : base(message)
    {
    }
}
