/*
 * Lets a property's display name be changed at runtime. The property must carry
 * DynamicDisplayNameAttribute. SetDisplayName stores the new name, and GetDisplayName returns the
 * stored name first, then the attribute's own value, then the bare property name.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Collections.Concurrent;

namespace BELDANOR.Helper;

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
    /// Keyed by the property's declaring type and name, so a name set through one object applies to
    /// every object whose property resolves to that declaration; ConcurrentDictionary permits
    /// concurrent reads and writes.
    /// </summary>
    private static readonly ConcurrentDictionary<(Type, string), string> displayNames = new();
    public static void SetDisplayName(object obj, string propertyName, string displayName)
    {
        // Lookup is by exact, case-sensitive public property name, and a null obj throws
        // NullReferenceException before any check.
        PropertyInfo prop = obj.GetType().GetProperty(propertyName);
        if (prop == null)
        {
            throw new ArgumentException($"Property '{propertyName}' not found on object of type '{obj.GetType().Name}'.");
        }

        // Reflection normally builds a new attribute instance each time, so the new name is
        // also kept in a lookup that GetDisplayName reads.
        var attr = prop.GetCustomAttributes(typeof(DynamicDisplayNameAttribute), false).FirstOrDefault() as DynamicDisplayNameAttribute;
        if (attr == null)
        {
            throw new ArgumentException("Property '" + propertyName + "' does not have a DynamicDisplayNameAttribute.");
        }

        attr.DisplayName = displayName;
        displayNames[(prop.DeclaringType, prop.Name)] = displayName;
    }

    public static string GetDisplayName(object obj, string propertyName)
    {
        PropertyInfo prop = obj.GetType().GetProperty(propertyName);
        if (prop == null)
        {
            throw new ArgumentException($"Property '{propertyName}' not found on object of type '{obj.GetType().Name}'.");
        }

        var attr = prop.GetCustomAttributes(typeof(DynamicDisplayNameAttribute), false).FirstOrDefault() as DynamicDisplayNameAttribute;
        // Properties without the attribute are allowed here and report their own name, whereas
        // SetDisplayName throws for them.
        if (attr == null)
        {
            return propertyName;
        }

        if (displayNames.TryGetValue((prop.DeclaringType, prop.Name), out var storedName))
        {
            return storedName;
        }

        return attr.DisplayName;
    }
}
