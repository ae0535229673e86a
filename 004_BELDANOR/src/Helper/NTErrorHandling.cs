using System;
using System.Reflection;
using System.Linq;

namespace BELDANOR.Helper;

/// <summary>
/// The display name is held in a settable property so it can be changed while the program runs.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
sealed class DynamicDisplayNameAttribute : Attribute
{
    string displayName;

    public DynamicDisplayNameAttribute(string displayName)
    {
        this.DisplayName = displayName;
    }

    public string DisplayName
    {
        get { return displayName; }
        set { displayName = value; }
    }
}



public static class AttributeHelper
{
    /// <summary>
    /// Throws ArgumentException if the property is missing or lacks the attribute.
    /// </summary>
    public static void SetDisplayName(object obj, string propertyName, string displayName)
    {
        PropertyInfo prop = obj.GetType().GetProperty(propertyName);
        if (prop == null)
        {
            throw new ArgumentException($"Property '{propertyName}' not found on object of type '{obj.GetType().Name}'.");
        }

        // The change only takes effect if GetCustomAttributes hands back the same attribute
        // instance on later calls; reflection normally builds a new one each time.
        var attr = prop.GetCustomAttributes(typeof(DynamicDisplayNameAttribute), false).FirstOrDefault() as DynamicDisplayNameAttribute;
        if (attr == null)
        {
            throw new ArgumentException("Property '" + propertyName + "' does not have a DynamicDisplayNameAttribute.");
        }

        attr.DisplayName = displayName;
    }

    /// <summary>
    /// Falls back to the property name itself when the attribute is absent, but still throws when
    /// the property is missing.
    /// </summary>
    public static string GetDisplayName(object obj, string propertyName)
    {
        PropertyInfo prop = obj.GetType().GetProperty(propertyName);
        if (prop == null)
        {
            throw new ArgumentException($"Property '{propertyName}' not found on object of type '{obj.GetType().Name}'.");
        }

        var attr = prop.GetCustomAttributes(typeof(DynamicDisplayNameAttribute), false).FirstOrDefault() as DynamicDisplayNameAttribute;
        if (attr == null)
        {
            return propertyName;
        }

        return attr.DisplayName;
    }
}
