using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// A description of a book; Reference holds its data.
    /// </summary>
    public class aDescription : aItemBase
    {
        public aDescription(aItem parent, RefDescription reference) : base(parent)
        {
            Reference = reference;
            if (reference != null)
            {
                Uid = reference.DescriptionUid;
                Name = reference.DescriptionName ?? "";
                Description = reference.DescriptionType ?? "";
            }
        }

        private RefDescription reference;
        public RefDescription Reference { get => reference; set => Set(ref reference, value); }
    }
}
