namespace BELDANOR.Project.Items
{
    public class xResourceLog
    {
    }
}
