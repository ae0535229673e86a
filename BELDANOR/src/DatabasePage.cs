/*
 * Groups the records of one page into typed lists and writes them out as "page" XML elements that
 * carry the page ID. XSave collects the components, datapoints, interfaces, wires, articles,
 * additional articles, DatabaseModuls and DatabaseModulIOs. XSaveDescription writes the
 * descriptions and paragraphs into a separate page element with the same id. Both constructors
 * create every list empty, so the save methods only meet a null list if a caller replaces one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR
{
    public class DatabasePage
    {
        /// <summary>
        /// The parameterless constructor leaves this null. It must be set before XSave or
        /// XSaveDescription, because constructing an XAttribute with a null value throws
        /// ArgumentNullException.
        /// </summary>
        public string ID { get; set; }
        public List<DatabaseComponent> DatabaseComponents { get; set; }
        public List<DatabaseDatapoint> DatabaseDatapoints { get; set; }
        public List<DatabaseInterface> DatabaseInterfaces { get; set; }
        public List<DatabaseWire> DatabaseWires { get; set; }
        public List<DatabaseArticle> DatabaseArticles { get; set; }
        public List<DatabaseArticle> DatabaseAdditionalArticles { get; set; }
        public List<DatabaseModul> DatabaseModuls { get; set; }
        public List<DatabaseModulIO> DatabaseModulIOs { get; set; }
        public List<DatabaseDescription> DatabaseDescriptions { get; set; }
        public List<DatabaseParagraph> DatabaseParagraphs { get; set; }

        public DatabasePage()
        {
            DatabaseComponents = new List<DatabaseComponent>();
            DatabaseDatapoints = new List<DatabaseDatapoint>();
            DatabaseInterfaces = new List<DatabaseInterface>();
            DatabaseWires = new List<DatabaseWire>();
            DatabaseArticles = new List<DatabaseArticle>();
            DatabaseAdditionalArticles = new List<DatabaseArticle>();
            DatabaseModuls = new List<DatabaseModul>();
            DatabaseModulIOs = new List<DatabaseModulIO>();
            DatabaseDescriptions = new List<DatabaseDescription>();
            DatabaseParagraphs = new List<DatabaseParagraph>();
        }

        public DatabasePage(string id)
        {
            ID = id;
            DatabaseComponents = new List<DatabaseComponent>();
            DatabaseDatapoints = new List<DatabaseDatapoint>();
            DatabaseInterfaces = new List<DatabaseInterface>();
            DatabaseWires = new List<DatabaseWire>();
            DatabaseArticles = new List<DatabaseArticle>();
            DatabaseAdditionalArticles = new List<DatabaseArticle>();
            DatabaseModuls = new List<DatabaseModul>();
            DatabaseModulIOs = new List<DatabaseModulIO>();
            DatabaseDescriptions = new List<DatabaseDescription>();
            DatabaseParagraphs = new List<DatabaseParagraph>();
        }

        /// <summary>
        /// Children are appended in a fixed order: all components first, then datapoints,
        /// interfaces, wires, articles, additional articles, DatabaseModuls and DatabaseModulIOs,
        /// each list in its own order. Empty lists add nothing, so a new page gives a bare element
        /// with only id.
        /// </summary>
        public XElement XSave()
        {
            XElement vResult = new XElement("page");
            vResult.Add(new XAttribute("id", ID));
            for (int i = 0; i < DatabaseComponents.Count(); i++)
            {
                vResult.Add(DatabaseComponents[i].XSave());
            }
            for (int i = 0; i < DatabaseDatapoints.Count(); i++)
            {
                vResult.Add(DatabaseDatapoints[i].XSave());
            }
            for (int i = 0; i < DatabaseInterfaces.Count(); i++)
            {
                vResult.Add(DatabaseInterfaces[i].XSave());
            }
            for (int i = 0; i < DatabaseWires.Count(); i++)
            {
                vResult.Add(DatabaseWires[i].XSave());
            }
            for (int i = 0; i < DatabaseArticles.Count(); i++)
            {
                vResult.Add(DatabaseArticles[i].XSave());
            }
            // Items of this list are the same DatabaseArticle type as above but are serialized
            // through XSaveAdditional rather than XSave.
            for (int i = 0; i < DatabaseAdditionalArticles.Count(); i++)
            {
                vResult.Add(DatabaseAdditionalArticles[i].XSaveAdditional());
            }
            for (int i = 0; i < DatabaseModuls.Count(); i++)
            {
                vResult.Add(DatabaseModuls[i].XSave());
            }
            for (int i = 0; i < DatabaseModulIOs.Count(); i++)
            {
                vResult.Add(DatabaseModulIOs[i].XSave());
            }
            return vResult;
        }
        /// <summary>
        /// Kept apart from XSave: descriptions and paragraphs never appear in the XSave element,
        /// and this element holds only them, descriptions before paragraphs.
        /// </summary>
        public XElement XSaveDescription()
        {
            XElement vResult = new XElement("page");
            vResult.Add(new XAttribute("id", ID));
            for (int i = 0; i < DatabaseDescriptions.Count(); i++)
            {
                vResult.Add(DatabaseDescriptions[i].XSave());
            }
            for (int i = 0; i < DatabaseParagraphs.Count(); i++)
            {
                vResult.Add(DatabaseParagraphs[i].XSave());
            }
            return vResult;
        }
    }
}
