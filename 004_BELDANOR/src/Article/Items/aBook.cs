namespace BELDANOR.Article.Items
{
    public class aBook
    {
    }
}
