// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application: the session and its open documents
// (held in memory; no .rvt file is read or written).
using System.Collections;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices;

public class Application
{
    public DocumentSet Documents { get; } = new();
}

public class DocumentSet : IEnumerable<Document>
{
    private readonly List<Document> documents = [];

    internal void Insert(Document document) => documents.Add(document);

    public IEnumerator<Document> GetEnumerator() => documents.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
