using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// The root of the description books of an article database.
    /// </summary>
    public class aDatabaseDescriptions : aItemBase
    {
        public aDatabaseDescriptions() : base(null) { }
        public aDatabaseDescriptions(aItem parent) : base(parent) { }
    }
}
