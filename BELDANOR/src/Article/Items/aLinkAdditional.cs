using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// A link from an article to an additional article. A link whose target is missing (null) is broken.
    /// </summary>
    public class aLinkAdditional : aItemBase
    {
        public aLinkAdditional(aItem parent, RefArticle reference) : base(parent)
        {
            Reference = reference;
            IsBroken = reference == null;
            if (reference != null)
            {
                Uid = reference.ArticleUid;
                Name = reference.ArticleName ?? "";
                Description = reference.ArticleDescription ?? "";
            }
        }

        private RefArticle reference;
        public RefArticle Reference { get => reference; set => Set(ref reference, value); }

        private bool isBroken;
        public bool IsBroken { get => isBroken; set => Set(ref isBroken, value); }
    }
}
