namespace BELDANOR.Project.Items
{
    public class xResources
    {
    }
}
