/*
 * Loads startup settings for the main window. It reads the search key lists from the project's
 * BA-Key.config XML file into the shared key cache, the theme and UI language from a per-user
 * registry key, and the function-list selection flags for the project drop data. The methods
 * return nothing; they write into the objects reached through G_KeyCache.G and G_DropCache.G or
 * into window fields and controls. The key and drop loaders first replace their target lists with
 * new empty ones, so calling them again discards earlier results. Failures in the key and theme
 * loaders are swallowed by empty catch blocks, which keeps whatever state was built before the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using AvalonDock.Layout;
using ControlzEx.Theming;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Spire.Pdf;

namespace BELDANOR
{
    public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Schlüssel zur späteren genauen Suche.
        /// </summary>
        private void Load_Keys()
        {
            // A fresh KeyCache and a new empty list for every category are created before the file
            // is read. If loading fails, the cache therefore holds empty lists, or lists filled up
            // to the failing element, rather than nothing at all.
            G_KeyCache.G = new KeyCache();
            G_KeyCache.G.ASP_KEY = new List<KeyPart>();
            G_KeyCache.G.ASP_PAGE_KEY = new List<KeyPart>();
            G_KeyCache.G.SYSTEM_KEY = new List<KeyPart>();
            G_KeyCache.G.SYSTEM_PAGE_KEY = new List<KeyPart>();
            G_KeyCache.G.COMPONENT_KEY = new List<KeyPart>();
            G_KeyCache.G.COMPONENT_PAGE_KEY = new List<KeyPart>();
            G_KeyCache.G.COMPONENT_LABEL_KEY = new List<KeyPart>();
            G_KeyCache.G.COMPONENT_SYMBOL_KEY = new List<KeyPart>();
            G_KeyCache.G.COMPONENT_SYMBOL_PRECENT_KEY = new List<KeyPart>();
            G_KeyCache.G.DATAPOINT_KEY = new List<KeyPart>();
            G_KeyCache.G.DATAPOINT_PAGE_KEY = new List<KeyPart>();
            G_KeyCache.G.DATAPOINT_LABEL_KEY = new List<KeyPart>();
            G_KeyCache.G.WIRE_KEY = new List<KeyPart>();
            G_KeyCache.G.WIRE_PAGE_KEY = new List<KeyPart>();
            G_KeyCache.G.INTERFACE_KEY = new List<KeyPart>();

            // Any exception below, such as a missing file, malformed XML or a missing attribute,
            // ends the whole load silently in the empty catch at the end of the method.
            try
            {
                // The file is located by appending the fixed relative path to the project path
                // held in G_ProjectCache.G.Path, so that path must be set before this method runs.
                XElement If_Load = XElement.Load(G_ProjectCache.G.Path + @"\XFilesProject\BA-Key.config");
                if (If_Load == null)
                {
                    return;
                }

                // Each element name selects one cache list, and only direct children of the root
                // are read. Each KeyPart takes the Name, Description and Icon attributes, which
                // every element must carry: a missing one makes .Value throw and stops all
                // categories that come later in this sequence.
                foreach (XElement Element in If_Load.Elements("ASP_KEY"))
                {
                    G_KeyCache.G.ASP_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                // Page keys are read the same way as the plain keys above, but into a separate
                // list.
                foreach (XElement Element in If_Load.Elements("ASP_PAGE_KEY"))
                {
                    G_KeyCache.G.ASP_PAGE_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("SYSTEM_KEY"))
                {
                    G_KeyCache.G.SYSTEM_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("SYSTEM_PAGE_KEY"))
                {
                    G_KeyCache.G.SYSTEM_PAGE_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                // The component categories come in four forms: plain, page, label and symbol keys.
                // Each is read into its own list.
                foreach (XElement Element in If_Load.Elements("COMPONENT_KEY"))
                {
                    G_KeyCache.G.COMPONENT_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("COMPONENT_PAGE_KEY"))
                {
                    G_KeyCache.G.COMPONENT_PAGE_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("COMPONENT_LABEL_KEY"))
                {
                    G_KeyCache.G.COMPONENT_LABEL_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("COMPONENT_SYMBOL_KEY"))
                {
                    G_KeyCache.G.COMPONENT_SYMBOL_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }


                // The percent symbol list has a fallback. If the file has no
                // COMPONENT_SYMBOL_PRECENT_KEY elements, the COMPONENT_SYMBOL_KEY elements are
                // read a second time into it. For example, a file with three symbol keys and no
                // percent keys yields three entries in both lists, built as separate KeyPart
                // objects with equal values.
                if (If_Load.Elements("COMPONENT_SYMBOL_PRECENT_KEY").Count() > 0)
                {
                    foreach (XElement Element in If_Load.Elements("COMPONENT_SYMBOL_PRECENT_KEY"))
                    {
                        G_KeyCache.G.COMPONENT_SYMBOL_PRECENT_KEY.Add(new KeyPart
                        {
                            Name = Element.Attribute("Name").Value,
                            Description = Element.Attribute("Description").Value,
                            Icon = Element.Attribute("Icon").Value
                        });
                    }

                }
                else
                {
                    foreach (XElement Element in If_Load.Elements("COMPONENT_SYMBOL_KEY"))
                    {
                        G_KeyCache.G.COMPONENT_SYMBOL_PRECENT_KEY.Add(new KeyPart
                        {
                            Name = Element.Attribute("Name").Value,
                            Description = Element.Attribute("Description").Value,
                            Icon = Element.Attribute("Icon").Value
                        });
                    }
                }
                
                // Datapoint and wire keys follow the same attribute pattern. There is no fallback
                // for them, so an absent category leaves its list empty.
                foreach (XElement Element in If_Load.Elements("DATAPOINT_KEY"))
                {
                    G_KeyCache.G.DATAPOINT_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("DATAPOINT_PAGE_KEY"))
                {
                    G_KeyCache.G.DATAPOINT_PAGE_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("DATAPOINT_LABEL_KEY"))
                {
                    G_KeyCache.G.DATAPOINT_LABEL_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("WIRE_KEY"))
                {
                    G_KeyCache.G.WIRE_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }

                foreach (XElement Element in If_Load.Elements("WIRE_PAGE_KEY"))
                {
                    G_KeyCache.G.WIRE_PAGE_KEY.Add(new KeyPart
                    {
                        Name = Element.Attribute("Name").Value,
                        Description = Element.Attribute("Description").Value,
                        Icon = Element.Attribute("Icon").Value
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Soll Theme und Sprache für das Programm zur Verfügung stellen.
        /// </summary>
        private void Load_Theme_Language()
        {
            try
            {
                // The theme and language are read from a fixed key under HKEY_CURRENT_USER. If the
                // key is absent, both settings keep their current values: ThemeLight as it was,
                // and the language text box as it was.
                using (RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Values"))
                {
                    if (Key != null)
                    {
                        object Theme = Key.GetValue("Theme");
                        if (Theme != null)
                        {
                            // Only the exact string "Light" selects the light theme; any other
                            // stored value, including a different casing, selects dark.
                            ThemeLight = Theme.ToString() == "Light" ? true : false;
                        }

                        object Language = Key.GetValue("Language");
                        if (Language != null)
                        {
                            // The language code is staged in the toolbar text box, and the switch
                            // below reads it back from there.
                            this.Bar_Tb_Language.Text = Language.ToString();
                        }
                    }
                }

                ResourceDictionary Res = new();
                // The switch maps the staged code to a language dictionary and writes the
                // normalized code back to the text box. "DE" and "ENG" are kept as they are;
                // anything else, for example "FR" or an empty box, falls back to the German
                // dictionary and shows "DE".
                switch (this.Bar_Tb_Language.Text)
                {
                    case "DE":
                        Res.Source = new Uri(@"..\Languages\DE.xaml", UriKind.Relative);
                        this.Bar_Tb_Language.Text = "DE";
                        break;
                    case "ENG":
                        Res.Source = new Uri(@"..\Languages\ENG.xaml", UriKind.Relative);
                        this.Bar_Tb_Language.Text = "ENG";
                        break;
                    default:
                        Res.Source = new Uri(@"..\Languages\DE.xaml", UriKind.Relative);
                        this.Bar_Tb_Language.Text = "DE";
                        break;
                }
                // The chosen dictionary is merged into the application resources, so resource
                // lookups across the app see its entries.
                Application.Current.Resources.MergedDictionaries.Add(Res);

                // Each dock panel title is fetched by its LANG.* key through the language
                // converter. This happens after the dictionary has been merged.
                Docking_Projektbaum.Title = if_languageConverter.ConvertInCode("LANG.ProjectTree");
                Docking_Artikeldatenbank.Title = if_languageConverter.ConvertInCode("LANG.ArticleDatabase");
                Docking_Dictionary.Title = if_languageConverter.ConvertInCode("LANG.Dictionary");
                Docking_Funktionsliste.Title = if_languageConverter.ConvertInCode("LANG.FunctionList");
                Docking_InfoGrid.Title = if_languageConverter.ConvertInCode("LANG.Evaluate");
                Docking_Bibliothek.Title = if_languageConverter.ConvertInCode("LANG.Library");
                Docking_Treeview.Title = if_languageConverter.ConvertInCode("LANG.Elements");
                Docking_Eigenschaften.Title = if_languageConverter.ConvertInCode("LANG.Properties");

                // Light Theme.
                if (ThemeLight)
                {
                    // The theme is applied to the whole application through ControlzEx's
                    // ThemeManager. The toolbar toggle icon is set to a fixed icon-pack value that
                    // matches the active mode.
                    ThemeManager.Current.ChangeTheme(Application.Current, "Light.Accent1", false);
                    ThemeLight = true;
                    this.Bar_Btn_DarkLight_Icon.Kind = (PackIconModernKind)665;
                }

                // Dark Theme.
                else
                {
                    // Dark is the branch taken whenever ThemeLight is false, including when the
                    // registry held no theme value and the field was never set to true.
                    ThemeManager.Current.ChangeTheme(Application.Current, "Dark.Accent1", false);
                    ThemeLight = false;
                    this.Bar_Btn_DarkLight_Icon.Kind = (PackIconModernKind)1242;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prepares the project side of the function list. It clears the three project name lists,
        /// sets exactly one format flag from the selected function-list format, and then hands over
        /// to if_functionlist.
        /// </summary>
        private void Load_Drop_Project()
        {
            // All three name lists are replaced with empty ones on every call, so names from an
            // earlier project do not carry over.
            G_DropCache.G.Datapoint_Function_Name_2005_Project = new List<string>();
            G_DropCache.G.Datapoint_Function_Name_2005BW_Project = new List<string>();
            G_DropCache.G.Datapoint_Function_Name_2021_Project = new List<string>();

            // All flags are cleared first so that at most one of them ends up true after the
            // checks below.
            func_FList_2005 = false;
            func_FList_2021 = false;
            func_FList_2005BW = false;

            // The selector maps 0 to the 2005 list, 1 to 2005BW and 2 to 2021; for example, a
            // value of 1 sets only func_FList_2005BW. Any other value leaves all three flags
            // false.
            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 0)
            {
                func_FList_2005 = true;
            }

            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 1)
            {
                func_FList_2005BW = true;
            }

            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 2)
            {
                func_FList_2021 = true;
            }

            // This call is made after the lists and flags are reset, so it sees the freshly
            // cleared state.
            if_functionlist.Set_Project_Data();
        }
    }
}
