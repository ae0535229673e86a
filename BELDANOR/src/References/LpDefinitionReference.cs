using BELDANOR.Sql;
using System.ComponentModel;
using System.Globalization;

namespace BELDANOR.References
{
    /// <summary>
    /// Definition style of loop lines (resource colours, Definitions): a DefinitionReference with a
    /// priority. When a loop segment meets several definitions, LoopEvaluationHelper takes the one
    /// of highest ContentPriority. The priority is kept in X06 beside DefinitionReference's X00 to
    /// X05.
    /// </summary>
    public class LpDefinitionReference : DefinitionReference
    {
        private int contentPriority;

        public LpDefinitionReference()
        {
            ContentPriority = 0;
        }

        public LpDefinitionReference(SqlItem10 sqlItem) : base(sqlItem)
        {
            ContentPriority = int.TryParse(sqlItem.X06, NumberStyles.Integer, CultureInfo.InvariantCulture, out int priority) ? priority : 0;
        }

        public new SqlItem10 GetSql()
        {
            SqlItem10 sql = base.GetSql();
            sql.X06 = ContentPriority.ToString(CultureInfo.InvariantCulture);
            return sql;
        }

        [Category("Basic")]
        public int ContentPriority { get { return contentPriority; } set { contentPriority = value; OnPropertyChanged("ContentPriority"); } }
    }
}
