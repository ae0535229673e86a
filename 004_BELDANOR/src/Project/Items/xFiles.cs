namespace BELDANOR.Project.Items
{
    public class xFiles
    {
    }
}
