namespace BELDANOR.Project.Excel
{
    public class ExcelDatapointList
    {
    }
}
