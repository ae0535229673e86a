/*
 * Defines the node kinds of a project tree and a node class whose look is computed from its kind.
 * Icon colour, icon geometry, initial expansion and the match badge are read-only properties
 * evaluated on each access from Kind and IsMatched. Xml returns an empty "Items" element, so
 * neither the node's fields nor its Children are written out.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

public enum BeldanorProjectTreeItemKind
{
    Root,
    Asp,
    SystemFolder,
    Component,
    DataPoint,
    Wire,
    Article,
    RevitGroup,
    RevitElement
}

public class BeldanorProjectTreeItem : INotifyPropertyChanged, IItemProjectTree
{
    public BeldanorProjectTreeItemKind Kind { get; set; }
    /// <summary>
    /// Only the Root kind starts expanded.
    /// </summary>
    public bool IsInitiallyExpanded => Kind is BeldanorProjectTreeItemKind.Root;
    public XElement? SourceElement { get; set; }
    public string? SourceSide { get; set; }
    public string Name { get; set; } = "";
    public string Key { get; set; } = "";
    public string Label { get; set; } = "";
    public string? Bid { get; set; }
    public bool IsMatched { get; set; }
    public string DisplayName => Label;
    public string MatchText => IsMatched ? "Match" : "Unmatched"; 
    /// <summary>
    /// Green for matched and red for unmatched. A new brush is built on every read.
    /// </summary>
    public Brush MatchBrush => IsMatched
        ? new SolidColorBrush(Color.FromRgb(31, 122, 31))
        : new SolidColorBrush(Color.FromRgb(185, 28, 28));
    /// <summary>
    /// The badge is shown for Component nodes only, whether or not they are matched.
    /// </summary>
    public bool ShowMatchStatus => Kind is BeldanorProjectTreeItemKind.Component;

    /// <summary>
    /// Root and Component have no case of their own, so both get the default green.
    /// </summary>
    public Brush IconBrush => Kind switch
    {
        BeldanorProjectTreeItemKind.Asp => new SolidColorBrush(Color.FromRgb(159, 184, 215)),
        BeldanorProjectTreeItemKind.SystemFolder => new SolidColorBrush(Color.FromRgb(130, 164, 201)),
        BeldanorProjectTreeItemKind.DataPoint => new SolidColorBrush(Color.FromRgb(128, 112, 96)),
        BeldanorProjectTreeItemKind.Wire => new SolidColorBrush(Color.FromRgb(98, 112, 128)),
        BeldanorProjectTreeItemKind.Article => new SolidColorBrush(Color.FromRgb(129, 118, 96)),
        BeldanorProjectTreeItemKind.RevitGroup => new SolidColorBrush(Color.FromRgb(121, 138, 98)),
        BeldanorProjectTreeItemKind.RevitElement => new SolidColorBrush(Color.FromRgb(98, 136, 112)),
        _ => new SolidColorBrush(Color.FromRgb(97, 148, 56))
    };

    /// <summary>
    /// Each value is WPF path markup drawn on a grid of about 24 units. The default case covers
    /// Root and any value outside the enum.
    /// </summary>
    public string IconData => Kind switch
    {
        BeldanorProjectTreeItemKind.Asp => "M3 8 L10 8 L13 6 L3 6 Z M3 10 L21 10 L21 18 L3 18 Z",
        BeldanorProjectTreeItemKind.SystemFolder => "M3 6 L9 6 L11 8 L21 8 L21 18 L3 18 Z",
        BeldanorProjectTreeItemKind.Component => "M7 3 L17 3 L17 21 L7 21 Z M9 7 L15 7 M9 11 L15 11 M9 15 L15 15",
        BeldanorProjectTreeItemKind.DataPoint => "M12 20 C8 20 5 17 5 13 C5 9 8 6 12 6 C16 6 19 9 19 13 C19 17 16 20 12 20 Z",
        BeldanorProjectTreeItemKind.Wire => "M4 18 C8 8 16 16 20 6",
        BeldanorProjectTreeItemKind.Article => "M5 7 L12 3 L19 7 L12 11 Z M5 7 L5 17 L12 21 L12 11 M19 7 L19 17 L12 21",
        BeldanorProjectTreeItemKind.RevitGroup => "M3 7 L21 7 L21 18 L3 18 Z M7 7 L7 18 M17 7 L17 18",
        BeldanorProjectTreeItemKind.RevitElement => "M5 4 L15 4 L19 8 L19 20 L5 20 Z M8 11 L16 11 M8 14 L16 14 M8 17 L13 17",
        _ => "M4 6 H20 M4 12 H20 M4 18 H20 M9 4 V20 M15 4 V20"
    };
    /// <summary>
    /// Typed as the interface so that nodes of any IItemProjectTree class can be mixed under one
    /// parent.
    /// </summary>
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        return this;
    }

    public XElement Xml()
    {
        return new XElement("Items");
    }

    public event PropertyChangedEventHandler? PropertyChanged;
}
