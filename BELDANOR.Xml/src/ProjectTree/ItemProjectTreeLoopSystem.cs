/*
 * Groups loop content under an "syf" element that carries the function group in fgr, besides the
 * name and a fixed prt of "1". Child nodes are serialized recursively in collection order by
 * calling their own Xml(). Property setters raise PropertyChanged on each assignment, even when
 * the value does not change.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreeLoopSystem : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreeLoopSystem()
    {
        
    }

    private string name { get; set; } = "Loop-System";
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
    /// Free text written as-is to fgr; defaults to "10".
    /// </summary>
    private string functionGroup { get; set; } = "10";
    public string FunctionGroup
    {
        get => functionGroup;
        set
        {
            functionGroup = value;
            OnPropertyChanged("FunctionGroup");
        }
    }

    /// <summary>
    /// Replacing the collection raises Children; adding or removing items is reported by the
    /// collection's own CollectionChanged instead.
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
    /// The copy keeps the name and function group but starts with no children.
    /// </summary>
    public IItemProjectTree Copy()
    {
        ItemProjectTreeLoopSystem copy = new ItemProjectTreeLoopSystem();
        copy.name = this.name;
        copy.functionGroup = this.functionGroup;
        return copy;
    }

    public XElement Xml()
    {
        var xml = new XElement("syf");
        xml.SetAttributeValue("nam", name);
        xml.SetAttributeValue("prt", "1");
        xml.SetAttributeValue("fgr", functionGroup);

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
