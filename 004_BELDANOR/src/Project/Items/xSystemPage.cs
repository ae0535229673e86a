namespace BELDANOR.Project.Items
{
    public class xSystemPage
    {
    }
}
