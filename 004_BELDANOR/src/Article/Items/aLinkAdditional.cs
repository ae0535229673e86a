namespace BELDANOR.Article.Items
{
    public class aLinkAdditional
    {
    }
}
