/*
 * Implementation that does no work: reads and writes return empty lists, counts return zero, and
 * SaveModel throws. CanSaveModel is false, which tells callers in advance that saving is not
 * possible.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

public class RevitProjectTreeApi : IRevitProjectTreeApi
{
    public bool CanSaveModel => false;

    public IReadOnlyList<XElement> ReadComponents(string? filePath = null)
    {
        return [];
    }

    public IReadOnlyList<XElement> CreateOrUpdateComponents(IEnumerable<XElement> beldanorComponents)
    {
        return [];
    }

    /// <summary>
    /// Reports zero deletions whatever bids are passed.
    /// </summary>
    public int DeleteComponents(IEnumerable<string> bids)
    {
        return 0;
    }

    public int UngroupAutomationGroup()
    {
        return 0;
    }

    public int CreateAutomationGroup()
    {
        return 0;
    }

    public void SaveModel()
    {
        throw new InvalidOperationException("The BELDANOR.Xml add-in is not loaded inside Revit.");
    }
}
