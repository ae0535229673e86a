using System;
using System.Reflection;

namespace BELDANOR.Helper
{
    public class PropertyChecker
    {
        /// <summary>
        /// Only public instance properties count; an ambiguous name makes GetProperty throw
        /// AmbiguousMatchException.
        /// </summary>
        public static bool HasProperty(Type type, string propertyName)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Property name cannot be null or empty", nameof(propertyName));
            }

            // Get the property information for the specified property name
            PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);

            return propertyInfo != null;
        }
    }
}
