namespace BELDANOR.Project.Items
{
    public class xResourceDrop
    {
    }
}
