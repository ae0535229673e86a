namespace BELDANOR.Article.Items
{
    public class aDatabaseDescriptions
    {
    }
}
