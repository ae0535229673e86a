using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// A book of descriptions.
    /// </summary>
    public class aBook : aItemBase
    {
        public aBook(aItem parent) : base(parent) { }
    }
}
