namespace BELDANOR.Project.Items
{
    public class xRoomPage
    {
    }
}
