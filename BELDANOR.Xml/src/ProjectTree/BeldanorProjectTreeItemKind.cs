/*
 * Lists the kinds of node a project tree can hold, from the root and system folders through
 * components, data points, wires and articles to Revit groups and elements.
 */
using Autodesk.Revit.UI;
using BELDANOR.Xml.ProjectTree;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BELDANOR.Xml.ProjectTree
{
    public enum BeldanorProjectTreeItemKind
    {
        Root,
        Asp,
        SystemFolder,
        Component,
        DataPoint,
        Wire,
        Article,
        Additional,
        RevitGroup,
        RevitElement
    }
}
