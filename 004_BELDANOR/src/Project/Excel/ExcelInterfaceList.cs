namespace BELDANOR.Project.Excel
{
    public class ExcelInterfaceList
    {
    }
}
