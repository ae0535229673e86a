using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace BELDANOR.Project.Excel
{
    /// <summary>
    /// How the list rows (Excel*List, Evaluation*List) take in their values. A row's columns are
    /// its public string properties; the template of a list is an object of the same class whose
    /// column properties hold the target cell or text box key. Input copies every value of a
    /// reference (component, datapoint, wire ...) that the row has a column of the same name for.
    /// </summary>
    internal static class ListInput
    {
        /// <summary>
        /// Copies each readable value of source into the writable string property of target with
        /// the same name: numbers with two decimals ("0.00"), Guids, enums and the rest as text.
        /// A null source copies nothing.
        /// </summary>
        public static void Copy(object target, object source)
        {
            if (target == null || source == null)
                return;
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite || property.GetIndexParameters().Length > 0)
                    continue;
                PropertyInfo from = source.GetType().GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
                if (from == null || !from.CanRead || from.GetIndexParameters().Length > 0)
                    continue;
                property.SetValue(target, Text(from.GetValue(source)));
            }
        }

        public static string Text(object value)
        {
            switch (value)
            {
                case null: return "";
                case double d: return d.ToString("0.00", CultureInfo.InvariantCulture);
                case float f: return f.ToString("0.00", CultureInfo.InvariantCulture);
                case decimal m: return m.ToString("0.00", CultureInfo.InvariantCulture);
                case IFormattable formattable: return formattable.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        /// <summary>
        /// Sets the given string columns of target to "" (all string columns when none are named).
        /// </summary>
        public static void Clear(object target, params string[] names)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType == typeof(string) && property.CanWrite && (names.Length == 0 || names.Contains(property.Name)))
                    property.SetValue(target, "");
            }
        }

        /// <summary>
        /// Adds other's numeric columns to target's (both must read as numbers); a text column of
        /// target that is still empty takes other's text.
        /// </summary>
        public static void Merge(object target, object other, params string[] skip)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite || skip.Contains(property.Name))
                    continue;
                string a = (string)property.GetValue(target) ?? "";
                string b = (string)property.GetValue(other) ?? "";
                if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out double x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
                    property.SetValue(target, (x + y).ToString(CultureInfo.InvariantCulture));
                else if (a.Length == 0)
                    property.SetValue(target, b);
            }
        }

        /// <summary>
        /// Multiplies every numeric column of target by factor.
        /// </summary>
        public static void Scale(object target, int factor, params string[] skip)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite || skip.Contains(property.Name))
                    continue;
                if (double.TryParse((string)property.GetValue(target), NumberStyles.Float, CultureInfo.InvariantCulture, out double x))
                    property.SetValue(target, (x * factor).ToString(CultureInfo.InvariantCulture));
            }
        }

        public static string Json(object template)
        {
            return System.Text.Json.JsonSerializer.Serialize(template, template.GetType(), new System.Text.Json.JsonSerializerOptions { WriteIndented = true });
        }
    }
}
