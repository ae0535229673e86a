namespace BELDANOR.Project.Items
{
    public class xResourceDpcom
    {
    }
}
