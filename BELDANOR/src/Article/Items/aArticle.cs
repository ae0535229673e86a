using System;
using BELDANOR.References;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// An article; Reference holds its data.
    /// </summary>
    public class aArticle : aItemBase
    {
        public aArticle(aItem parent, RefArticle reference) : base(parent)
        {
            Reference = reference;
            if (reference != null)
            {
                Uid = reference.ArticleUid;
                Name = reference.ArticleName ?? "";
                Description = reference.ArticleDescription ?? "";
            }
        }

        private RefArticle reference;
        public RefArticle Reference { get => reference; set => Set(ref reference, value); }
    }
}
