namespace BELDANOR.Project.Items
{
    public class xResourceEvaluation
    {
    }
}
