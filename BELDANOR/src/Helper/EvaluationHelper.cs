using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Collapses article lists so each name and barcode pair appears once with its total quantity.
    /// </summary>
    public static class EvaluationHelper
    {
        public static List<References.RefArticle> CreateSummedArticles(List<References.RefArticle> articles)
        {
            // Grouping is on name plus barcode only; unit, description, supplier and group come
            // from the first entry, so differing values later in a group are dropped. An empty
            // list yields an empty list.
            return articles
                .GroupBy(article => new { article.ArticleName, article.ArticleEan })
                .Select(g => new References.RefArticle
                {
                    ArticleName = g.Key.ArticleName,
                    ArticleEan = g.Key.ArticleEan,
                    ArticleQuantity = g.Sum(a => a.ArticleQuantity), // Sum the ArticleQuantity
                    ArticleUnit = g.First().ArticleUnit,
                    ArticleDescription = g.First().ArticleDescription,
                    ArticleSupplier = g.First().ArticleSupplier,
                    ArticleGroup = g.First().ArticleGroup
                })
                .ToList();
        }
    }
}
