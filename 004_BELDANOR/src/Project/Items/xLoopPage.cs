namespace BELDANOR.Project.Items
{
    public class xLoopPage
    {
    }
}
