namespace BELDANOR.Project.Items
{
    public class xAsp
    {
    }
}
