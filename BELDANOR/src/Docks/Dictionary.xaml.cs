/*
 * Defines a WPF page that keeps several lists of typed entries and fills them during construction.
 * The constructor first builds the XAML-defined controls, then calls Load_Data and then
 * Load_Data_Wire. Every list starts empty rather than null.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using Newtonsoft.Json;
using BELDANOR.Converters;
using Spire.Doc;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Xls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Xps.Packaging;
using Table = Spire.Doc.Table;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaktionslogik für Dictionary.xaml
    /// </summary>
    public partial class Dictionary : System.Windows.Controls.Page
    {
        #region Listen
        private LanguageConverter if_languageConverter = new LanguageConverter();
        /// <summary>
        /// These lists are public with setters, so other code or bindings can read or replace them.
        /// </summary>
        public List<Kennzeichnung> ListeAnlagenkennzeichnung { get; set; } = new List<Kennzeichnung>();
        public List<KennzeichnungG> ListeBetriebsmittelkennzeichnung { get; set; } = new List<KennzeichnungG>();
        public List<Rohrdurchmesser> ListeRohrdurchmesser { get; set; } = new List<Rohrdurchmesser>();
        public List<Kennzeichnung> ListeFunktionskennung { get; set; } = new List<Kennzeichnung>();
        public List<Kennzeichnung> ListeShortCuts { get; set; } = new List<Kennzeichnung>();
        /// <summary>
        /// The 3PH and 1PH variants stay private to the page.
        /// </summary>
        private List<Kabeldruchmesser> ListeKabeldurchmessers3PH { get; set; } = new List<Kabeldruchmesser>();
        private List<Kabeldruchmesser> ListeKabeldurchmessers1PH { get; set; } = new List<Kabeldruchmesser>();
        private List<Strombelastbarkeit> Strombelastbarkeitstabelle3PH { get; set; } = new List<Strombelastbarkeit>();
        private List<Strombelastbarkeit> Strombelastbarkeitstabelle1PH { get; set; } = new List<Strombelastbarkeit>();

        private List<Kabeldruchmesser> kabeldurchmessers = new List<Kabeldruchmesser>();
        #endregion
        public Dictionary()
        {
            // This must run first so controls named in the XAML exist before the loading methods
            // touch them.
            InitializeComponent();
            // Both loads run inside the constructor, so an exception here stops the page from
            // being created.
            Load_Data();
            Load_Data_Wire();
        }
    }
}
