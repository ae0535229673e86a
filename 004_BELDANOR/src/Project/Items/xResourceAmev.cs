namespace BELDANOR.Project.Items
{
    public class xResourceAmev
    {
    }
}
