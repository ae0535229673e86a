namespace BELDANOR.Project.Items
{
    public class xResourceColor
    {
    }
}
