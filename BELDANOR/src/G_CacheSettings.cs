/*
 * Holds one shared CacheSettings instance that any code can read or replace.
 */
using System.Windows;

namespace BELDANOR
{
    public static class G_CacheSettings
    {
        // Globale statische Instanz
        public static CacheSettings G { get; set; }
    }
}
