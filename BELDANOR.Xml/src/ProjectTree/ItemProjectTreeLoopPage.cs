/*
 * Lays out loop blocks left to right inside one "lpg" page element. Xml() takes only children that
 * implement IItemProjectTreeLoop and builds each one's XML. It finds the smallest and largest X
 * across the pts attributes of that XML's elements, then shifts every element so the block starts
 * at the running offsetX. Each block's wrapper element is dropped, and its elements go straight
 * under the page. After each block the offset grows by the block's width plus its Offset.
 */
using BELDANOR.Xml.Helper;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree;
public class ItemProjectTreeLoopPage : INotifyPropertyChanged, IItemProjectTree
{
    public ItemProjectTreeLoopPage()
    {

    }

    private string name { get; set; } = "LoopPage";
    public string Name { 
        get => name;
        set {
            name = value;
            OnPropertyChanged("Name");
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
        ItemProjectTreeLoopPage copy = new ItemProjectTreeLoopPage();
        copy.name = this.name;
        copy.sheet = this.sheet;
        return copy;
    }

    public XElement Xml()
    {
        // Left edge for the next block, in the same X units as the points; the first block starts
        // at 0.
        double offsetX = 0;
        var xml = new XElement("lpg");
        xml.SetAttributeValue("nam", name);
        xml.SetAttributeValue("sht", sheet);
        xml.SetAttributeValue("prt", "1");

        foreach (var child in Children)
        {
            // Children that are not loop blocks are skipped and add nothing to the page or to the
            // offset.
            if(child is not IItemProjectTreeLoop loopChild)
            {
                continue;
            }

            var childXml = loopChild.Xml();

            // Sentinels: if no element yields any points, both stay at these values and the block
            // is detected as empty below.
            double minX = double.MaxValue, maxX = double.MinValue;
            foreach (var el in childXml.Elements())
            {
                var ptsAtt = el.Attribute("pts");
                
                if (ptsAtt == null || string.IsNullOrWhiteSpace(ptsAtt.Value))
                { 
                    continue; 
                }
                
                var points = PointSerializer.Deserialize(ptsAtt.Value);

                if (points.Count == 0)
                {
                    continue;
                }
                    
                double localMin = points.Min(p => p.X);
                double localMax = points.Max(p => p.X);

                if (localMin < minX) minX = localMin;
                if (localMax > maxX) maxX = localMax;
            }

            // A block with no points at all is left out entirely, since its width cannot be
            // measured.
            if (minX == double.MaxValue || maxX == double.MinValue)
            {
                continue;
            }

            double loopWidth = maxX - minX;

            foreach (var el in childXml.Elements())
            {
                // Works on a copy so the block's own XML stays untouched; elements without pts are
                // added unchanged.
                var newEl = new XElement(el);
                var ptsAtt = newEl.Attribute("pts");
                
                if (ptsAtt != null && !string.IsNullOrWhiteSpace(ptsAtt.Value))
                {
                    var points = PointSerializer.Deserialize(ptsAtt.Value);
                    
                    for (int i = 0; i < points.Count; i++)
                    {
                        // Only X moves and Y is kept. Example: a block spanning X 570 to 605 with
                        // offsetX 0 maps to 0..35. With an Offset of 200, the next block then
                        // starts at 235.
                        points[i] = new Point(points[i].X - minX + offsetX, points[i].Y);
                    }

                    newEl.SetAttributeValue("pts", PointSerializer.Serialize(points));
                }

                xml.Add(newEl);
            }

            offsetX += loopWidth + loopChild.Offset;
        }

        return xml;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
