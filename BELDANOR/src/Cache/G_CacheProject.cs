/*
 * Shares one CacheProject globally; G stays null until assigned.
 */
namespace BELDANOR.Cache
{
    public static class G_CacheProject
    {
        // Globale statische Eigenschaft
        public static CacheProject G
        {
            get;
            set ;
        }

    }
}
