/*
 * Represents a loop linking element, identified by a key and a base flag, and converts it to and
 * from a SqlElement record. InputSqlElement reads the key from X17, the flag from X18, pins from
 * X16, location from the point string, and the sequence. GetSqlElement writes back only Pid, Uid,
 * X17 and X18. GetConnector produces a connector labelled with the current linking key.
 */
namespace BELDANOR.References
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using BELDANOR.Helper;
    using BELDANOR.Propertygrid;
    using BELDANOR.Sql;
    using Point = System.Windows.Point;

    [Editor("LoopKey", typeof(CustomDropDownLoop))]
    public class RefLpLinking : RefLoop, INotifyPropertyChanged
    {
        /// <summary>
        /// Properties with AutoGenerateField = false stay out of generated editors, leaving
        /// LinkingKey under Basic and LinkingBase under Option as the visible ones.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        [Display(AutoGenerateField = false)]
        public string Generated { get; set; } = "";
        [Display(AutoGenerateField = false)]
        public string Reference { get; set; } = "";

        private string linkingKey = "";
        [Category("Basic")]
        public string LinkingKey
        {
            get { return linkingKey; }
            set
            {
                if (linkingKey != value)
                {
                    linkingKey = value;
                    OnPropertyChanged(nameof(LinkingKey));
                }
            }
        }

        private bool linkingBase;
        [Category("Option")]
        public bool LinkingBase
        {
            get { return linkingBase; }
            set
            {
                if (linkingBase != value)
                {
                    linkingBase = value;
                    OnPropertyChanged(nameof(LinkingBase));
                }
            }
        }

        [Display(AutoGenerateField = false)]
        public string LoopPins { get; set; } = "00000000";


        [Display(AutoGenerateField = false)]
        public Point LoopLocation { get; set; }

        [Display(AutoGenerateField = false)]
        public int LoopUnique { get; set; }

        [Display(AutoGenerateField = false)]
        public PageReference Page { get; set; } = new();

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void InputSqlElement(SqlElement sql)
        {
            Pid = sql.Pid;
            // Empty Uid text gives Guid.Empty. Malformed text makes the Guid constructor throw,
            // before any other field is read.
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);
            LinkingKey = sql.X17;
            // The flag is true only for the exact text "1". GetSqlElement writes "1" or an empty
            // string, so a round trip keeps it. Stored values such as "true" or "0" read as false.
            LinkingBase = sql.X18 == "1";
            LoopPins = sql.X16;
            LoopLocation = PointSerializer.DeserializeMin(sql.Points);
            Sequence = sql.Sequence;
        }

        public SqlElement GetSqlElement()
        {
            return new SqlElement()
            {
                Pid = this.Pid,
                Uid = this.Uid.ToString(),
                X17 = this.LinkingKey,
                X18 = this.LinkingBase ? "1" : ""
            };
        }

        /// <summary>
        /// Generated copies LinkingKey at call time and does not follow later key edits.
        /// </summary>
        public void UpdateGenerated()
        {
            Generated = LinkingKey;
        }

        /// <summary>
        /// The connector's Generated is read straight from LinkingKey, not from Generated. It
        /// therefore shows the current key even if UpdateGenerated was never called.
        /// </summary>
        public RefLpConnector GetConnector()
        {
            return new RefLpConnector()
            {
                Element = this,
                Pid = this.Pid,
                Uid = this.Uid,
                Generated = this.LinkingKey,
                LoopLocation = LoopLocation,
                LoopPins = LoopPins
            };
        }
    }
}
