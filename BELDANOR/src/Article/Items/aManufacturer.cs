using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// A manufacturer under the articles (long name in Name, short name in ShortName).
    /// </summary>
    public class aManufacturer : aItemBase
    {
        public aManufacturer(aItem parent) : base(parent) { }

        private string shortName = "";
        public string ShortName { get => shortName; set => Set(ref shortName, value); }
    }
}
