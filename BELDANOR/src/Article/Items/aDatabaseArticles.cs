using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// The root of the articles of an article database.
    /// </summary>
    public class aDatabaseArticles : aItemBase
    {
        public aDatabaseArticles() : base(null) { }
        public aDatabaseArticles(aItem parent) : base(parent) { }
    }
}
