namespace BELDANOR.Article.Items
{
    public class aDatabaseArticles
    {
    }
}
