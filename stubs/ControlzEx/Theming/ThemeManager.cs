// Stand-in for ControlzEx.Theming's ThemeManager: themes are resource dictionaries registered
// under a name ("Light.Accent1", "Dark.Accent1"); ChangeTheme swaps the merged dictionary of the
// current theme in the application's resources for the named one.
using System;
using System.Collections.Generic;
using System.Windows;

namespace ControlzEx.Theming
{
    public class ThemeManager
    {
        private readonly Dictionary<string, ResourceDictionary> themes = new Dictionary<string, ResourceDictionary>(StringComparer.OrdinalIgnoreCase);

        public static ThemeManager Current { get; } = new ThemeManager();

        /// <summary>
        /// Registers a theme; a later registration under the same name replaces the earlier one.
        /// </summary>
        public void AddTheme(string name, ResourceDictionary resources)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A theme needs a name.", nameof(name));
            }
            themes[name] = resources ?? throw new ArgumentNullException(nameof(resources));
        }

        /// <summary>
        /// Replaces the application's current theme dictionary with the named theme. Throws for a
        /// name that was never registered. This stand-in has no high-contrast variants.
        /// </summary>
        public void ChangeTheme(Application app, string themeName, bool highContrast)
        {
            if (app == null)
            {
                throw new ArgumentNullException(nameof(app));
            }
            if (themeName == null || !themes.TryGetValue(themeName, out var theme))
            {
                throw new ArgumentException($"No theme named \"{themeName}\" is registered.", nameof(themeName));
            }

            var merged = app.Resources.MergedDictionaries;
            foreach (var registered in themes.Values)
            {
                if (!ReferenceEquals(registered, theme))
                {
                    merged.Remove(registered);
                }
            }
            if (!merged.Contains(theme))
            {
                merged.Add(theme);
            }
        }
    }
}
