namespace BELDANOR.Project.Items
{
    public class xFunctionlistPage
    {
    }
}
