namespace BELDANOR.Project.Items
{
    public class xResourceParameter
    {
    }
}
