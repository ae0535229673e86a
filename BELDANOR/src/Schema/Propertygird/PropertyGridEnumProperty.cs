using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Propertygird
{
    /// <summary>
    /// Marks a property that is edited by picking one value out of a list. For enum properties
    /// the list holds the enum's values; other types get their choices from the editor template.
    /// </summary>
    public class PropertyGridEnumProperty
    {
        public static IEnumerable<object> GetValues(Type _type)
        {
            if (_type != null && _type.IsEnum)
            {
                return Enum.GetValues(_type).Cast<object>().ToList();
            }
            return new List<object>();
        }
    }
}
