/*
 * Builds the dropdown value cache and handles the toolbar buttons of the main window. Load_Drop
 * puts a new cache object in G_DropCache.G and gives it an empty list for every field. It then
 * fills those lists from the XML file Dropdown.config, read from the server resource folder if the
 * file is there and from the local folder if not. The toolbar handlers open dialogs, switch the
 * application theme and language, and store the chosen theme and language as registry values under
 * the current user. Load_Drop must run before any code reads the cached lists, because it replaces
 * the whole cache.
 */
using AvalonDock.Controls;
using AvalonDock.Layout;
using AvalonDock.Utilities;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Pops;
using BELDANOR.Propertygrid;
using Spire.Doc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR;

public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
{
    /// <summary>
    /// Rebuilds the dropdown cache from scratch, so calling it again discards all earlier values
    /// instead of appending to them. Any exception while reading the file ends loading silently.
    /// Lists filled before the failure keep their values and every later list stays empty, so a bad
    /// entry late in the file still leaves the earlier dropdowns usable.
    /// </summary>
    private void Load_Drop()
    {
        // The cache is replaced first and every list is created before the file is read, because
        // the loops below only call Add. If one of these assignments were dropped, its first Add
        // would throw, and the catch would stop loading for every section after it.
        G_DropCache.G = new DropCache();
        G_DropCache.G.Component_Key = new List<string>();
        G_DropCache.G.Component_Function = new List<string>();
        G_DropCache.G.Component_Installation = new List<string>();
        G_DropCache.G.Component_FunctionPlace = new List<string>();
        G_DropCache.G.Component_TechnicalSpecification = new List<string>();
        G_DropCache.G.Component_Level = new List<string>();
        G_DropCache.G.Component_Room = new List<string>();
        G_DropCache.G.Component_Segment = new List<string>();
        G_DropCache.G.Component_Engraved = new List<string>();
        G_DropCache.G.Component_Mark = new List<string>();
        G_DropCache.G.Component_Symbol = new List<string>();
        G_DropCache.G.Datapoint_Key = new List<string>();
        G_DropCache.G.Datapoint_Function = new List<string>();
        G_DropCache.G.Datapoint_FunctionShort = new List<string>();
        G_DropCache.G.Datapoint_FunctionLong = new List<string>();
        G_DropCache.G.Datapoint_Signal = new List<string>();

        // The nine name lists (three groups, each with Project, Local and Server) are only created
        // here and are not filled from Dropdown.config. The numeric selector that follows is reset
        // to 0 with them.
        G_DropCache.G.Datapoint_Function_Name_2005_Project = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2005_Local = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2005_Server = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2005BW_Project = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2005BW_Local = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2005BW_Server = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2021_Project = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2021_Local = new List<string>();
        G_DropCache.G.Datapoint_Function_Name_2021_Server = new List<string>();
        G_DropCache.G.Datapoint_Function_2005_2005BW_2021 = 0;

        G_DropCache.G.Datapoint_FunctionNote = new List<string>();
        G_DropCache.G.Datapoint_Note = new List<string>();
        G_DropCache.G.Datapoint_Comment = new List<string>();
        G_DropCache.G.Datapoint_Mark = new List<string>();
        G_DropCache.G.Datapoint_Communication = new List<DropCommunicationCache>();
        G_DropCache.G.Wire_Key = new List<string>();
        G_DropCache.G.Wire_Function = new List<string>();
        G_DropCache.G.Wire_Type = new List<string>();
        G_DropCache.G.Wire_Gauge = new List<string>();
        G_DropCache.G.Wire_Startpoint = new List<string>();
        G_DropCache.G.Wire_Voltage = new List<string>();
        G_DropCache.G.Wire_Mark = new List<string>();
        G_DropCache.G.Wire_Note = new List<string>();
        G_DropCache.G.Wire_Comment = new List<string>();
        G_DropCache.G.Interface_Key = new List<string>();
        G_DropCache.G.Interface_Type = new List<string>();
        G_DropCache.G.Interface_Alias = new List<string>();
        G_DropCache.G.Interface_Protocol = new List<string>();
        G_DropCache.G.Interface_Address = new List<string>();
        G_DropCache.G.Interface_HardwareAddress = new List<string>();
        G_DropCache.G.Interface_Gateway = new List<string>();
        G_DropCache.G.Interface_Domainnamesystem = new List<string>();
        G_DropCache.G.Interface_Subnetmask = new List<string>();
        G_DropCache.G.Interface_Ports = new List<string>();
        G_DropCache.G.Interface_Options = new List<string>();
        G_DropCache.G.Interface_Tag = new List<string>();
        G_DropCache.G.Interface_Group = new List<string>();
        G_DropCache.G.Interface_Login = new List<string>();
        G_DropCache.G.Interface_Comment = new List<string>();
        G_DropCache.G.Interface_Note = new List<string>();
        G_DropCache.G.Interface_Mark = new List<string>();

        G_DropCache.G.Article_Group = new List<string>();
        G_DropCache.G.Article_Unit = new List<string>();
        G_DropCache.G.Article_Manufacturer_Long = new List<string>();
        G_DropCache.G.Article_Manufacturer_Short = new List<string>();
        G_DropCache.G.Article_Supplier = new List<string>();
        G_DropCache.G.Article_Tender_Type = new List<string>();
        G_DropCache.G.Article_Tender_Group = new List<string>();
        G_DropCache.G.Article_File_Function = new List<string>();
        G_DropCache.G.Article_Note = new List<string>();
        G_DropCache.G.Article_Comment = new List<string>();
        G_DropCache.G.Article_Mark = new List<string>();
        G_DropCache.G.Article_Fx = new List<DropFxCache>();
        G_DropCache.G.IO_Key = new List<string>();
        G_DropCache.G.IO_Function = new List<string>();
        G_DropCache.G.IO_Type = new List<string>();
        G_DropCache.G.IO_Note = new List<string>();
        G_DropCache.G.IO_Comment = new List<string>();
        G_DropCache.G.Mark_Style = new List<DropMarkStyleCache>();
        // These two calls run after the new cache and its lists exist and before the XML is read,
        // so anything they write goes into the new cache and is not wiped by the reset above.
        if_functionlist.Set_Local_Data();
        if_functionlist.Set_Server_Data();



        try
        {
            XElement xML_DROPDOWN;
            // The server copy takes priority. The local copy is loaded only when no file exists at
            // the server path, and XElement.Load throws if the local file is missing too, which
            // ends up in the catch.
            if (File.Exists(G_Settings.G.Pfad_ResourcenXServer+@"\System\Dropdown.config"))
            {
                xML_DROPDOWN = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + @"\System\Dropdown.config");
            }
            else
            {
                xML_DROPDOWN = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Dropdown.config");
            }
            
            if (xML_DROPDOWN == null)
            {
                return;
            }

            // Each child element's text becomes one dropdown entry, in file order, and duplicates
            // are kept. Element("Component") is not null-checked, so a file without this section
            // throws here and leaves every list from here on empty.
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Key"))
            {
                G_DropCache.G.Component_Key.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Function"))
            {
                G_DropCache.G.Component_Function.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Installation"))
            {
                G_DropCache.G.Component_Installation.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("FunctionPlace"))
            {
                G_DropCache.G.Component_FunctionPlace.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Symbol"))
            {
                G_DropCache.G.Component_Symbol.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("TechnicalSpecification"))
            {
                G_DropCache.G.Component_TechnicalSpecification.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Level"))
            {
                G_DropCache.G.Component_Level.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Room"))
            {
                G_DropCache.G.Component_Room.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Segment"))
            {
                G_DropCache.G.Component_Segment.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Engraved"))
            {
                G_DropCache.G.Component_Engraved.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Component").Elements("Mark"))
            {
                G_DropCache.G.Component_Mark.Add(component.Value);
            }
            // The Datapoint, Wire, Article and IO sections are read without a null check in the
            // same way, so each of them has to be present for the sections after it to load.
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("Key"))
            {
                G_DropCache.G.Datapoint_Key.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("Function"))
            {
                G_DropCache.G.Datapoint_Function.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("FunctionShort"))
            {
                G_DropCache.G.Datapoint_FunctionShort.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("FunctionLong"))
            {
                G_DropCache.G.Datapoint_FunctionLong.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("Signal"))
            {
                G_DropCache.G.Datapoint_Signal.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("FunctionNote"))
            {
                G_DropCache.G.Datapoint_FunctionNote.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("Note"))
            {
                G_DropCache.G.Datapoint_Note.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("Comment"))
            {
                G_DropCache.G.Datapoint_Comment.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("Mark"))
            {
                G_DropCache.G.Datapoint_Mark.Add(component.Value);
            }
            // Communication entries come from attributes, not element text. A missing Color, Name
            // or Function attribute makes Attribute return null, and .Value then throws. Color
            // goes through ColorConverter.ConvertFromString, which accepts a named colour or a hex
            // string; for example "#FF0000" gives A=255, R=255, G=0, B=0, and an unparsable string
            // also aborts the load.
            foreach (XElement component in xML_DROPDOWN.Element("Datapoint").Elements("Communication"))
            {
                DropCommunicationCache communication = new DropCommunicationCache();
                communication.Color = (Color)ColorConverter.ConvertFromString(component.Attribute("Color").Value);
                communication.Name = component.Attribute("Name").Value;
                communication.Function = component.Attribute("Function").Value;
                G_DropCache.G.Datapoint_Communication.Add(communication);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Key"))
            {
                G_DropCache.G.Wire_Key.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Function"))
            {
                G_DropCache.G.Wire_Function.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Type"))
            {
                G_DropCache.G.Wire_Type.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Gauge"))
            {
                G_DropCache.G.Wire_Gauge.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Startpoint"))
            {
                G_DropCache.G.Wire_Startpoint.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Voltage"))
            {
                G_DropCache.G.Wire_Voltage.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Mark"))
            {
                G_DropCache.G.Wire_Mark.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Note"))
            {
                G_DropCache.G.Wire_Note.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Wire").Elements("Comment"))
            {
                G_DropCache.G.Wire_Comment.Add(component.Value);
            }


            // The Interface section is optional. When it is absent its lists stay empty and
            // loading continues with Article.
            if (xML_DROPDOWN.Element("Interface") != null)
            {
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Key"))
                {
                    G_DropCache.G.Interface_Key.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Type"))
                {
                    G_DropCache.G.Interface_Type.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Alias"))
                {
                    G_DropCache.G.Interface_Alias.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Protocol"))
                {
                    G_DropCache.G.Interface_Protocol.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Address"))
                {
                    G_DropCache.G.Interface_Address.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("HardwareAddress"))
                {
                    G_DropCache.G.Interface_HardwareAddress.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Gateway"))
                {
                    G_DropCache.G.Interface_Gateway.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Domainnamesystem"))
                {
                    G_DropCache.G.Interface_Domainnamesystem.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Subnetmask"))
                {
                    G_DropCache.G.Interface_Subnetmask.Add(component.Value);
                }
                // Group is read before Tag here, which is a different order from the list creation
                // above. This does not matter, because each element name fills only its own list.
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Group"))
                {
                    G_DropCache.G.Interface_Group.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Tag"))
                {
                    G_DropCache.G.Interface_Tag.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Ports"))
                {
                    G_DropCache.G.Interface_Ports.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Options"))
                {
                    G_DropCache.G.Interface_Options.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Login"))
                {
                    G_DropCache.G.Interface_Login.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Mark"))
                {
                    G_DropCache.G.Interface_Mark.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Note"))
                {
                    G_DropCache.G.Interface_Note.Add(component.Value);
                }
                foreach (XElement component in xML_DROPDOWN.Element("Interface").Elements("Comment"))
                {
                    G_DropCache.G.Interface_Comment.Add(component.Value);
                }
            }

            // Article values are read the same way as Component values, one entry per child
            // element, in file order.
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Group"))
            {
                G_DropCache.G.Article_Group.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Unit"))
            {
                G_DropCache.G.Article_Unit.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Manufacturer_Long"))
            {
                G_DropCache.G.Article_Manufacturer_Long.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Manufacturer_Short"))
            {
                G_DropCache.G.Article_Manufacturer_Short.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Supplier"))
            {
                G_DropCache.G.Article_Supplier.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Tender_Type"))
            {
                G_DropCache.G.Article_Tender_Type.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Tender_Group"))
            {
                G_DropCache.G.Article_Tender_Group.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("File_Function"))
            {
                G_DropCache.G.Article_File_Function.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Note"))
            {
                G_DropCache.G.Article_Note.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Comment"))
            {
                G_DropCache.G.Article_Comment.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("Mark"))
            {
                G_DropCache.G.Article_Mark.Add(component.Value);
            }
            // Each FX element needs a Group attribute and all fifteen attributes FX1 to FX15. If
            // any one of them is missing, .Value on the null attribute throws and the remaining FX
            // rows, IO and Mark styles are not loaded.
            foreach (XElement component in xML_DROPDOWN.Element("Article").Elements("FX"))
            {
                G_DropCache.G.Article_Fx.Add(new DropFxCache
                {
                    Group = component.Attribute("Group").Value,
                    FX1 = component.Attribute("FX1").Value,
                    FX2 = component.Attribute("FX2").Value,
                    FX3 = component.Attribute("FX3").Value,
                    FX4 = component.Attribute("FX4").Value,
                    FX5 = component.Attribute("FX5").Value,
                    FX6 = component.Attribute("FX6").Value,
                    FX7 = component.Attribute("FX7").Value,
                    FX8 = component.Attribute("FX8").Value,
                    FX9 = component.Attribute("FX9").Value,
                    FX10 = component.Attribute("FX10").Value,
                    FX11 = component.Attribute("FX11").Value,
                    FX12 = component.Attribute("FX12").Value,
                    FX13 = component.Attribute("FX13").Value,
                    FX14 = component.Attribute("FX14").Value,
                    FX15 = component.Attribute("FX15").Value
                });
            }
            // The IO lists are filled after Article, so a failure in the FX rows above leaves them
            // empty.
            foreach (XElement component in xML_DROPDOWN.Element("IO").Elements("Key"))
            {
                G_DropCache.G.IO_Key.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("IO").Elements("Function"))
            {
                G_DropCache.G.IO_Function.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("IO").Elements("Type"))
            {
                G_DropCache.G.IO_Type.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("IO").Elements("Note"))
            {
                G_DropCache.G.IO_Note.Add(component.Value);
            }
            foreach (XElement component in xML_DROPDOWN.Element("IO").Elements("Comment"))
            {
                G_DropCache.G.IO_Comment.Add(component.Value);
            }
            // The Mark section is optional, like Interface. Each Style element needs Name and
            // Style as text, plus Fill, Stroke, Excel_Fill and Excel_Stroke as colour strings
            // parsed like the Communication colour, so a missing or unparsable colour stops the
            // loop at that style.
            if (xML_DROPDOWN.Element("Mark") != null)
            {
                foreach (XElement component in xML_DROPDOWN.Element("Mark").Elements("Style"))
                {
                    G_DropCache.G.Mark_Style.Add(new DropMarkStyleCache
                    {
                        Name = component.Attribute("Name").Value,
                        Fill = (Color)ColorConverter.ConvertFromString(component.Attribute("Fill").Value),
                        Stroke = (Color)ColorConverter.ConvertFromString(component.Attribute("Stroke").Value),
                        Excel_Fill = (Color)ColorConverter.ConvertFromString(component.Attribute("Excel_Fill").Value),
                        Excel_Stroke = (Color)ColorConverter.ConvertFromString(component.Attribute("Excel_Stroke").Value),
                        Style = component.Attribute("Style").Value,
                    });
                }
            }

        }
        catch
        {
        }
    }
   
    /// <summary>
    /// ShowDialog blocks until the settings dialog closes. Settings and licence are reloaded only
    /// after that, each time the button is clicked, whether or not anything was changed.
    /// </summary>
    private void Bar_Btn_Settings_Click(object sender, RoutedEventArgs e)
    {
        Pop_Settings pop = new Pop_Settings();
        pop.ShowDialog();
        Load_Settings();
        Load_Lic();

    }

    /// <summary>
    /// Opens the button's own context menu as a dropdown, placed against the clicked button. The
    /// cast with as assumes the sender is a Button; any other sender would make the next line
    /// throw.
    /// </summary>
    private void Bar_Btn_Tools_Click(object sender, RoutedEventArgs e)
    {
        Button button = sender as Button;
        ContextMenu menu = button.ContextMenu;
        menu.PlacementTarget = button;
        menu.IsOpen = true;
        // Marking the event handled stops the routed click from bubbling further up the element
        // tree after the menu is opened.
        e.Handled = true;
    }
    /// <summary>
    /// Checks whether the Windows identity of the running process is in the built-in Administrators
    /// role. Under User Account Control an unelevated process gets false even for an administrator
    /// account, because the check uses the current token.
    /// </summary>
    public static bool IsAdministrator()
    {
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        WindowsPrincipal principal = new WindowsPrincipal(identity);

        return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// Toggles between the light and dark theme for the whole application based on the ThemeLight
    /// flag, then updates the flag and the button icon. The icon is a moon while the light theme is
    /// active and a sun while the dark theme is active.
    /// </summary>
    private void Bar_Btn_DarkLight_Click(object sender, RoutedEventArgs e)
    {
        if (!ThemeLight)
        {
            ControlzEx.Theming.ThemeManager.Current.ChangeTheme(System.Windows.Application.Current, "Light.Accent1", false);
            ThemeLight = true;
            Bar_Btn_DarkLight_Icon.Kind = MahApps.Metro.IconPacks.PackIconModernKind.MoonFull;
        }
        else
        {
            ControlzEx.Theming.ThemeManager.Current.ChangeTheme(System.Windows.Application.Current, "Dark.Accent1", false);
            ThemeLight = false;
            Bar_Btn_DarkLight_Icon.Kind = MahApps.Metro.IconPacks.PackIconModernKind.Sun;
        }
        // Saves the new theme as "Light" or "Dark" under the Theme value. The subkey is opened
        // writable in the 64-bit view and created when it does not exist yet. Any registry failure
        // is ignored, so the theme still changes for this session but is not stored.
        try
        {
            var registry = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            var key = registry.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Values", true);

            if (key == null)
            {
                key = registry.CreateSubKey(@"Software\WOW6432Node\Nuance\Temp\Values");
            }
            key.SetValue("Theme",ThemeLight ?  "Light" : "Dark");
        }
        catch
        {
        }
    }
    /// <summary>
    /// Switches the UI language by merging a language resource dictionary into the application
    /// resources. It then sets the dock pane titles from code and stores the choice in the
    /// registry.
    /// </summary>
    private void Bar_Btn_Language_Click(object sender, RoutedEventArgs e)
    {
        ResourceDictionary resourceDictionary = new ResourceDictionary();
        // The text of the language box decides which file to load and is flipped to the new
        // language. ENG loads DE.xaml and shows "DE", DE loads ENG.xaml and shows "ENG". Any other
        // text loads DE.xaml but leaves the text unchanged, so the next click takes the default
        // branch again.
        switch (Bar_Tb_Language.Text)
        {
            case "ENG":
                resourceDictionary.Source = new Uri(@"..\Languages\DE.xaml", UriKind.Relative);
                Bar_Tb_Language.Text = "DE";
                break;
            case "DE":
                resourceDictionary.Source = new Uri(@"..\Languages\ENG.xaml", UriKind.Relative);
                Bar_Tb_Language.Text = "ENG";
                break;
            default:
                resourceDictionary.Source = new Uri(@"..\Languages\DE.xaml", UriKind.Relative);
                break;
        }
        // A new dictionary is added on every click and the old ones stay merged. WPF resolves keys
        // from the most recently added merged dictionary first, so the newest language wins.
        System.Windows.Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);


        // The titles are looked up only after the merge above, so the converter reads the newly
        // added language strings. Moving these lines above the Add would show the previous
        // language.
        Docking_Projektbaum.Title =  if_languageConverter.ConvertInCode("LANG.ProjectTree");
        Docking_Artikeldatenbank.Title = if_languageConverter.ConvertInCode("LANG.ArticleDatabase");
        Docking_Dictionary.Title = if_languageConverter.ConvertInCode("LANG.Dictionary");
        Docking_Funktionsliste.Title = if_languageConverter.ConvertInCode("LANG.FunctionList");
        Docking_InfoGrid.Title = if_languageConverter.ConvertInCode("LANG.Evaluate");
        Docking_Bibliothek.Title = if_languageConverter.ConvertInCode("LANG.Library");
        Docking_Treeview.Title = if_languageConverter.ConvertInCode("LANG.Elements");
        Docking_Eigenschaften.Title = if_languageConverter.ConvertInCode("LANG.Properties");
        // Stores the language text now shown in the box, such as "DE" or "ENG", under the Language
        // value in the same subkey the theme uses. The subkey is created when it does not exist,
        // and failures are ignored so the switch still applies for the session.
        try
        {
            var registry = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser,RegistryView.Registry64);
            var key = registry.OpenSubKey(@"Software\WOW6432Node\Nuance\Temp\Values",true);

            if (key == null)
            {
                key = registry.CreateSubKey(@"Software\WOW6432Node\Nuance\Temp\Values");
            }
            key.SetValue("Language", Bar_Tb_Language.Text);
        }
        catch
        {

        }

        
    }

    /// <summary>
    /// Opens the sticker dialog modally. The handler returns only after the dialog closes and does
    /// nothing with its result.
    /// </summary>
    private void Btn_Tool_Aufkleber_Click(object sender, RoutedEventArgs e)
    {
        Pop_Sticker pop_sticker= new Pop_Sticker();
        pop_sticker.ShowDialog();
    }

    /// <summary>
    /// Opens the export template dialog modally. Nothing is reloaded afterwards.
    /// </summary>
    private void Btn_Tool_Export_Templates_Click(object sender, RoutedEventArgs e)
    {
        Pop_Export_Templates pop = new Pop_Export_Templates();
        pop.ShowDialog();
    }

    /// <summary>
    /// Opens the evaluation template dialog modally. Nothing is reloaded afterwards.
    /// </summary>
    private void Btn_Tool_Evaluation_Templates_Click(object sender, RoutedEventArgs e)
    {
        Pop_Evaluation_Templates pop= new Pop_Evaluation_Templates();
        pop.ShowDialog();
    }
}
