namespace BELDANOR.Article.Items
{
    public class aDatabaseComponents
    {
    }
}
