namespace BELDANOR.Project.Items
{
    public class xResourceKey
    {
    }
}
