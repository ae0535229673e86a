using BELDANOR.Project;
using BELDANOR.Project.Items;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The numbering rules of the project database page (ProjectDatabaseNumbering), which its
    /// Index_Logic/Index_Simple and Numeration_* entries run on the xItem tree. The page itself is
    /// a WPF Page and does not load here.
    /// </summary>
    public class ProjectDatabaseTests
    {
        [Fact]
        public void Pages_NumbersPrintablePagesThroughTheProject_AndPerFolder()
        {
            var project = new xProject();
            var cover = new xCover(project);
            var asp = new xAsp(project);
            var system = new xSystemFolder(asp);
            var page1 = new xSystemPage(system);
            var page2 = new xSystemPage(system);
            var hidden = new xSystemFolder(asp) { Printing = false };
            var skipped = new xSystemPage(hidden);
            var room = new xRoomPage(asp);
            project.Children.Add(cover);
            project.Children.Add(asp);
            asp.Children.Add(system);
            system.Children.Add(page1);
            system.Children.Add(page2);
            asp.Children.Add(hidden);
            hidden.Children.Add(skipped);
            asp.Children.Add(room);

            ProjectDatabaseNumbering.Pages(project);

            Assert.Equal(new[] { "1", "2", "3", "4" }, new[] { cover.Page, page1.Page, page2.Page, room.Page });
            Assert.Equal("4", page2.Pages);
            // a page under a folder that does not print gets no number
            Assert.Equal("", skipped.Page);
            Assert.Equal(("1", "2"), (page1.SystemPage, page1.SystemPages));
            Assert.Equal(("2", "2"), (page2.SystemPage, page2.SystemPages));
            Assert.Equal(("1", "1"), (room.SystemPage, room.SystemPages));
        }

        [Fact]
        public void Counters_RunOnThroughGroups_OrRestartInEach()
        {
            var groups = new[] { new[] { new Box(), new Box() }, new[] { new Box() } };

            ProjectDatabaseNumbering.Counters(groups, 5, false, (b, n) => b.Value = n);
            Assert.Equal(new[] { "5", "6", "7" }, new[] { groups[0][0].Value, groups[0][1].Value, groups[1][0].Value });

            ProjectDatabaseNumbering.Counters(groups, 1, true, (b, n) => b.Value = n);
            Assert.Equal(new[] { "1", "2", "1" }, new[] { groups[0][0].Value, groups[0][1].Value, groups[1][0].Value });
        }

        private class Box
        {
            public string Value { get; set; }
        }
    }
}
