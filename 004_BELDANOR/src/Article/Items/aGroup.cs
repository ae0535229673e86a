namespace BELDANOR.Article.Items
{
    public class aGroup
    {
    }
}
