/*
 * Node classes for an editable project tree: project, system, several page kinds and loop items,
 * each with a Name, a Children collection and one or two text or number fields. Each class can
 * clone itself through Copy and export itself through Xml. For every class except
 * ItemProjectTreeXml, that export is an empty element named after the node type. The drag-and-drop
 * code in PageProjectTree decides from these class types where a node may land, and it calls Copy
 * to insert non-page nodes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

/// <summary>
/// Implemented by the Fühler, Pumpe and Ventil nodes. Their Copy carries Offset over unchanged,
/// since a number takes no "(copy)" suffix.
/// </summary>
public interface IItemProjectTreeLoop
{
    public double Offset { get; set; }
    public XElement Xml();
}

public interface IItemProjectTree
{
    public string Name { get; set; }
    public ObservableCollection<IItemProjectTree> Children { get; set; }
    /// <summary>
    /// Implementations return a new node with "(copy)" appended to string fields (not to XML
    /// content or points), but Children are not carried over, so a copied subtree arrives empty.
    /// </summary>
    public IItemProjectTree Copy();
    /// <summary>
    /// Nullable in the interface, but every class here returns an element. ItemProjectTreeXml
    /// throws instead of returning null.
    /// </summary>
    public XElement? Xml();
}

/// <summary>
/// Asp node. Copy turns Name "A1" and Content "x" into "A1(copy)" and "x(copy)".
/// </summary>
public class ItemProjectTreeAsp : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeAsp
        {
            Name = $"{Name}(copy)",
            Content = $"{Content}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        // Writes neither Name, Content nor Children; the result is an empty Asp element.
        return new XElement("Asp");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        // The delegate is copied to a local first, so a handler removed on another thread between
        // the null check and the call cannot cause a NullReferenceException.
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// General node with free text in Content; its drop rules are those of any non-page target in
/// PageProjectTree.
/// </summary>
public class ItemProjectTreeDefault : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeDefault
        {
            Name = $"{Name}(copy)",
            Content = $"{Content}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        // The result is an empty Default element, whatever Name and Content hold.
        return new XElement("Default");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Line node; Points holds text in PointSerializer form, and Copy keeps it unchanged so a copied
/// Points string still parses.
/// </summary>
public class ItemProjectTreeLine : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Points { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeLine
        {
            Name = $"{Name}(copy)",
            Points = Points
        };
        return rtn;
    }

    public XElement Xml()
    {
        // Points is not written into the element.
        return new XElement("Line");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// One of the four loop node types that PageProjectTree lets the user drop onto Heizkreis and
/// Lüftung pages.
/// </summary>
public class ItemProjectTreeLoopFühler : INotifyPropertyChanged, IItemProjectTree, IItemProjectTreeLoop
{
    public string Name { get; set; } = "";
    /// <summary>
    /// Starts at 0.0, and Copy keeps the value as it is, so 12.5 stays 12.5.
    /// </summary>
    public double Offset { get; set; } = 0.0;
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeLoopFühler
        {
            Name = $"{Name}(copy)",
            Offset = Offset
        };
        return rtn;
    }

    public XElement Xml()
    {
        // Offset is not written out, although IItemProjectTreeLoop exposes both Offset and Xml.
        return new XElement("LoopFühler");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Loop page node with a Sheet field. It is not among the types that Heizkreis and Lüftung pages
/// accept in DragOver, so dragging it onto them gives no effect.
/// </summary>
public class ItemProjectTreeLoopPage : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Sheet { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        // Sheet "S1" becomes "S1(copy)".
        var rtn = new ItemProjectTreeLoopPage
        {
            Name = $"{Name}(copy)",
            Sheet = $"{Sheet}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        return new XElement("LoopPage");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Loop node that Heizkreis and Lüftung pages accept. It shares IItemProjectTreeLoop and its Offset
/// handling with Fühler and Ventil.
/// </summary>
public class ItemProjectTreeLoopPumpe : INotifyPropertyChanged, IItemProjectTree, IItemProjectTreeLoop
{
    public string Name { get; set; } = "";
    public double Offset { get; set; } = 0.0;
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeLoopPumpe
        {
            Name = $"{Name}(copy)",
            Offset = Offset
        };
        return rtn;
    }

    public XElement Xml()
    {
        // The result is an empty LoopPumpe element without Offset.
        return new XElement("LoopPumpe");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Loop system node holding a FunctionGroup string. Heizkreis and Lüftung pages accept it, like the
/// three offset-bearing loop nodes.
/// </summary>
public class ItemProjectTreeLoopSystem : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string FunctionGroup { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeLoopSystem
        {
            Name = $"{Name}(copy)",
            FunctionGroup = $"{FunctionGroup}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        return new XElement("LoopSystem");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// The third loop node with an Offset. Heizkreis and Lüftung pages accept it under the same rules
/// as Fühler and Pumpe.
/// </summary>
public class ItemProjectTreeLoopVentil : INotifyPropertyChanged, IItemProjectTree, IItemProjectTreeLoop
{
    public string Name { get; set; } = "";
    public double Offset { get; set; } = 0.0;
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeLoopVentil
        {
            Name = $"{Name}(copy)",
            Offset = Offset
        };
        return rtn;
    }

    public XElement Xml()
    {
        // The result is an empty LoopVentil element without Offset.
        return new XElement("LoopVentil");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Plain page node. DragOver refuses any drop onto it and Drop ignores it, yet it can itself be
/// dragged onto Heizkreis and Lüftung pages. There DropElement moves it as the same instance
/// instead of copying it.
/// </summary>
public class ItemProjectTreePage : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public string Sheet { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        // All three strings get the suffix: Name "P", Content "c" and Sheet "1" become "P(copy)",
        // "c(copy)" and "1(copy)".
        var rtn = new ItemProjectTreePage
        {
            Name = $"{Name}(copy)",
            Content = $"{Content}(copy)",
            Sheet = $"{Sheet}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        return new XElement("Page");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Page kind that accepts drops of the three page node types and the four loop node types. Drop
/// hands these to DropElement.
/// </summary>
public class ItemProjectTreePageHeizkreis : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public string Sheet { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreePageHeizkreis
        {
            Name = $"{Name}(copy)",
            Content = $"{Content}(copy)",
            Sheet = $"{Sheet}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        // The result is an empty PageHeizkreis element; Content, Sheet and the dropped children
        // are not written.
        return new XElement("PageHeizkreis");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Page kind with the same drop rules as PageHeizkreis in both DragOver and Drop.
/// </summary>
public class ItemProjectTreePageLüftung : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public string Sheet { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreePageLüftung
        {
            Name = $"{Name}(copy)",
            Content = $"{Content}(copy)",
            Sheet = $"{Sheet}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        return new XElement("PageLüftung");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Top node type. DragOver sets no effect for any drop onto a Project node.
/// </summary>
public class ItemProjectTreeProject : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeProject
        {
            Name = $"{Name}(copy)",
            Content = $"{Content}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        // The result is an empty Project element, whatever the tree below it holds.
        return new XElement("Project");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// System node. Its drop rules are those of any non-page target, so DragOver allows Move over it
/// but Drop makes no change.
/// </summary>
public class ItemProjectTreeSystem : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeSystem
        {
            Name = $"{Name}(copy)",
            Content = $"{Content}(copy)"
        };
        return rtn;
    }

    public XElement Xml()
    {
        return new XElement("System");
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}

/// <summary>
/// Node whose Content is XML text, exported by parsing it rather than by building a fixed element.
/// </summary>
public class ItemProjectTreeXml : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "";
    public string Content { get; set; } = "";
    public ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy()
    {
        var rtn = new ItemProjectTreeXml
        {
            Name = $"{Name}(copy)",
            Content = Content
        };
        return rtn;
    }

    /// <summary>
    /// Parses Content on every call and throws XmlException if it is empty or malformed; Copy keeps
    /// Content unchanged so a copy stays valid XML.
    /// </summary>
    public XElement Xml()
    {
        return XElement.Parse(Content);
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
