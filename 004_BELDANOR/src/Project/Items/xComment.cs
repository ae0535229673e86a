namespace BELDANOR.Project.Items
{
    public class xComment
    {
    }
}
