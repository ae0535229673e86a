using System.IO;
using System.Xml.Linq;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The resources shipped beside the program (BELDANOR/Resources, copied to the output).
    /// MainWindow's open path (Docking_Projektbaum_LoadTree) and Database.XLoad name WPF types, so
    /// the test takes their steps on the shipped files: the TreeNodeProject reader and the
    /// attributes the load reads with .Value.
    /// </summary>
    public class ResourcesTests
    {
        [Fact]
        public void ProjectTemplate_OpensFromTheDefaultResourcePath()
        {
            // New project copies System\Templates\x_Project from the resource path; on Linux the
            // folder is named with real separators.
            string project = Path.Combine(new Settings().Pfad_ResourcenXLocal, "System", "Templates", "x_Project");

            // IF_UPDATE.UpdateTree_CheckUpDate migrates nothing where Project.beldanor exists.
            Assert.True(File.Exists(Path.Combine(project, "Project.beldanor")));

            XElement structure = XElement.Load(Path.Combine(project, "XFilesProject", "BA-Structure.xml"));
            TreeNodeProject root = new TreeNodeProject();
            foreach (XElement element in structure.Elements())
            {
                switch (element.Name.ToString())
                {
                    case "settings":
                        Assert.NotNull(element.Element("fl").Attribute("version"));
                        break;
                    case "default":
                        // Every one of these is read with .Value: a missing one aborts the load.
                        foreach (string name in new[] { "creator", "client", "project", "commission", "drawingnumber", "notice", "creator_name", "creator_date", "inspector_name", "inspector_date", "revision1", "revision1_date", "revision1_name", "revision2", "revision2_date", "revision2_name", "revision3", "revision3_date", "revision3_name" })
                            Assert.NotNull(element.Attribute(name));
                        Assert.NotNull(element.Element("image1"));
                        Assert.NotNull(element.Element("image2"));
                        break;
                    default:
                        root.Children.Add(new TreeNodeProject(element, root));
                        break;
                }
            }
            TreeNodeProject station = Assert.Single(root.Children);
            Assert.Equal("ASP", station.Function);
            Assert.NotEqual(Guid.Empty, station.ID);

            // Database.XLoad reads the page elements of BA-Database.xml; a new project has none.
            XElement database = XElement.Load(Path.Combine(project, "XFilesProject", "BA-Database.xml"));
            Assert.Equal("project", database.Name.ToString());
            Assert.Empty(database.Elements("page"));
        }
    }
}
