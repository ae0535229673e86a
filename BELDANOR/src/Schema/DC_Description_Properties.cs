/*
 * Holds the description values of one schema element as properties that a property grid shows,
 * each under a localized display key and at the position set by its SortOrder. Every setter stores
 * a value only when it differs from the current one, then calls OnPropertyChanged with the
 * property's name, so bound views refresh once per real change. Three string properties share one
 * display key and editor template and differ only in sort order.
 */
using BELDANOR.DragDrop;
using BELDANOR.Propertygird;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Schema;

public class DC_Description_Properties : INotifyPropertyChanged
{
    private bool isLocked;

    [DisplayName("LANG.Locked")]
    [PropertyGridOptions(SortOrder = 6)]
    public bool IsLocked 
    { 
        get => isLocked;
        set
        {
            // Skipping equal values keeps a view that writes back the same value from raising the
            // event again.
            if (isLocked != value)
            {
                isLocked = value;
                OnPropertyChanged(nameof(IsLocked));
            }
        }
    }

    private double opacity;

    /// <summary>
    /// Editing goes to the template under the OpacityEditor key, and SortOrder 7 places the
    /// property between IsLocked (6) and Empty_01 (8).
    /// </summary>
    [PropertyGridOptions(PropertyType = typeof(PropertyGridEnumProperty), EditorDataTemplateResourceKey = "OpacityEditor", SortOrder = 7)]
    [DisplayName("LANG.Opacity")]
    public double Opacity
    {
        get => opacity;
        set
        {
            // With double's != operator, NaN never equals itself, so assigning NaN again raises
            // the event every time.
            if (opacity != value)
            {
                opacity = value;
                OnPropertyChanged(nameof(Opacity));
            }
        }
    }

    private string empty_01;

    /// <summary>
    /// The EmptyEditor entries at orders 8, 15 and 30 fall after Opacity, after Name and after the
    /// local-system fields.
    /// </summary>
    [DisplayName("LANG.Empty")]
    [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8)]
    public string Empty_01
    {
        get => empty_01;
        set
        {
            // String != compares text, so a different instance with the same characters raises
            // nothing, while a change from null to an empty string does raise the event.
            if (empty_01 != value)
            {
                empty_01 = value;
                OnPropertyChanged(nameof(Empty_01));
            }
        }
    }

    private string name; 
    
    [DisplayName("LANG.Name")]
    [PropertyGridOptions(SortOrder = 10)]
    public string Name
    {
        get => name; 
        set
        {
            if (name != value)
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
    }

    private string empty_02;

    [DisplayName("LANG.Empty")]
    [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 15)]
    public string Empty_02
    {
        get => empty_02;
        set
        {
            if (empty_02 != value)
            {
                empty_02 = value;
                OnPropertyChanged(nameof(Empty_02));
            }
        }
    }

    private string local_System_Key;

    /// <summary>
    /// Orders 23 to 25 keep the three local-system fields next to each other in the grid.
    /// </summary>
    [DisplayName("LANG.LocalSystem")]
    [PropertyGridOptions(SortOrder = 23)]
    public string Local_System_Key
    {
        get => local_System_Key;
        set
        {
            if (local_System_Key != value)
            {
                local_System_Key = value;
                OnPropertyChanged(nameof(Local_System_Key));
            }
        }
    }

    private string local_System_Name;

    [DisplayName("LANG.LocalSystemName")]
    [PropertyGridOptions(SortOrder = 24)]
    public string Local_System_Name
    {
        get => local_System_Name;
        set
        {
            if (local_System_Name != value)
            {
                local_System_Name = value;
                OnPropertyChanged(nameof(Local_System_Name));
            }
        }
    }

    private string local_System_Description;

    [DisplayName("LANG.LocalSystemDescription")]
    [PropertyGridOptions(SortOrder = 25)]
    public string Local_System_Description
    {
        get => local_System_Description;
        set
        {
            if (local_System_Description != value)
            {
                local_System_Description = value;
                OnPropertyChanged(nameof(Local_System_Description));
            }
        }
    }

    private string empty_04;

    [DisplayName("LANG.Empty")]
    [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 30)]
    public string Empty_04
    {
        get => empty_04;
        set
        {
            if (empty_04 != value)
            {
                empty_04 = value;
                OnPropertyChanged(nameof(Empty_04));
            }
        }
    }

    // Event, das bei Änderung eines Eigenschaftswertes ausgelöst wird
    public event PropertyChangedEventHandler PropertyChanged;

    // Methode zum Auslösen des Events
    protected void OnPropertyChanged(string name)
    {
        // When no handler is attached, the null-conditional call does nothing.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
