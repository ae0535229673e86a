namespace BELDANOR.Project.Items
{
    public class xFile
    {
    }
}
