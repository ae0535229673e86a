namespace BELDANOR.Article.Items
{
    public class aArticle
    {
    }
}
