/*
 * Holds the keys, index, name and description of one project page as plain strings. It has no
 * behaviour of its own beyond giving every property a starting value.
 */
using System.Security.Policy;

namespace BELDANOR.Classes
{
    public class ProjectPage
    {
        public string PAGE_ID { get; set; }
        public string KEY_PROPERTY { get; set; }
        public string KEY_BUILDING { get; set; }
        public string KEY_ASP { get; set; }
        public string KEY_ASP_NAME { get; set; }
        public string KEY_ASP_DESCRIPTION { get; set; }
        public string KEY_CPU { get; set; }
        public string KEY_INSTALLATION { get; set; }
        public string KEY_ASSEMBLY { get; set; }
        public string KEY_SYSTEM { get; set; }
        public string KEY_SYSTEM_NAME { get; set; }
        public string KEY_SYSTEM_DESCRIPTION { get; set; }
        public string KEY_LEVEL { get; set; }
        public string KEY_ROOM { get; set; }

        public string KEY_STARTPOINTWIRE { get; set; }

        public string KEY_TYP { get; set; }
        public string KEY_SYSTEM_TYP { get; set; }
        /// <summary>
        /// The index is text like every other property, so comparing two indices compares strings:
        /// under ordinal comparison "10" sorts before "9".
        /// </summary>
        public string PAGE_INDEX { get; set; }


        public string PAGE_DESCRIPTION { get; set; }


        public string PAGE_NAME { get; set; }

        /// <summary>
        /// Sets all twenty properties to an empty string, so a newly created page never holds null.
        /// The setters remain public, so null can still be assigned afterwards.
        /// </summary>
        public ProjectPage()
        {
            this.PAGE_ID = "";
            this.KEY_PROPERTY = "";
            this.KEY_BUILDING = "";
            this.KEY_ASP = "";
            this.KEY_ASP_NAME = "";
            this.KEY_ASP_DESCRIPTION = "";
            this.KEY_CPU = "";
            this.KEY_INSTALLATION = "";
            this.KEY_ASSEMBLY = "";
            this.KEY_SYSTEM = "";
            this.KEY_SYSTEM_NAME = "";
            this.KEY_SYSTEM_DESCRIPTION = "";
            this.KEY_TYP = "";
            this.KEY_LEVEL = "";
            this.KEY_ROOM = "";
            this.KEY_STARTPOINTWIRE = "";
            this.KEY_SYSTEM_TYP = "";
            this.PAGE_INDEX = "";
            this.PAGE_DESCRIPTION = "";
            this.PAGE_NAME = "";
        }
    }
}
