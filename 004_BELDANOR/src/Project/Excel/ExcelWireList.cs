namespace BELDANOR.Project.Excel
{
    public class ExcelWireList
    {
    }
}
