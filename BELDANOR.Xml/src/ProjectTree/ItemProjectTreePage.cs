/*
 * Plain page node serialized as "syp" with name, sheet and prt "1", followed by the XML of each
 * child in order. Content is editable and copied but not written by Xml(). Setters notify on every
 * assignment, so bindings stay in step with the model.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreePage : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreePage()
    {
        
    }

    private string name { get; set; } = "Page";
    public string Name
    { 
        get => name;
        set 
        {
            name = value;
            OnPropertyChanged("Name");
        }
    }

    private string content { get; set; } = string.Empty;
    public string Content
    {
        get => content;
        set
        {
            content = value;
            OnPropertyChanged("Content");
        }
    }

    /// <summary>
    /// Sheet name exported in sht; defaults to "*A4 Default".
    /// </summary>
    private string sheet { get; set; } = "*A4 Default";
    public string Sheet
    {
        get => sheet;
        set
        {
            sheet = value;
            OnPropertyChanged("Sheet");
        }
    }

    /// <summary>
    /// Starts as an empty collection, so Xml() can enumerate it without a null check unless a
    /// caller assigns null.
    /// </summary>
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

    /// <summary>
    /// Name, content and sheet are copied; children are not, so the copy is a single node.
    /// </summary>
    public IItemProjectTree Copy()
    {
        ItemProjectTreePage copy = new ItemProjectTreePage();
        copy.name = this.name;
        copy.content = this.content;
        copy.sheet = this.sheet;
        return copy;
    }

    public XElement Xml()
    {
        var xml = new XElement("syp");
        xml.SetAttributeValue("nam", name);
        xml.SetAttributeValue("sht", sheet);
        xml.SetAttributeValue("prt", "1");

        // Each child builds its own subtree, so the output nests as deeply as the tree does.
        foreach (var child in Children)
        {
            xml.Add(child.Xml());
        }

        return xml;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
