namespace BELDANOR.Article.Items
{
    public class aComponent
    {
    }
}
