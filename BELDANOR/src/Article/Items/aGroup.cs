using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// An article group of a manufacturer.
    /// </summary>
    public class aGroup : aItemBase
    {
        public aGroup(aItem parent) : base(parent) { }
    }
}
