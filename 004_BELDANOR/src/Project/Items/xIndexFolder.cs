namespace BELDANOR.Project.Items
{
    public class xIndexFolder
    {
    }
}
