namespace BELDANOR.Project.Items
{
    public class xResourceVdi
    {
    }
}
