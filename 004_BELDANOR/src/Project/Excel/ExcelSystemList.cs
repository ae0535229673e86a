namespace BELDANOR.Project.Excel
{
    public class ExcelSystemList
    {
    }
}
