/*
 * Bundles one instance of each resource item type into a CacheResources object and exposes a
 * single shared instance through a static property. That property starts null and must be assigned
 * before any code reads resources through it.
 */
using BELDANOR.Project.Items;

namespace BELDANOR.Cache
{
    public static class G_CacheResources
    {
        // Globale statische Eigenschaft
        public static CacheResources G
        {
            // There is no initializer, so G stays null until some caller sets it, and every reader
            // then shares that one object.
            get;
            set;
        }

    }
    public class CacheResources
    {
        /// <summary>
        /// Each item is created when the object is built, so a new CacheResources holds no null
        /// items unless a setter replaces one.
        /// </summary>
        public xResourceKey xItemResourceKey { get; set; } = new xResourceKey();
        public xResourceParameter xItemResourceParameter { get; set; } = new xResourceParameter();
        public xResourceMark xItemResourceMark { get; set; } = new xResourceMark();
        public xResourceColor xItemResourceColor { get; set; } = new xResourceColor();
        public xResourceDrop xItemResourceDrop { get; set; } = new xResourceDrop();
        public xResourceSheets xItemResourceSheets { get; set; } = new xResourceSheets();
        public xResourceExcels xItemResourceExcels { get; set; } = new xResourceExcels();
        public xResourceEvaluations xItemResourceEvaluations { get; set; } = new xResourceEvaluations();
        public xResourceAmev xItemResourceAmev { get; set; } = new xResourceAmev();
        public xResourceVdi xItemResourceVdi { get; set; } = new xResourceVdi();
        public xResourceFastpicker xItemResourceFastpicker { get; set; } = new xResourceFastpicker();
        public xResourceDpcom xItemResourceDpcom { get; set; } = new xResourceDpcom();
        public xResourceLog xItemResourceLog { get; set; } = new xResourceLog();
        public xResourceTextOrientations xItemResourceTextOrientations { get; set; } = new xResourceTextOrientations();
    }
}
