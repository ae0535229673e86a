namespace BELDANOR.Project.Items
{
    public class xImagePage
    {
    }
}
