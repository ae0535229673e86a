namespace BELDANOR.Project.Excel
{
    public class ExcelSelectList
    {
    }
}
