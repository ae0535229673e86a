/*
 * Stands for one loop block whose XML comes from a template file, not from its own state. Xml()
 * copies the template root's direct child elements under a new "fühler" element and leaves out
 * Name, Offset and Children. A loop page reads Offset through IItemProjectTreeLoop as the gap
 * after this block.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreeLoopFühler : INotifyPropertyChanged, IItemProjectTree, IItemProjectTreeLoop
{
    public ItemProjectTreeLoopFühler()
    {
        
    }

    private string name { get; set; } = "LoopFühler";
    public string Name
    { 
        get => name;
        set 
        {
            name = value;
            OnPropertyChanged("Name");
        }
    }

    /// <summary>
    /// Spacing of 200 placed after this block's width when a loop page positions the next block.
    /// </summary>
    private double offset { get; set; } = 200;
    public double Offset
    { 
        get => offset;
        set 
        {
            offset = value;
            OnPropertyChanged("Offset");
        }
    }

    private ObservableCollection<IItemProjectTree> children { get; set; } = new ObservableCollection<IItemProjectTree>();
    public ObservableCollection<IItemProjectTree> Children
    {
        get => children;
        set
        {
            children = value;
            OnPropertyChanged("Children");
        }
    }

    public IItemProjectTree Copy()
    {
        ItemProjectTreeLoopFühler copy = new ItemProjectTreeLoopFühler();
        copy.name = this.name;
        return copy;
    }

    public XElement Xml()
    {
        var xml = new XElement("fühler");

        // Loaded fresh on every call from a path relative to the process's current directory; Load
        // throws if the file is missing.
        var template = XElement.Load("ProjectTree\\Templates\\TemplateLoopFühler.xml");
        foreach (var child in template.Elements())
        {
            xml.Add(new XElement(child));
        }

        return xml;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
