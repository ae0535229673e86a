using System.ComponentModel.DataAnnotations;
using System.Globalization;
using BELDANOR.Sql;

namespace BELDANOR.References;

/// <summary>
/// An article assigned to a loop (the "products" table, and the "pdt" children of a loop element's
/// short XML). It is a RefArticle whose Pid is the loop page (ProductPid) and whose Cid is the loop
/// it belongs to (LoopUid); the columns are those of RefArticle(SqlProduct).
/// </summary>
public class RefProduct : RefArticle
{
    public RefProduct() { }

    public RefProduct(SqlProduct sql) : base(sql) { }

    /// <summary>
    /// A product taken from the article database: the article's values and identity.
    /// </summary>
    public RefProduct(RefArticle article)
    {
        Update(article);
        ArticleType = article.ArticleType;
    }

    [Display(AutoGenerateField = false)]
    public string ProductName => ArticleName;

    [Display(AutoGenerateField = false)]
    public Guid ProductPid { get => ArticlePid; set => ArticlePid = value; }

    [Display(AutoGenerateField = false)]
    public Guid LoopUid { get => ComponentUid; set => ComponentUid = value; }

    public new RefProduct Clone() => new RefProduct(base.Clone());

    public new RefProduct Copy() => new RefProduct(base.Copy());

    /// <summary>
    /// The row of the "products" table, in the columns RefArticle(SqlProduct) reads.
    /// </summary>
    public new SqlProduct GetSql()
    {
        return new SqlProduct
        {
            Type = ArticleType,
            Pid = ProductPid,
            Uid = ArticleUid.ToString(),
            Cid = LoopUid.ToString(),
            X00 = ArticleLid,
            X01 = ArticleMacro,
            X02 = ArticleName,
            X03 = ArticleDescription,
            X04 = ArticleManufacturerL,
            X05 = ArticleManufacturerS,
            X06 = ArticleSupplier,
            X07 = ArticleGroup,
            X08 = ArticleOnSite ? "1" : "",
            X09 = ArticleEan,
            X10 = ArticleOrder,
            X11 = ArticleQuantity.ToString(CultureInfo.InvariantCulture),
            X12 = ArticleUnit,
            X18 = ArticleTenderGroup,
            X19 = ArticleTenderType,
            X20 = ArticleTenderShort,
            X21 = ArticleTenderLong,
            X22 = ArticleEditor,
            X23 = ArticleEditorDate,
            X24 = ArticleCreator,
            X25 = ArticleCreatorDate,
            X26 = ArticleMark,
            X27 = ArticleFileFunction1,
            X28 = ArticleFilePath1,
            X29 = ArticleFileFunction2,
            X30 = ArticleFilePath2,
            X31 = ArticleFileFunction3,
            X32 = ArticleFilePath3,
            X33 = ArticleFileFunction4,
            X34 = ArticleFilePath4,
            X40 = ArticleFX1,
            X41 = ArticleFX2,
            X42 = ArticleFX3,
            X43 = ArticleFX4,
            X44 = ArticleFX5,
            X45 = ArticleFX6,
            X46 = ArticleFX7,
            X47 = ArticleFX8,
            X48 = ArticleFX9,
            X49 = ArticleFX10,
            X50 = ArticleFX11,
            X51 = ArticleFX12,
            X52 = ArticleFX13,
            X53 = ArticleFX14,
            X54 = ArticleFX15,
            X60 = ArticleComment,
            X61 = ArticleNote,
        };
    }
}
