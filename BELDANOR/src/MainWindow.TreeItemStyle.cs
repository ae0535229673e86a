/*
 * Builds the WPF style for project tree entries, which wires double-click and bring-into-view
 * requests on each styled entry to handlers in this MainWindow class.
 */
using Microsoft.Win32;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using Spire.Xls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace BELDANOR
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow, INotifyPropertyChanged, IDropTarget
    {

        //------------------------------------------------------------------------------------------
        // Style der Einträge im Projektbaum (Doppelklick und Sichtbarmachen)

        System.Windows.Style CreateProjektbaumItemStyle()
        {
            System.Windows.Style style = new System.Windows.Style();

            // An EventSetter attaches the handler to every element that uses this style, so each
            // tree entry reports its own double-click.
            style.Setters.Add(new EventSetter(Control.MouseDoubleClickEvent,
                new MouseButtonEventHandler(Docking_Projektbaum_Treeview_MouseDoubleClick)));

            // RequestBringIntoView is raised when an element asks to be scrolled into view.
            style.Setters.Add(new EventSetter(FrameworkElement.RequestBringIntoViewEvent,
                new RequestBringIntoViewEventHandler(Docking_Projektbaum_Treeview_RequestBringIntoView)));

            // A fresh Style is built on each call.
            return style;
        }
    }
}
