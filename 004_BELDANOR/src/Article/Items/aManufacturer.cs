namespace BELDANOR.Article.Items
{
    public class aManufacturer
    {
    }
}
