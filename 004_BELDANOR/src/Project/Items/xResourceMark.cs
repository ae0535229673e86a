namespace BELDANOR.Project.Items
{
    public class xResourceMark
    {
    }
}
