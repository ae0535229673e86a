/*
 * Page node whose body comes from a fixed template rather than from its children. Xml() writes
 * "syp" with name, sheet and prt "1", then loads the template file and appends deep copies of its
 * root's direct child elements. Children and Content raise change notifications and are held or
 * copied, but neither appears in the output.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreePageHeizkreis : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreePageHeizkreis()
    {
        
    }

    private string name { get; set; } = "Page-Heizkreis";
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
        // Copies name, content and sheet into a fresh node with an empty Children collection.
        ItemProjectTreePageHeizkreis copy = new ItemProjectTreePageHeizkreis();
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

        // The template is read from disk on every call, relative to the process's current
        // directory. If the file is missing or malformed, Load throws and no page is returned.
        var template = XElement.Load("ProjectTree\\Templates\\TemplateHeizkreis.xml");
        foreach (var child in template.Elements())
        {
            // Copying keeps the returned element independent of the loaded template tree.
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
