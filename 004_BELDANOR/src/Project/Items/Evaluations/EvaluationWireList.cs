namespace BELDANOR.Project.Items.Evaluations
{
    public class EvaluationWireList
    {
    }
}
