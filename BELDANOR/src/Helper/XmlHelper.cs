/*
 * Moves drawing elements between a short XML form and SQL tables, for two kinds of drawing: plain
 * drawings with components and descriptions, and loop drawings with loop items and products. The
 * deserialize methods turn each child XElement into a SqlElement and stamp the parent Uid on it as
 * Pid. They then collect the attached helper data, insert everything through SqlService and return
 * reference objects to the caller. The serialize methods work the other way: they read the stored
 * elements and side rows for a parent Uid, append one short XElement per element to the given
 * node, and nest the matching component, description or product XML inside it.
 */
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR.Helper
{
    public class XmlHelper
    {
        /// <summary>
        /// Children that FromShortXElement turns into null are dropped, so they are neither stored
        /// nor returned; the rest get Uid as their parent before being inserted.
        /// </summary>
        public static List<RefComponent> DeserializeShort(XElement Element, Guid Uid, string Database, string Table)
        {
            List<RefComponent> liste = new List<RefComponent>();

            List<SqlElement> sqlElementen = new List<SqlElement>();
            List <SqlDescription> sqlDescriptions = new List<SqlDescription>();

            foreach (var x in Element.Elements())
            {
                SqlElement sqlElement = XmlDrawingDeserializeHelper.FromShortXElement(x);
                if (sqlElement != null)
                {
                    sqlElementen.Add(sqlElement);
                }
            }

            foreach (var x in sqlElementen)
            {
                // Every parsed element gets the parent Uid, including those without helper data,
                // so all rows inserted below share the same Pid.
                x.Pid = Uid;
                if (x.HelperRefComponent != null)
                {
                    // new Guid throws FormatException when x.Uid is not a GUID string, which ends
                    // the method before either insert runs.
                    x.HelperRefComponent.ComponentUid = new Guid(x.Uid);
                    x.HelperRefComponent.ComponentPid = Uid;
                    liste.Add(x.HelperRefComponent);
                }

                if (x.HelperRefDescription != null)
                {
                    x.HelperRefDescription.DescriptionUid = new Guid(x.Uid);
                    x.HelperRefDescription.DescriptionPid = Uid;
                    sqlDescriptions.Add(x.HelperRefDescription.GetSql());
                }
                


            }

            // Insert Elements
            SqlService.SqlDrawingInsertAll(Database, Table, sqlElementen);
            // Both inserts run only after the whole XML has parsed: elements first, then
            // descriptions.
            SqlService.SqlInsertDescriptions(Database, sqlDescriptions);


            // Only elements that carry a HelperRefComponent appear in the result; description
            // elements are stored but not returned.
            return liste;
        }

        /// <summary>
        /// Output order follows the list returned by SqlDrawingReadElements. Components are matched
        /// in memory against the passed collection, while descriptions come from a second query for
        /// the same Uid.
        /// </summary>
        public static void SerializeShort(XElement NewElement, ObservableCollection<RefComponent> Components, Guid Uid, string Database, string Table)
        {
            List<SqlElement> sqlElementen = new List<SqlElement>();
            sqlElementen = SqlService.SqlDrawingReadElements(Uid, Database, Table);

            List<SqlDescription> sqlDescriptions = new List<SqlDescription>();
            sqlDescriptions = SqlService.SqlReadDescriptions(Uid, Database);



            foreach (var x in sqlElementen)
            {
                XElement Element = XmlDrawingSerializerHelper.GetShortXElement(x);
                NewElement.Add(Element);

                if (x.Type == xType.xComponent)
                {
                    // The match compares text, and Guid.ToString() gives the lowercase hyphenated
                    // form, so a stored Uid in any other form finds no component and the element
                    // keeps only its bare short XElement.
                    RefComponent refComponent = Components.FirstOrDefault(x2 => x2.ComponentUid.ToString() == x.Uid);
                    if (refComponent != null)
                    {
                        Element.Add(refComponent.GetXmlShort());
                    }
                }
                

                if(x.Type == xType.xDescription)
                {
                    // Descriptions are matched the same way, by the text of their Guid against the
                    // element Uid, and are rewrapped as RefDescription to produce their XML.
                    SqlDescription sqlDescription = sqlDescriptions.FirstOrDefault(x2 => x2.Uid.ToString() ==  x.Uid);
                    if (sqlDescription != null) 
                    
                    { 
                        Element.Add(new RefDescription(sqlDescription).GetXmlShort()); 
                    }

                    
                }


            }


        }

        /// <summary>
        /// Parses loop elements, stores them with their products and returns one loop object per
        /// element whose type has a loop class.
        /// </summary>
        public static List<RefLoop> DeserializeShortLoop(XElement Element, Guid Uid, string Database, string Table)
        {
            List<RefLoop> liste = new List<RefLoop>();

            List<SqlElement> sqlElementen = new List<SqlElement>();
            List<SqlProduct> sqlProducts = new List<SqlProduct>();

            foreach (var x in Element.Elements())
            {
                SqlElement sqlElement = XmlDrawingDeserializeHelper.FromShortXElement(x);
                if (sqlElement != null)
                {
                    sqlElementen.Add(sqlElement);
                }
                
            }


            foreach (var x in sqlElementen)
            {
                x.Pid = Uid;

                // Products 
                if (x.HelperRefProduct != null)
                {
                    // Each product gets the drawing Uid as ProductPid and its owning element's Uid
                    // as LoopUid before it is converted to a SqlProduct; elements with a null
                    // product list are skipped.
                    foreach (var y in x.HelperRefProduct)
                    {
                        y.ProductPid = Uid;
                        y.LoopUid = new Guid(x.Uid);
                        sqlProducts.Add(y.GetSql());
                    }
                        
                }


            }

            // Helpers
            foreach (var x in sqlElementen) 
            {
                RefLoop refLoop;
                
                // Maps the element type to a concrete loop class; any type not listed, such as
                // xComponent, gives null, so that element is still inserted below but left out of
                // the result.
                switch (x.Type)
                {

                    case xType.xLpDevice:
                        refLoop = new RefLpDevice();
                        break;

                    case xType.xLpDeviceExt:
                        refLoop = new RefLpDeviceExt();
                        break;

                    case xType.xLpModul:
                        refLoop = new RefLpModul();
                        break;

                    case xType.xLpModulExt:
                        refLoop = new RefLpModulExt();
                        break;

                    case xType.xLpComponent:
                        refLoop = new RefLpComponent();
                        break;

                    case xType.xLpCable:
                        refLoop = new RefLpCable();
                        break;

                    case xType.xLpLinking:
                        refLoop = new RefLpLinking();
                        break;

                    case xType.xLpCorner:
                        refLoop = new RefLpCorner();
                        break;

                    case xType.xLpAngle:
                        refLoop = new RefLpAngle();                    
                        break;


                    case xType.xLpEmpty:
                        refLoop = new RefLpEmpty();
                        break;

                    case xType.xLpDefinition:
                        refLoop = new RefLpDefinition();                        
                        break;

                    case xType.xLpPin:
                        refLoop = new RefLpPin();
                        break;

                    case xType.xLpPort:
                        refLoop = new RefLpPort();
                        break;

                    case xType.xCombine:
                        refLoop = new RefLpCombined();
                        break;

                    default:
                        refLoop = null;
                        break;
                }

                if(refLoop != null)
                {
                    // The new loop object takes its data from the parsed element through
                    // InputSqlElement.
                    refLoop.InputSqlElement(x);
                    liste.Add(refLoop);
                }
            }

            foreach (var x in liste)
            {
                // Only RefLoopBase instances receive products, taken from the in-memory list by
                // matching each product's Cid text to the loop Uid string; a loop without products
                // gets an empty collection, not null.
                if (x is RefLoopBase)
                {
                    var RefLoopBase = x as RefLoopBase;

                    ObservableCollection<RefProduct> Products = new ObservableCollection<RefProduct>();
                    foreach (var y in sqlProducts.Where(X => X.Cid == RefLoopBase.Uid.ToString()).ToList())
                    {
                        Products.Add(new RefProduct(y));
                    }
                    RefLoopBase.LoopProducts = Products;
                }
            }

            // Insert Elements
            SqlService.SqlDrawingInsertAll(Database, Table, sqlElementen);
            // Products are inserted after the elements, and only once all loop objects have been
            // built.
            SqlService.SqlInsertProducts(Database, sqlProducts);


            return liste;
        }

        /// <summary>
        /// Rebuilds a loop drawing's XML from the stored elements and products for Uid, with no
        /// collection of components passed in.
        /// </summary>
        public static void SerializeShortLoop(XElement NewElement, Guid Uid, string Database, string Table)
        {
            List<SqlElement> sqlElementen = new List<SqlElement>();
            sqlElementen = SqlService.SqlDrawingReadElements(Uid, Database, Table);

            List<SqlProduct> sqlProducts = new List<SqlProduct>();
            sqlProducts = SqlService.SqlReadProducts(Uid, Database);



            foreach (var x in sqlElementen)
            {
                XElement Element = XmlDrawingSerializerHelper.GetShortXElement(x);
                NewElement.Add(Element);

                // Products
                foreach(var y in sqlProducts.Where(x2 => x2.Cid ==  x.Uid).ToList())
                {
                    // Each product whose Cid equals this element's Uid text is nested under the
                    // element with the "pdt" tag, in the order SqlReadProducts returned them.
                    Element.Add(
                        new RefProduct(y).GetXmlShort("pdt"));
                }

            }
        }
    }
}
