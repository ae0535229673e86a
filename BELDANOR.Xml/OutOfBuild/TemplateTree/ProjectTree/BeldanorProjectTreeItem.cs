/*
 * Models one node of a project tree read from XML. Each node carries a kind, an optional source
 * element and text fields. Each setter skips equal values and otherwise raises PropertyChanged for
 * itself and for DisplayName wherever that label may change, so a bound view refreshes the shown
 * text. DisplayName, IconBrush and IconData are worked out from Kind on every read, and the icon
 * values come from FillBrushHelper by group key. Copy clones the whole subtree, and Xml writes it
 * out as nested Item elements.
 */
using BELDANOR.Xml.TechReadOnly;

using System;
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Linq;

namespace BELDANOR.Xml.ProjectTree;

/// <summary>
/// Kind picks the label rule and the icon; Article and Additional have no arms of their own, so
/// they take the default arms.
/// </summary>
public enum BeldanorProjectTreeItemKind {
    Root,
    Asp,
    SystemFolder,
    Component,
    Port,
    DataPoint,
    Wire,
    Article,
    Additional
}

public class BeldanorProjectTreeItem : INotifyPropertyChanged, IItemProjectTree {
    public BeldanorProjectTreeItemKind Kind { get; set; }
    public XElement? SourceElement { get; set; }
    public string? SourceSide { get; set; }

    /// <summary>
    /// An equal value returns before any event is raised; DisplayName is raised too because the
    /// default label arm reads Name.
    /// </summary>
    public string Name {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(DisplayName));
        }
    } = "No name";

    /// <summary>
    /// Key feeds both the Component and DataPoint labels, so a change also raises DisplayName.
    /// </summary>
    public string? Key {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(Key));
            OnPropertyChanged(nameof(DisplayName));
        }
    }

    public string? Label {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(Label));
            OnPropertyChanged(nameof(DisplayName));
        }
    }

    /// <summary>
    /// Uid is not read by any computed property, so only its own change is raised.
    /// </summary>
    public string? Uid {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(Uid));
        }
    }

    /// <summary>
    /// In the template tree contain any matched DataPoint
    /// </summary>
    public bool IsMatched {
        get => field;
        set {

            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(IsMatched));
            OnPropertyChanged(nameof(DisplayName));
        }
    }

    public bool IsExpanded {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(IsExpanded));
        }
    } = false;

    /// <summary>
    /// Kind and SourceElement raise no change events, so changing them after binding does not
    /// refresh this label. Example: a Component with Key "K1" and Label "Pump" shows "K1_Pump".
    /// With a blank Label it shows the source Name attribute if that is not blank, then Key, then
    /// the Key attribute, then "Component". A DataPoint with both values set shows "K1 → Pump".
    /// Otherwise it shows Label, then the Sgn attribute, then Sc_Sgn, then "Data point". An empty
    /// but non-null Label is returned as it is, because ?? only skips null.
    /// </summary>
    public string DisplayName => Kind switch {
        BeldanorProjectTreeItemKind.Component when !string.IsNullOrWhiteSpace(Label) =>
            $"{Key}_{Label}",

        BeldanorProjectTreeItemKind.Component when !string.IsNullOrWhiteSpace(SourceElement?.Attribute("Name")?.Value) =>
            SourceElement.Attribute("Name")!.Value,

        BeldanorProjectTreeItemKind.Component =>
            Key ?? SourceElement?.Attribute("Key")?.Value ?? "Component",

        BeldanorProjectTreeItemKind.DataPoint
            when !string.IsNullOrWhiteSpace(Key) &&
                 !string.IsNullOrWhiteSpace(Label)
            => $"{Key} → {Label}",

        BeldanorProjectTreeItemKind.DataPoint =>
            Label ??
            SourceElement?.Attribute("Sgn")?.Value ??
            SourceElement?.Attribute("Sc_Sgn")?.Value ??
            "Data point",

        _ => Name ?? string.Empty
    };

    /// <summary>
    /// Article, Additional and Component all resolve to the "GroupFour" brush.
    /// </summary>
    public Brush? IconBrush => Kind switch
    {
        BeldanorProjectTreeItemKind.Root => FillBrushHelper.CheckBrush("GroupOne"),
        BeldanorProjectTreeItemKind.Asp => FillBrushHelper.CheckBrush("GroupTwo"),
        BeldanorProjectTreeItemKind.SystemFolder => FillBrushHelper.CheckBrush("GroupThree"),
        BeldanorProjectTreeItemKind.Component => FillBrushHelper.CheckBrush("GroupFour"),
        BeldanorProjectTreeItemKind.Port => FillBrushHelper.CheckBrush("GroupFive"),
        BeldanorProjectTreeItemKind.DataPoint => FillBrushHelper.CheckBrush("GroupSix"),
        BeldanorProjectTreeItemKind.Wire => FillBrushHelper.CheckBrush("GroupSeven"),
        _ => FillBrushHelper.CheckBrush("GroupFour")
    };

    /// <summary>
    /// Article and Additional get an empty string rather than named data.
    /// </summary>
    public string IconData => Kind switch
    {
        BeldanorProjectTreeItemKind.Root => FillBrushHelper.CheckNamedData("GroupOne"),
        BeldanorProjectTreeItemKind.Asp => FillBrushHelper.CheckNamedData("GroupTwo"),
        BeldanorProjectTreeItemKind.SystemFolder => FillBrushHelper.CheckNamedData("GroupThree"),
        BeldanorProjectTreeItemKind.Component => FillBrushHelper.CheckNamedData("GroupFour"),
        BeldanorProjectTreeItemKind.Port => FillBrushHelper.CheckNamedData("GroupFive"),
        BeldanorProjectTreeItemKind.DataPoint => FillBrushHelper.CheckNamedData("GroupSix"),
        BeldanorProjectTreeItemKind.Wire => FillBrushHelper.CheckNamedData("GroupSeven"),
        _ => ""
    };

    /// <summary>
    /// Only replacing the collection instance raises Children; adds and removes are reported by the
    /// ObservableCollection itself.
    /// </summary>
    public new ObservableCollection<IItemProjectTree> Children {
        get => field;
        set {
            if (ReferenceEquals(field, value))
                return;
            
            field = value;
            OnPropertyChanged(nameof(Children));
        }
    } = [];

    /// <summary>
    /// Children are deep-copied through each child's own Copy, but SourceElement is the same
    /// XElement reference, so both copies point at one source node.
    /// </summary>
    public IItemProjectTree Copy() => new BeldanorProjectTreeItem
    {
        Kind = Kind,
        Name = Name,
        Key = Key,
        Label = Label,
        Uid = Uid,
        IsMatched = IsMatched,
        IsExpanded = IsExpanded,
        SourceElement = SourceElement,
        SourceSide = SourceSide,
        Children = [.. Children.Select(c => c.Copy())]
    };

    public XElement Xml()
    {
        // Content holds the computed DisplayName, so the export keeps the label as it read at call
        // time rather than the Key and Label behind it.
        return new XElement("Item", new XAttribute("Name", Name), new XAttribute("Content", DisplayName), Children.Select(c => c.Xml()));
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    private void OnPropertyChanged(string name)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
