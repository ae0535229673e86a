/*
 * Defines the node type for the macro and template tree. Its text fields start as empty strings
 * and Children starts as an empty list, and nodes nest through Children to any depth.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Resources;
using BELDANOR.Helper;
using Syncfusion.Windows.Controls.Input;
using Syncfusion.Windows.Shared;
using Image = System.Windows.Controls.Image;

namespace BELDANOR.Windows;

/// <summary>
/// ResourcesAmev
/// </summary>
public class ResourcesAmevMacro
{
    public ResourcesAmevMacro()
    {
        Type = "";
        Uid = "";
        Name = "";
        Comment = "";
        Application = "";
        Links = "";

        // Children is never null after construction, so callers can Add to it directly, and
        // IsExpanded starts false, so a node shows collapsed unless it is set.
        Children = new List<ResourcesAmevMacro>();
        IsExpanded = false;
    }
    public string Type { get; set; }
    public string Uid { get; set; }
    public string Name { get; set; }
    public string Comment { get; set; }
    public string Application { get; set; }
    public string Links { get; set; }
    public bool IsExpanded { get; set; }
    public List<ResourcesAmevMacro> Children { get; set; }
}
