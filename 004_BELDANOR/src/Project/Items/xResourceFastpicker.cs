namespace BELDANOR.Project.Items
{
    public class xResourceFastpicker
    {
    }
}
