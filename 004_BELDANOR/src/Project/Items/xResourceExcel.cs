namespace BELDANOR.Project.Items
{
    public class xResourceExcel
    {
    }
}
