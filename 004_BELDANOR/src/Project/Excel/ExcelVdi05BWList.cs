namespace BELDANOR.Project.Excel
{
    public class ExcelVdi05BWList
    {
    }
}
