/*
 * Holds a loop definition's identity, gauge and style, moves them to and from a SqlElement record,
 * and produces a connector that points back at itself. InputSqlElement fills Pid, Uid, the gauge
 * from X10, the style from X11 and LoopLocation from the stored point string. GetSqlElement writes
 * Pid, Uid, X10 and X11 back. The two editable strings raise PropertyChanged only when the value
 * really changes, and that includes assignments made while loading a record.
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

    [Editor("LoopDefinitionStyle", typeof(CustomDropDownLoop))]
    [Editor("LoopGauge", typeof(CustomDropDownLoop))]
    public class RefLpDefinition : RefLoop, INotifyPropertyChanged
    {
        /// <summary>
        /// AutoGenerateField = false keeps this property out of automatically generated editors.
        /// Only LoopGauge and LoopDefinitionStyle in this class lack that setting.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public Guid Pid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; } = Guid.Empty;
        [Display(AutoGenerateField = false)]
        public int Sequence { get; set; }

        [Display(AutoGenerateField = false)]
        public string Generated { get; set; } = "";

        private string loopGauge = "";
        [Category("Basic")]
        public string LoopGauge
        {
            get { return loopGauge; }
            set
            {
                if (loopGauge != value)
                {
                    loopGauge = value;
                    OnPropertyChanged(nameof(LoopGauge));
                }
            }
        }

        private string loopDefinitionStyle = "";
        [Category("Basic")]
        public string LoopDefinitionStyle
        {
            get { return loopDefinitionStyle; }
            set
            {
                if (loopDefinitionStyle != value)
                {
                    loopDefinitionStyle = value;
                    OnPropertyChanged(nameof(LoopDefinitionStyle));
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
            // An empty Uid string maps to Guid.Empty. Any other text must be in a valid Guid
            // format, or the Guid constructor throws.
            Uid = sql.Uid == "" ? Guid.Empty : new Guid(sql.Uid);
            LoopGauge = sql.X10;
            LoopDefinitionStyle = sql.X11;
            LoopLocation = PointSerializer.DeserializeMin(sql.Points);
        }

        public SqlElement GetSqlElement()
        {
            return new SqlElement()
            {
                Pid = this.Pid,
                Uid = this.Uid.ToString(),
                X10 = loopGauge.ToString(),
                X11 = loopDefinitionStyle.ToString()
            };
        }

        /// <summary>
        /// Generated is a copy of LoopGauge taken at call time. Later gauge edits are not reflected
        /// until this runs again.
        /// </summary>
        public void UpdateGenerated()
        {
            Generated = LoopGauge;
        }

        /// <summary>
        /// The connector keeps this definition in Element and copies identity, location and pins.
        /// Its Generated text is the fixed word "Definition", not the gauge.
        /// </summary>
        public RefLpConnector GetConnector()
        {
            return new RefLpConnector()
            {
                Element = this,
                Pid = this.Pid,
                Uid = this.Uid,
                Generated = "Definition",
                LoopLocation = LoopLocation,
                LoopPins = LoopPins
            };
        }
    }
}
