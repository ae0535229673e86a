namespace BELDANOR.Project.Items
{
    public class xProject
    {
    }
}
