/*
 * Models one node of the template tree: a group, a template or a page template together with its
 * layout settings. Each setter skips equal values and raises change events for itself and for the
 * computed values that read it, namely HasXmlTemplate, DisplayName and Detail. Detail builds a
 * localized summary from the settings, and DisplayName adds the template file or a page-template
 * marker to Name. Copy clones the subtree, and Xml writes Name and the display label as nested
 * Item elements.
 */
using BELDANOR.Xml.TechReadOnly;

using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Linq;

namespace BELDANOR.Xml.ProjectTree;

/// <summary>
/// Group is the first member, so a new item with no Kind set is a Group.
/// </summary>
public enum TemplateTreeItemKind {
    Group,
    Template,
    PageTemplate
}

public class TemplateTreeItem : INotifyPropertyChanged, IItemProjectTree
{
    public TemplateTreeItemKind Kind { get; set; }

    public bool IsTemplate => Kind == TemplateTreeItemKind.Template;
    public bool IsPageTemplate => Kind == TemplateTreeItemKind.PageTemplate;

    public bool HasXmlTemplate => !string.IsNullOrWhiteSpace(XmlTemplate);
    /// <summary>
    /// HasPriority is true in exactly the same case as IsTemplate. Kind raises no change event, so
    /// neither of these flags refreshes a binding when Kind changes.
    /// </summary>
    public bool HasPriority => Kind == TemplateTreeItemKind.Template;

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
    /// XmlTemplate raises HasXmlTemplate and DisplayName because both of them read it.
    /// </summary>
    public string XmlTemplate {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(XmlTemplate));
            OnPropertyChanged(nameof(HasXmlTemplate));
            OnPropertyChanged(nameof(DisplayName));
            OnPropertyChanged(nameof(Detail));
        }
    } = string.Empty;

    public string Article {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(Article));
            OnPropertyChanged(nameof(Detail));
        }
    } = string.Empty;

    /// <summary>
    /// SheetName, PageTemplateName, ColumnNeed and ColumnSpacing have non-blank defaults, so a new
    /// item's Detail already lists those four parts.
    /// </summary>
    public string SheetName {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(SheetName));
            OnPropertyChanged(nameof(Detail));
        }
    } = "DIAGRAM";

    public string PageTemplateName {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(PageTemplateName));
            OnPropertyChanged(nameof(Detail));
        }
    } = "ГОСТ 2.104 A4";

    /// <summary>
    /// The column values are kept as strings and are not parsed or range-checked here.
    /// </summary>
    public string ColumnNeed {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(ColumnNeed));
            OnPropertyChanged(nameof(Detail));
        }
    } = "40";

    public string ColumnSpacing {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(ColumnSpacing));
            OnPropertyChanged(nameof(Detail));
        }
    } = "50";

    /// <summary>
    /// Priority is not read by Detail or DisplayName, so only its own change is raised.
    /// </summary>
    public int Priority {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(Priority));
        }
    }

    public bool SinglePage {
        get => field;
        set {
            if (field == value)
                return;

            field = value;
            OnPropertyChanged(nameof(SinglePage));
            OnPropertyChanged(nameof(Detail));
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
    /// Example: a Template named "X" with XmlTemplate "BreakerTemplate.xml" shows "X
    /// (BreakerTemplate.xml)". A PageTemplate gets the "(#PageTemplate)" suffix only when
    /// XmlTemplate is blank. Groups, and templates without a file, show Name alone.
    /// </summary>
    public string DisplayName => Kind switch {
        TemplateTreeItemKind.Template when !string.IsNullOrWhiteSpace(XmlTemplate) => Name + " (" + XmlTemplate + ")",
        TemplateTreeItemKind.PageTemplate when string.IsNullOrWhiteSpace(XmlTemplate) => Name + " (#PageTemplate)",
        _ => Name
    };

    /// <summary>
    /// Blank settings become null and are filtered out, and the rest are joined with "; ". Example:
    /// a new item with Article "A" gives five parts, in order: article A, sheet DIAGRAM, the
    /// default page template, items per column 40 and column spacing 50. SinglePage appends its
    /// localized text with no value.
    /// </summary>
    public string Detail => string.Join("; ",
        new[]
        {
            string.IsNullOrWhiteSpace(Article) ? null : $"{App.Localize("MainTDCEditorTemplateDetailArticle")}: {Article}",
            string.IsNullOrWhiteSpace(SheetName) ? null : $"{App.Localize("MainTDCEditorTemplateDetailSheet")}: {SheetName}",
            string.IsNullOrWhiteSpace(PageTemplateName) ? null : $"{App.Localize("MainTDCEditorTemplateDetailPage")}: {PageTemplateName}",
            string.IsNullOrWhiteSpace(ColumnNeed) ? null : $"{App.Localize("MainTDCEditorTemplateDetailItemsPerColumn")}: {ColumnNeed}",
            string.IsNullOrWhiteSpace(ColumnSpacing) ? null : $"{App.Localize("MainTDCEditorTemplateDetailColumnSpacing")}: {ColumnSpacing}",
            SinglePage ? App.Localize("MainTDCEditorTemplateDetailSinglePage") : null
        }.Where(s => s != null));

    /// <summary>
    /// Any Kind value outside the three named members falls back to the "GroupFour" brush and to
    /// empty icon data.
    /// </summary>
    public Brush? IconBrush => Kind switch
    {
        TemplateTreeItemKind.Group => FillBrushHelper.CheckBrush("GroupOne"),
        TemplateTreeItemKind.Template => FillBrushHelper.CheckBrush("GroupTree"),
        TemplateTreeItemKind.PageTemplate => FillBrushHelper.CheckBrush("GroupFourteen"),
        _ => FillBrushHelper.CheckBrush("GroupFour")
    };

    public string IconData => Kind switch
    {
        TemplateTreeItemKind.Group => FillBrushHelper.CheckNamedData("GroupOne"),
        TemplateTreeItemKind.Template => FillBrushHelper.CheckNamedData("GroupTree"),
        TemplateTreeItemKind.PageTemplate => FillBrushHelper.CheckNamedData("GroupFourteen"),
        _ => ""
    };

    public new ObservableCollection<IItemProjectTree> Children {
        get => field;
        set {
            if (ReferenceEquals(field, value))
                return;

            field = value;
            OnPropertyChanged(nameof(Children));
        }
    } = new();

    /// <summary>
    /// Every settable value is carried over, and children are cloned recursively through their own
    /// Copy.
    /// </summary>
    public IItemProjectTree Copy() => new TemplateTreeItem
    {
        Kind = Kind,
        Name = Name,
        XmlTemplate = XmlTemplate,
        Article = Article,
        SheetName = SheetName,
        PageTemplateName= PageTemplateName,
        ColumnNeed = ColumnNeed,
        ColumnSpacing = ColumnSpacing,
        Priority = Priority,
        SinglePage = SinglePage,
        IsExpanded = IsExpanded,
        Children = [.. Children.Select(c => c.Copy())]
    };

    public XElement Xml()
    {
        // Only Name and DisplayName are exported; Article, sheet, column settings, Priority and
        // SinglePage are not written.
        return new XElement("Item", new XAttribute("Name", Name), new XAttribute("Content", DisplayName), Children.Select(c => c.Xml()));
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    private void OnPropertyChanged(string name)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
}
