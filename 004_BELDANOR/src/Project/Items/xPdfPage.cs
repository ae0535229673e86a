namespace BELDANOR.Project.Items
{
    public class xPdfPage
    {
    }
}
