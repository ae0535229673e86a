/*
 * Holds one project's folder, database, name, user-lock state and outsourced flag as plain
 * settable values.
 */
using BELDANOR.Enums;

namespace BELDANOR.Cache
{
    public class CacheProject
    {
        public string Folder { get; set; }
        public string Database { get; set; }
        public string Name { get; set; }
        public UserlockState Userlock { get; set; }
        public bool Outsourced { get; set; }
        /// <summary>
        /// Starts every string empty and the lock at None, so a fresh instance holds no null
        /// strings.
        /// </summary>
        public CacheProject()
        {
            Folder = "";
            Database = "";
            Name = "";
            Userlock = UserlockState.None;
            Outsourced = false;
        }
    }


}
