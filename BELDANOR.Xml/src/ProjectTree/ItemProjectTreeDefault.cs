/*
 * A plain tree node whose auto-properties raise no change events even though the type exposes
 * PropertyChanged. Copy clones the subtree recursively. Xml writes Name and Content as attributes
 * and the children as nested Item elements.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;

public class ItemProjectTreeDefault : INotifyPropertyChanged, IItemProjectTree
{
    public string Name { get; set; } = "Может быть ТУ";
    public string Content { get; set; } = "Может быть сигнал";
    public new ObservableCollection<IItemProjectTree> Children { get; set; } = [];

    public IItemProjectTree Copy() => new ItemProjectTreeDefault
    {
        Name = Name,
        Content = Content,
        Children = [.. Children.Select(c => c.Copy())]
    };

    public XElement Xml()
    {
        return new XElement("Item", new XAttribute("Name", Name), new XAttribute("Content", Content), Children.Select(c => c.Xml()));
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string propertyName)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
