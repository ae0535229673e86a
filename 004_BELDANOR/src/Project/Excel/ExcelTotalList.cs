namespace BELDANOR.Project.Excel
{
    public class ExcelTotalList
    {
    }
}
