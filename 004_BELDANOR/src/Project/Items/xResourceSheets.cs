namespace BELDANOR.Project.Items
{
    public class xResourceSheets
    {
    }
}
