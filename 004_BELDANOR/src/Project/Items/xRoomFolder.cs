namespace BELDANOR.Project.Items
{
    public class xRoomFolder
    {
    }
}
