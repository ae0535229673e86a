namespace BELDANOR.Project.Items
{
    public class xEvaluationFolder
    {
    }
}
