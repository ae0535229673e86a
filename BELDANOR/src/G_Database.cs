/// <summary>
/// Holds the element data of the open project (BA-Database.xml / BA-Description.xml); it stands in
/// the global namespace, as "using static G_Database;" names it. MainWindow sets G when a project
/// opens.
/// </summary>
public static class G_Database
{
    // Globale statische Eigenschaft
    public static BELDANOR.Database G { get; set; }
}
