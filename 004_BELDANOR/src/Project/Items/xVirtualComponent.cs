namespace BELDANOR.Project.Items
{
    public class xVirtualComponent
    {
    }
}
