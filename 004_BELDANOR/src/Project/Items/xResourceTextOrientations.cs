namespace BELDANOR.Project.Items
{
    public class xResourceTextOrientations
    {
    }
}
