namespace BELDANOR.Project.Items
{
    public class xResourceExcels
    {
    }
}
