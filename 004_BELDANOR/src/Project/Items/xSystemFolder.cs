namespace BELDANOR.Project.Items
{
    public class xSystemFolder
    {
    }
}
