namespace BELDANOR.Article.Items
{
    public class aDescription
    {
    }
}
