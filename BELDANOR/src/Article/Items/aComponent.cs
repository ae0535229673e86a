using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// A component of a template folder; Reference holds its data.
    /// </summary>
    public class aComponent : aItemBase
    {
        public aComponent(aItem parent, RefComponent reference) : base(parent)
        {
            Reference = reference;
            if (reference != null)
            {
                Uid = reference.ComponentUid;
                Name = reference.ComponentKey ?? "";
                Description = reference.ComponentFunction ?? "";
            }
        }

        private RefComponent reference;
        public RefComponent Reference { get => reference; set => Set(ref reference, value); }
    }
}
