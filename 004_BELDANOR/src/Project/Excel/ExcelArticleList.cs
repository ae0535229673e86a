namespace BELDANOR.Project.Excel
{
    public class ExcelArticleList
    {
    }
}
