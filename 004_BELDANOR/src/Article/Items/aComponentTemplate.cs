namespace BELDANOR.Article.Items
{
    public class aComponentTemplate
    {
    }
}
