namespace BELDANOR.Project.Items
{
    public class xBundle
    {
    }
}
