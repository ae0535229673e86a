using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Reads the compact elements of XmlDrawingSerializerHelper back into SqlElement rows. The
    /// short names mean different columns in different types, so the column of each attribute is
    /// taken from the serializer itself: each type's builder is run once on a row whose columns
    /// hold their own names, and the attribute that carries a column's name is that column. A
    /// change to a builder is thereby followed here without a second table.
    /// </summary>
    public static class XmlDrawingDeserializeHelper
    {
        private const string Probe = "\u0001";
        private const int SequenceProbe = 987654321;

        private static readonly Lazy<Dictionary<string, (xType Type, Dictionary<string, PropertyInfo> Columns)>> Layouts = new(BuildLayouts);

        /// <summary>
        /// One row from one element as GetShortXElement wrote it, with what the short export hangs
        /// under it: a module written with its ports expanded gets them back as its compressed port
        /// list; the component ("cmp"), description ("desc") and loop products ("pdt") that
        /// XmlHelper.SerializeShort / SerializeShortLoop and the loop elements append come back as
        /// the row's HelperRefComponent, HelperRefDescription and HelperRefProduct. Unknown elements
        /// give null.
        /// </summary>
        public static SqlElement FromShortXElement(XElement element)
        {
            SqlElement sql = Read(element);
            if (sql == null)
            {
                return null;
            }
            List<XElement> ports = element.Elements().Where(e => e.Name.LocalName.StartsWith("x.")).ToList();
            if (sql.Type == xType.xLpModul && element.Attribute("lpp") == null && ports.Count > 0)
            {
                sql.Ports = CompressionHelper.XElementToCompressedBase64(new XElement("x.lpp", ports));
            }
            if (element.Elements().Count() > ports.Count)
            {
                ReadHelpers(sql, element);
            }
            return sql;
        }

        private static void ReadHelpers(SqlElement sql, XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "cmp":
                        sql.HelperRefComponent = new RefComponent();
                        sql.HelperRefComponent.SetXmlShort(child);
                        break;
                    case "desc":
                        sql.HelperRefDescription = new RefDescription();
                        sql.HelperRefDescription.SetXmlShort(child);
                        break;
                    case "pdt":
                        RefProduct product = new RefProduct();
                        product.SetXmlShort(child);
                        sql.HelperRefProduct ??= new List<RefProduct>();
                        sql.HelperRefProduct.Add(product);
                        break;
                }
            }
        }

        /// <summary>
        /// One row with its sub-elements from an element as GetShortXElementCombine wrote it: the
        /// child elements become SubElements, depth first; children that are no drawing element are
        /// left out.
        /// </summary>
        public static SqlElement FromShortXElementCombine(XElement element)
        {
            SqlElement sql = Read(element);
            if (sql == null)
            {
                return null;
            }
            foreach (XElement child in element.Elements())
            {
                SqlElement sub = FromShortXElementCombine(child);
                if (sub != null)
                {
                    sql.SubElements.Add(sub);
                }
            }
            return sql;
        }

        private static SqlElement Read(XElement element)
        {
            if (element == null || !Layouts.Value.TryGetValue(element.Name.LocalName, out var layout))
            {
                return null;
            }
            SqlElement sql = new SqlElement { Type = layout.Type };
            foreach (XAttribute attribute in element.Attributes())
            {
                if (!layout.Columns.TryGetValue(attribute.Name.LocalName, out PropertyInfo column))
                {
                    continue;
                }
                if (column.PropertyType == typeof(int))
                {
                    column.SetValue(sql, int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : 0);
                }
                else
                {
                    column.SetValue(sql, attribute.Value);
                }
            }
            return sql;
        }

        private static Dictionary<string, (xType, Dictionary<string, PropertyInfo>)> BuildLayouts()
        {
            // The text columns by name (the row's helper references are left alone) and Sequence.
            var columns = new[] { "Uid", "Cid", "Gid", "Name", "Points", "Combined", "Pins", "Ports" }
                .Concat(Enumerable.Range(0, 51).Select(i => "X" + i.ToString("00", CultureInfo.InvariantCulture)))
                .Append(nameof(SqlElement.Sequence))
                .Select(name => typeof(SqlElement).GetProperty(name))
                .ToList();
            var layouts = new Dictionary<string, (xType, Dictionary<string, PropertyInfo>)>();
            foreach (xType type in Enum.GetValues(typeof(xType)))
            {
                SqlElement probe = new SqlElement { Type = type, Sequence = SequenceProbe };
                foreach (PropertyInfo column in columns.Where(c => c.PropertyType == typeof(string)))
                {
                    column.SetValue(probe, Probe + column.Name);
                }
                XElement written;
                try
                {
                    written = XmlDrawingSerializerHelper.GetShortXElementCombine(probe);
                }
                catch (NotSupportedException)
                {
                    continue;
                }
                if (written == null || layouts.ContainsKey(written.Name.LocalName))
                {
                    continue;
                }
                var map = new Dictionary<string, PropertyInfo>();
                foreach (XAttribute attribute in written.Attributes())
                {
                    PropertyInfo column = attribute.Value == SequenceProbe.ToString(CultureInfo.InvariantCulture)
                        ? columns.First(c => c.Name == nameof(SqlElement.Sequence))
                        : columns.FirstOrDefault(c => attribute.Value == Probe + c.Name);
                    if (column != null)
                    {
                        map[attribute.Name.LocalName] = column;
                    }
                }
                layouts[written.Name.LocalName] = (type, map);
            }
            return layouts;
        }
    }
}
