/*
 * Lists the kinds of node a project tree item can be; its icon and colour depend on the kind.
 */
namespace BELDANOR.Xml.ProjectTree
{
    public enum BeldanorProjectTreeItemKind
    {
        Root,
        Asp,
        SystemFolder,
        Component,
        DataPoint,
        Wire,
        Article,
        Additional,
        RevitGroup,
        RevitElement
    }
}
