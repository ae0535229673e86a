using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// The root of the component templates of an article database.
    /// </summary>
    public class aDatabaseComponents : aItemBase
    {
        public aDatabaseComponents() : base(null) { }
        public aDatabaseComponents(aItem parent) : base(parent) { }
    }
}
