namespace BELDANOR.Article.Items
{
    public class aLinkArticle
    {
    }
}
