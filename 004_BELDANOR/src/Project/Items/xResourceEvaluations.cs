namespace BELDANOR.Project.Items
{
    public class xResourceEvaluations
    {
    }
}
