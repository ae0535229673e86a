namespace BELDANOR.Project.Items
{
    public class xCover
    {
    }
}
