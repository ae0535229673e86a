/*
 * Container node serialized as a bare "xml" element with no attributes. Name and Content are not
 * written; only the XML of its children appears, in collection order. Setters raise
 * PropertyChanged so tree bindings refresh, and replacing Children notifies once while item
 * changes come from the collection itself.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreeXml : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreeXml()
    {
        
    }

    private string name { get; set; } = "Xml";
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
    /// Name and content are copied; the copy's Children is a new, empty collection.
    /// </summary>
    public IItemProjectTree Copy()
    {
        ItemProjectTreeXml copy = new ItemProjectTreeXml();
        copy.name = this.name;
        copy.content = this.content;
        return copy;
    }

    public XElement Xml()
    {
        // With no children the result is an empty "xml" element.
        var xml = new XElement("xml");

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
