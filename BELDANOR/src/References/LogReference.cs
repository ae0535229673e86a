using BELDANOR.Sql;
using System.ComponentModel;

namespace BELDANOR.References
{
    /// <summary>
    /// One entry of the project log (resource "logs"): who or what (Name), when (ContentDate) and
    /// what was done (ContentDescription). Edited in ResourcesLogsEdit's grid and property grid.
    /// </summary>
    public class LogReference : INotifyPropertyChanged
    {
        private string name;
        private string contentDate;
        private string contentDescription;

        public LogReference()
        {
            Name = "- new -";
            ContentDate = DateTime.Now.ToString("yyyy-MM-dd");
            ContentDescription = "";
        }

        public LogReference(SqlItem10 sqlItem)
        {
            Name = sqlItem.X00;
            ContentDate = sqlItem.X01;
            ContentDescription = sqlItem.X02;
        }

        public SqlItem10 GetSql()
        {
            return new SqlItem10
            {
                X00 = Name,
                X01 = ContentDate,
                X02 = ContentDescription,
            };
        }

        [Category("Basic")]
        public string Name { get { return name; } set { name = value; OnPropertyChanged("Name"); } }

        [Category("Basic")]
        public string ContentDate { get { return contentDate; } set { contentDate = value; OnPropertyChanged("ContentDate"); } }

        [Category("Basic")]
        public string ContentDescription { get { return contentDescription; } set { contentDescription = value; OnPropertyChanged("ContentDescription"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
