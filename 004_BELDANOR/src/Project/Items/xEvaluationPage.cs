namespace BELDANOR.Project.Items
{
    public class xEvaluationPage
    {
    }
}
