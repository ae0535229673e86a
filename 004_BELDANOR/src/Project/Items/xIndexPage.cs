namespace BELDANOR.Project.Items
{
    public class xIndexPage
    {
    }
}
