/*
 * Represents a drawn line as a tree node and serializes it as a single "x.lin" element carrying
 * only its point string in the pts attribute. Name and Children exist for the tree and raise
 * PropertyChanged when set, but Xml() writes neither, so any children are left out of the output.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreeLine : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreeLine()
    {
        
    }

    private string name { get; set; } = "Line";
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
    /// Default point list used until Points is set; it is written to pts unchanged.
    /// </summary>
    private string points { get; set; } = "570;210|605;215";
    public string Points
    {
        get => points;
        set
        {
            points = value;
            OnPropertyChanged("Points");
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
    /// Copies name and points; the copy gets its own empty Children.
    /// </summary>
    public IItemProjectTree Copy()
    {
        ItemProjectTreeLine copy = new ItemProjectTreeLine();
        copy.name = this.name;
        copy.points = this.points;
        return copy;
    }

    public XElement Xml()
    {
        var xml = new XElement("x.lin");
        xml.SetAttributeValue("pts", points);
        return xml;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
