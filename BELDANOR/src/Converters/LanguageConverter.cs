namespace BELDANOR.Converters
{
    /// <summary>
    /// The static forms of the lookup, for code that calls LanguageConverter.ConvertInCode (and the
    /// grid helpers) without an instance. Each hands on to the instance ConvertInCode, the one
    /// place that reads the language resources.
    /// </summary>
    internal partial class LanguageConverter
    {
        private const string NotSupported = "LanguageNotSupported";

        public static string ConvertInCode(object value)
        {
            return new LanguageConverter().ConvertInCode(value.ToString());
        }

        /// <summary>
        /// Translates a property-grid category; a category without a resource keeps its name.
        /// </summary>
        public static string ConvertCategory(string category)
        {
            return Translate(category);
        }

        /// <summary>
        /// Translates a grid column header; a header without a resource keeps its text.
        /// </summary>
        public static string ConvertHeader(string header)
        {
            return Translate(header);
        }

        /// <summary>
        /// Translates a property's display name. A type (e.g. the ComponentType of a ComponentFx
        /// property) qualifies the label: the resource "Name_Type" is taken first where it exists.
        /// </summary>
        public static string ConvertDisplay(string displayName, string type = "")
        {
            if (!string.IsNullOrEmpty(type))
            {
                string typed = ConvertInCode(displayName + "_" + type);
                if (typed != NotSupported)
                    return typed;
            }
            return Translate(displayName);
        }

        private static string Translate(string key)
        {
            if (string.IsNullOrEmpty(key))
                return key;
            string text = ConvertInCode(key);
            return text == NotSupported ? key : text;
        }
    }

    /// <summary>
    /// The same grid helpers called on the text itself (e.Category.ConvertCategory() ...).
    /// </summary>
    internal static class LanguageConverterExtensions
    {
        public static string ConvertCategory(this string category)
        {
            return LanguageConverter.ConvertCategory(category);
        }

        public static string ConvertDisplay(this string displayName, string type = "")
        {
            return LanguageConverter.ConvertDisplay(displayName, type);
        }

        public static string ConvertHeader(this string header)
        {
            return LanguageConverter.ConvertHeader(header);
        }
    }
}
