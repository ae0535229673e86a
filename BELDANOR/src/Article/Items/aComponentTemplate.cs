using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// A template folder of components.
    /// </summary>
    public class aComponentTemplate : aItemBase
    {
        public aComponentTemplate(aItem parent) : base(parent) { }
    }
}
