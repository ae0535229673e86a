using System;
using System.Reflection;

namespace BELDANOR.Helper
{
    public class PropertySetter
    {
        /// <summary>
        /// Sets a public instance property through its setter, so the object raises its own
        /// PropertyChanged as if the grid had set it. Callers check the name first with
        /// PropertyChecker.HasProperty; a value of another type makes SetValue throw.
        /// </summary>
        public static void SetPropertyDirectly(object target, string propertyName, object value)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            propertyInfo?.SetValue(target, value);
        }
    }
}
