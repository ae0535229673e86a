/*
 * Tree node written as an "syf" element holding the name and prt "1", with the XML of its children
 * nested inside in order. Name, Content and Children notify listeners on assignment. Content is
 * not part of the exported XML.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreeSystem : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreeSystem()
    {
        
    }

    private string name { get; set; } = "System";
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
    /// Initialized so Children is never null unless a caller assigns null; Xml() enumerates it
    /// without a check.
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
    /// Copies name and content only; the copy has no children.
    /// </summary>
    public IItemProjectTree Copy()
    {
        ItemProjectTreeSystem copy = new ItemProjectTreeSystem();
        copy.name = this.name;
        copy.content = this.content;
        return copy;
    }

    public XElement Xml()
    {
        var xml = new XElement("syf");
        xml.SetAttributeValue("nam", name);
        xml.SetAttributeValue("prt", "1");

        // A child that has children of its own serializes them first, so the result mirrors the
        // full subtree.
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
