/*
 * Holds one editable node of the project tree and turns it, together with its subtree, into an
 * "asp" XML element. Setting Name, Content or Children raises PropertyChanged so a bound view can
 * refresh. Xml() writes the name plus a fixed prt of "1", then appends each child's own Xml()
 * output in collection order, so the whole subtree is serialized by recursion.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreeAsp : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreeAsp()
    {
        
    }

    private string name { get; set; } = "Asp";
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
    /// Returns a new node with the same name and content but an empty Children collection. The
    /// backing members are set directly, so no change events fire on the copy.
    /// </summary>
    public IItemProjectTree Copy()
    {
        ItemProjectTreeAsp copy = new ItemProjectTreeAsp();
        copy.name = this.name;
        copy.content = this.content;
        return copy;
    }

    public XElement Xml()
    {
        var xml = new XElement("asp");
        xml.SetAttributeValue("nam", name);
        xml.SetAttributeValue("prt", "1");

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
